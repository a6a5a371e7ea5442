/*
 * Opens the Indonetwork settings dialog modally for a new session with default settings, and exits
 * once it closes.
 */
using System;

namespace Obsalin
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            var session = new AppSession("indonetwork", "Indonetwork", new AppSettings());
            new FrmIndonetworkCoIdSetting(session).ShowDialog();
        }
    }
}
