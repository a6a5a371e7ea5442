/*
 * Drives the settings dialog by reading its private fields through reflection. The tests check
 * that it shows stored settings and writes typed ones into the session's AppSettings on OK, that
 * it reports a bad interval and stays open, and that it resets to defaults. They also check that
 * it redraws the phone preview and shows translated texts. Show builds a session and shows the
 * form non-modally, Get reads a private field by name, and Fill types texts into Fields in order.
 * Other facts cover the entry point, SetData and reading a user record from JSON.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using Obsalin;
using Sunny.UI;
using Xunit;

public class JobTests
{
    /// <summary>
    /// Fill and Texts pair the i-th text with the i-th name here, so Fill with four texts reaches
    /// only Username through IntervalListMax.
    /// </summary>
    private static readonly string[] Fields = { "Username", "Password", "IntervalListMin", "IntervalListMax",
        "IntervalNextPageMin", "IntervalNextPageMax", "IntervalDetailMin", "IntervalDetailMax" };

    private static FrmIndonetworkCoIdSetting Show(AppSettings cfg, out AppSession session)
    {
        session = new AppSession("indonetwork", "Indonetwork", cfg);
        var form = new FrmIndonetworkCoIdSetting(session);
        form.Show();
        return form;
    }

    /// <summary>
    /// An unknown field name makes GetField return null, so GetValue then throws.
    /// </summary>
    private static T Get<T>(Form form, string field) =>
        (T)typeof(FrmIndonetworkCoIdSetting).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

    private static IEnumerable<string> Texts(Form form) => Fields.Select(f => Get<Control>(form, f).Text);

    private static void Fill(Form form, params string[] texts)
    {
        for (int i = 0; i < texts.Length; i++) Get<Control>(form, Fields[i]).Text = texts[i];
    }

    [Fact]
    public void StartShowsTheDialogForAnIndonetworkSession()
    {
        // Runs the real Main on its own STA thread, since ShowDialog blocks that thread until the
        // dialog closes.
        var main = new Thread(() => typeof(App).Assembly.EntryPoint.Invoke(null, null));
        main.SetApartmentState(ApartmentState.STA);
        main.Start();
        FrmIndonetworkCoIdSetting form = null;
        // Polls up to 100 times, 100 ms apart (about ten seconds), until the modal dialog is open
        // and visible.
        for (int i = 0; i < 100 && form == null; i++, Thread.Sleep(100))
            form = Application.OpenForms.OfType<FrmIndonetworkCoIdSetting>().FirstOrDefault(f => f.Modal && f.Visible);
        Assert.Equal("Indonetwork", Get<AppSession>(form, "Session").Name);
        Assert.NotNull(Get<AppSession>(form, "Session").Cfg);
        // Invoke runs Close on the dialog's own thread; closing ends ShowDialog, so Main returns
        // and the thread can be joined.
        form.Invoke((Action)form.Close);
        Assert.True(main.Join(5000));
    }

    [Fact]
    public void ShowsTheStoredSettingsAndSavesTheTypedOnes()
    {
        // The password is stored encrypted, and the form is expected to show it decrypted.
        var cfg = new AppSettings { Username = "ani", Password = "rahasia".EncryptRSA(""), PhoneFormat = "628xxxxxxxxx",
            IntervalListMin = 2, IntervalListMax = 3, IntervalNextPageMin = 4, IntervalNextPageMax = 5,
            IntervalDetailMin = 6, IntervalDetailMax = 7, FilterUrls = "a.com" };
        var form = Show(cfg, out var session);
        Assert.Equal(new[] { "ani", "rahasia", "2", "3", "4", "5", "6", "7" }, Texts(form));
        Assert.Equal("628xxxxxxxxx", Get<Control>(form, "PhoneFormat").Text);
        Assert.Equal("a.com", Get<Control>(form, "FilterUrls").Text);

        Fill(form, "budi", "baru", "10", "11", "12", "13", "14", "15");
        Get<Control>(form, "FilterUrls").Text = "b.com";
        // Setting MinValue first lets the later check prove that OK stamped a new time.
        session.LastUpdate = DateTime.MinValue;
        Get<Button>(form, "btnOK").PerformClick();
        Assert.Equal(new object[] { "budi", 10, 11, 12, 13, 14, 15, "b.com" }, new object[] { cfg.Username,
            cfg.IntervalListMin, cfg.IntervalListMax, cfg.IntervalNextPageMin, cfg.IntervalNextPageMax,
            cfg.IntervalDetailMin, cfg.IntervalDetailMax, cfg.FilterUrls });
        // The saved password differs from the typed one but decrypts back to it.
        Assert.NotEqual("baru", cfg.Password);
        Assert.Equal("baru", cfg.Password.DecryptRSA(""));
        Assert.NotEqual(DateTime.MinValue, session.LastUpdate);
        Assert.False(form.Visible);
    }

    [Fact]
    public void AnIntervalThatIsNoNumberIsReportedAndWhatCameBeforeStaysSaved()
    {
        var form = Show(new AppSettings(), out var session);
        // With abc in IntervalListMin, the test expects the username to be saved and both list
        // intervals to stay at their 1 and 5 defaults, although 9 is valid. It also expects
        // console output and the dialog to stay open.
        Fill(form, "budi", "", "abc", "9");
        var output = new StringWriter();
        var stdout = Console.Out;
        // Console output is captured so the report can be checked, and it is restored in finally
        // so that later tests write to the real stdout.
        Console.SetOut(output);
        try { Get<Button>(form, "btnOK").PerformClick(); }
        finally { Console.SetOut(stdout); }
        Assert.Equal("budi", session.Cfg.Username);
        Assert.Equal(new[] { 1, 5 }, new[] { session.Cfg.IntervalListMin, session.Cfg.IntervalListMax });
        Assert.NotEqual("", output.ToString());
        Assert.True(form.Visible);
    }

    [Fact]
    public void ResetShowsTheDefaults()
    {
        var form = Show(new AppSettings(), out _);
        Fill(form, "budi", "baru", "10", "11", "12", "13", "14", "15");
        Get<Button>(form, "BtnReset").PerformClick();
        // Reset empties both login fields and sets each interval pair back to 1 and 5.
        Assert.Equal(new[] { "", "", "1", "5", "1", "5", "1", "5" }, Texts(form));
    }

    [Fact]
    public void PickingAFormatAndTypingInitialsRedrawsThePreview()
    {
        var form = Show(new AppSettings(), out var session);
        var initials = Get<Control>(form, "FilterPhoneInitial");
        var preview = Get<Control>(form, "FilterPhoneInitialInfo");
        string phoneInitial = BaseConfig<CT>.Current.PhoneInitial;
        // Index 1 is +628xxxxxxxxx, and picking it updates the settings at once, without OK.
        Get<ComboBox>(form, "PhoneFormat").SelectedIndex = 1;
        Assert.Equal("+628xxxxxxxxx", session.Cfg.PhoneFormat);
        // Each typed value must lead the preview, and the preview must still end with the
        // translated label.
        foreach (var typed in new[] { "812", "813" })
        {
            initials.Text = typed;
            Assert.Equal(typed, session.Cfg.FilterPhoneInitial);
            Assert.StartsWith(typed, preview.Text);
            Assert.EndsWith(phoneInitial, preview.Text);
        }
        // Clearing the initials removes them from the preview but keeps the trailing label.
        initials.Text = "";
        Assert.DoesNotContain("813", preview.Text);
        Assert.EndsWith(phoneInitial, preview.Text);
    }

    [Fact]
    public void TheSwitchUpdatesTheSettingsAtOnce()
    {
        var form = Show(new AppSettings(), out var session);
        var box = Get<CheckBox>(form, "IsSaveOnlyHasPhone");
        box.Checked = true;
        Assert.True(session.Cfg.IsSaveOnlyHasPhone);
        box.Checked = false;
        Assert.False(session.Cfg.IsSaveOnlyHasPhone);
    }

    [Fact]
    public void TheDialogShowsTheTranslatedTexts()
    {
        var form = Show(new AppSettings(), out _);
        var ct = BaseConfig<CT>.Current;
        Assert.Equal(ct.Options, form.Text);
        Assert.Equal(new[] { ct.Options, ct.Filters }, Get<TabControl>(form, "Tab1").TabPages.Cast<TabPage>().Select(p => p.Text));
        Assert.Equal(ct.ResetDefault, Get<Control>(form, "BtnReset").Text);
        // Showing the form registers it in App.TranslateForms.
        Assert.Contains(form, App.TranslateForms);
    }

    [Fact]
    public void SetDataKeepsTheCallersListsAndStampsTheTime()
    {
        var session = new AppSession("indonetwork", "Indonetwork", new AppSettings()) { LastUpdate = DateTime.MinValue };
        var results = new List<Lead>();
        var logs = new List<Log>();
        // SetData must keep the caller's own list instances and stamp LastUpdate.
        session.SetData(results, logs);
        Assert.Same(results, session.Results);
        Assert.Same(logs, session.Logs);
        Assert.NotEqual(DateTime.MinValue, session.LastUpdate);
    }

    [Fact]
    public void AUserRecordReadsFromTheSitesJson()
    {
        // The record is nested under data, Lang reads lang, and images becomes an array of two
        // entries.
        var user = JsonConvert.DeserializeObject<IndonetworkUser>(
            "{\"data\":{\"id\":7,\"name\":\"Toko Ani\",\"phone\":\"0812\",\"lang\":\"id\",\"images\":[{},{}],\"showroom_address\":{}}}");
        Assert.Equal(new object[] { 7, "Toko Ani", "0812", "id", 2 },
            new object[] { user.Data.id, user.Data.name, user.Data.phone, user.Data.Lang, user.Data.images.Length });
        Assert.NotNull(user.Data.showroom_address);
    }
}
