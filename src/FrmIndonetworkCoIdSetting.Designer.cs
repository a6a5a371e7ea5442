using System.Drawing;
using System.Windows.Forms;

using Sunny.UI;

namespace Obsalin
{
    partial class FrmIndonetworkCoIdSetting
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Tab1 = new UITabControl { Dock = DockStyle.Fill };
            TabOptions = new TabPage();
            TabFilters = new TabPage();
            Tab1.TabPages.Add(TabOptions);
            Tab1.TabPages.Add(TabFilters);

            LblLogin = Put(TabOptions, new UILabel(), 10, 10, 400);
            LblUsername = Put(TabOptions, new UILabel(), 30, 40, 140);
            Username = Put(TabOptions, new UITextBox(), 180, 40, 240);
            LblPassword = Put(TabOptions, new UILabel(), 30, 70, 140);
            Password = Put(TabOptions, new UITextBox { UseSystemPasswordChar = true }, 180, 70, 240);

            LblInterval = Put(TabOptions, new UILabel(), 10, 110, 400);
            LblIntervalList = Put(TabOptions, new UILabel(), 30, 140, 140);
            IntervalListMin = Put(TabOptions, new UITextBox(), 180, 140, 50);
            LblDash1 = Put(TabOptions, new UILabel { Text = "-" }, 235, 140, 15);
            IntervalListMax = Put(TabOptions, new UITextBox(), 255, 140, 50);
            LblSecond1 = Put(TabOptions, new UILabel(), 315, 140, 100);
            LblIntervalNextPage = Put(TabOptions, new UILabel(), 30, 170, 140);
            IntervalNextPageMin = Put(TabOptions, new UITextBox(), 180, 170, 50);
            LblDash2 = Put(TabOptions, new UILabel { Text = "-" }, 235, 170, 15);
            IntervalNextPageMax = Put(TabOptions, new UITextBox(), 255, 170, 50);
            LblSecond2 = Put(TabOptions, new UILabel(), 315, 170, 100);
            LblIntervalDetail = Put(TabOptions, new UILabel(), 30, 200, 140);
            IntervalDetailMin = Put(TabOptions, new UITextBox(), 180, 200, 50);
            LblDash3 = Put(TabOptions, new UILabel { Text = "-" }, 235, 200, 15);
            IntervalDetailMax = Put(TabOptions, new UITextBox(), 255, 200, 50);
            LblSecond3 = Put(TabOptions, new UILabel(), 315, 200, 100);

            LblOptions = Put(TabOptions, new UILabel(), 10, 240, 400);
            IsSaveOnlyHasPhone = Put(TabOptions, new UICheckBox(), 30, 270, 400);
            BtnReset = Put(TabOptions, new UISymbolButton(), 30, 310, 180);

            LblPhoneFormat = Put(TabFilters, new UILabel { Text = "Phone format" }, 10, 10, 160);
            PhoneFormat = Put(TabFilters, new UIComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, 180, 10, 240);
            PhoneFormat.Items.AddRange(new object[] { "08xxxxxxxxxx", "+628xxxxxxxxx", "628xxxxxxxxx" });
            LblFilterPhoneInitial = Put(TabFilters, new UILabel { Text = "Phone initials" }, 10, 45, 160);
            FilterPhoneInitial = Put(TabFilters, new UITextBox(), 180, 45, 240);
            FilterPhoneInitialInfo = Put(TabFilters, new UILabel(), 180, 75, 380);
            LblFilterUrls = Put(TabFilters, new UILabel(), 10, 110, 400);
            FilterUrls = Put(TabFilters, new UITextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, Height = 160 }, 10, 135, 550);

            ClientSize = new Size(590, 420);
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(Tab1);
            Tab1.BringToFront();

            Load += FrmIndonetworkCoIdSetting_Load;
            PhoneFormat.SelectedIndexChanged += PhoneFormat_SelectedIndexChanged;
            FilterPhoneInitial.TextChanged += FilterPhoneInitial_TextChanged;
            IsSaveOnlyHasPhone.CheckedChanged += IsSaveOnlyHasPhone_CheckedChanged;
            BtnReset.Click += BtnReset_Click;
            btnOK.Click += btnOK_Click;
        }

        private static T Put<T>(Control parent, T control, int x, int y, int width) where T : Control
        {
            control.SetBounds(x, y, width, control.Height);
            parent.Controls.Add(control);
            return control;
        }
    }
}
