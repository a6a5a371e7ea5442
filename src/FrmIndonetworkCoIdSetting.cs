/*
 * Edits the session's scraper settings, namely login, the random wait ranges in seconds, URL
 * filters and phone number filters, through a tabbed dialog. On Load, SetCfg copies Session.Cfg
 * into the controls, and only after that does SdhInit let the phone-prefix preview refresh. Phone
 * format, phone-prefix text and the "only with phone" box are written to Session.Cfg as they
 * change, while btnOK_Click writes every field when the dialog is confirmed. Because of this, a
 * cancelled dialog can still leave those live-written values changed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Sunny.UI;

namespace Obsalin
{
    public partial class FrmIndonetworkCoIdSetting : UIEditForm
    {
        /// <summary>
        /// Shared session whose Cfg object is read and changed in place, both while editing and on
        /// OK.
        /// </summary>
        private AppSession Session;
        /// <summary>
        /// Stays false until Load has filled the controls, so control events raised by SetCfg do
        /// not rebuild the preview from half-loaded values.
        /// </summary>
        private bool SdhInit = false;

        private System.ComponentModel.IContainer components = null;
        private UITabControl Tab1;
        private TabPage TabOptions;
        private TabPage TabFilters;
        private UITextBox FilterUrls;
        private UILabel LblFilterUrls;
        private UILabel LblSecond1;
        private UITextBox IntervalListMin;
        private UILabel LblIntervalList;
        private UILabel LblDash1;
        private UITextBox IntervalListMax;
        private UILabel LblDash2;
        private UITextBox IntervalNextPageMax;
        private UILabel LblSecond2;
        private UITextBox IntervalNextPageMin;
        private UILabel LblIntervalNextPage;
        private UILabel LblDash3;
        private UITextBox IntervalDetailMax;
        private UILabel LblSecond3;
        private UITextBox IntervalDetailMin;
        private UILabel LblIntervalDetail;
        private UISymbolButton BtnReset;
        private UITextBox Password;
        private UILabel LblPassword;
        private UITextBox Username;
        private UILabel LblUsername;
        private UILabel LblLogin;
        private UILabel LblInterval;
        private UILabel LblOptions;
        private UICheckBox IsSaveOnlyHasPhone;
        private UILabel FilterPhoneInitialInfo;
        private UITextBox FilterPhoneInitial;
        private UILabel LblPhoneFormat;
        private UILabel LblFilterPhoneInitial;
        private UIComboBox PhoneFormat;

        public FrmIndonetworkCoIdSetting(AppSession session)
        {
            InitializeComponent();
            this.Session = session;

            // Tab pages are painted with the form's colour so they blend into the dialog.
            TabOptions.BackColor = this.BackColor;
            TabFilters.BackColor = this.BackColor;

            // Registering the form in App.TranslateForms makes it reachable for later translation
            // passes; TranslateForm is also run once here.
            App.TranslateForms.Add(this);
            TranslateForm();
        }

        private void PhoneFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            Session.Cfg.PhoneFormat = PhoneFormat.Text;
            if (SdhInit) SetFilterPhoneInitial();
        }

        private void FrmIndonetworkCoIdSetting_Load(object sender, EventArgs e)
        {
            SetCfg(Session.Cfg);
            SdhInit = true;
            SetFilterPhoneInitial();
        }

        private void BtnReset_Click(object sender, EventArgs e)
        {
            // Fills the controls with a fresh AppSettings so the defaults appear. Session.Cfg gets
            // them only on OK or through the live-writing handlers.
            SetCfg(new AppSettings());
        }

        private void IsSaveOnlyHasPhone_CheckedChanged(object sender, EventArgs e)
        {
            Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Marks how far saving got, so the debug log shows which stage failed: 0 for the phone
            // fields, 2 for filling in default texts, 3 for copying and parsing.
            int step = 0;
            try
            {
                Session.Cfg.PhoneFormat = PhoneFormat.Text;
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;

                step = 2;
                // Each wait box whose text equals a fixed marker gets a fixed replacement text
                // before parsing.
                if (IntervalListMin.Text == "␎")
                    IntervalListMin.Text = "埓";
                if (IntervalListMax.Text == "\uF5BE")
                    IntervalListMax.Text = "콍";

                if (IntervalNextPageMin.Text == "↳")
                    IntervalNextPageMin.Text = "\uE797";
                if (IntervalNextPageMax.Text == "\uF529")
                    IntervalNextPageMax.Text = "ቸ";

                if (IntervalDetailMin.Text == "䫦")
                    IntervalDetailMin.Text = "ﳂ";
                if (IntervalDetailMax.Text == "᭗")
                    IntervalDetailMax.Text = "嶋";

                // Removes a single fixed trailing marker from the URL filter. Only one occurrence
                // at the end is removed.
                if (FilterUrls.Text.Right(1) == "膬")
                    FilterUrls.Text = FilterUrls.Text.Left(FilterUrls.Text.Length - 1);

                step = 3;
                Session.Cfg.Username = Username.Text;
                // The password is kept only in its EncryptRSA form, and SetCfg reverses this with
                // DecryptRSA.
                Session.Cfg.Password = Password.Text.EncryptRSA("");
                Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;

                // Convert.ToInt32 throws FormatException on non-numeric text and OverflowException
                // on values outside the int range. Settings assigned before the failing line stay
                // in Session.Cfg.
                Session.Cfg.IntervalListMin = Convert.ToInt32(IntervalListMin.Text);
                Session.Cfg.IntervalListMax = Convert.ToInt32(IntervalListMax.Text);
                Session.Cfg.IntervalNextPageMin = Convert.ToInt32(IntervalNextPageMin.Text);
                Session.Cfg.IntervalNextPageMax = Convert.ToInt32(IntervalNextPageMax.Text);
                Session.Cfg.IntervalDetailMin = Convert.ToInt32(IntervalDetailMin.Text);
                Session.Cfg.IntervalDetailMax = Convert.ToInt32(IntervalDetailMax.Text);

                Session.Cfg.FilterUrls = FilterUrls.Text;

                // Timestamp of the last settings change, in UTC, stored on the session.
                Session.LastUpdate = DateTime.UtcNow;
            }
            catch (Exception ex)
            {
                App.Debug(string.Format("ܓܡܶܥݠܳܥܴܴܩܮܧݠܴܳܥܰݠܻݰܽݠݺݠܻݱܽ", step, ex.Message), "薬薋薃薊");
                // Setting DialogResult to None keeps the dialog open after a failed save so the
                // user can correct the input.
                DialogResult = DialogResult.None;
            }
        }

        private void FilterPhoneInitial_TextChanged(object sender, EventArgs e)
        {
            if (SdhInit) SetFilterPhoneInitial();
        }

        public void SetCfg(AppSettings cfg)
        {
            Username.Text = cfg.Username;

            // Cleared first so that an empty stored password blanks the box instead of keeping an
            // earlier value.
            Password.Text = "";
            FilterPhoneInitial.Text = cfg.FilterPhoneInitial;
            // FindStringExact returns -1 when the stored format is not in the list, which leaves
            // no item selected.
            PhoneFormat.SelectedIndex = PhoneFormat.FindStringExact(cfg.PhoneFormat);

            if (!string.IsNullOrEmpty(cfg.Password))
                Password.Text = cfg.Password.DecryptRSA("");

            IsSaveOnlyHasPhone.Checked = cfg.IsSaveOnlyHasPhone;

            IntervalListMin.Text = cfg.IntervalListMin.ToString();
            IntervalListMax.Text = cfg.IntervalListMax.ToString();

            IntervalNextPageMin.Text = cfg.IntervalNextPageMin.ToString();
            IntervalNextPageMax.Text = cfg.IntervalNextPageMax.ToString();

            IntervalDetailMin.Text = cfg.IntervalDetailMin.ToString();
            IntervalDetailMax.Text = cfg.IntervalDetailMax.ToString();

            FilterUrls.Text = cfg.FilterUrls;
        }

        public void TranslateForm()
        {
            // Reads the current translation strings, and each label and tab takes its text from
            // there.
            CT _ = BaseConfig<CT>.Current;

            Text = _.Options;
            TabOptions.Text = _.Options;
            TabFilters.Text = _.Filters;

            IsSaveOnlyHasPhone.Text = _.IsSaveOnlyHasPhone;

            LblOptions.Text = _.Options;
            LblInterval.Text = _.Interval;

            LblLogin.Text = _.Login;
            LblUsername.Text = _.Username;
            LblPassword.Text = _.Password;
            LblIntervalList.Text = _.GetList;
            LblIntervalNextPage.Text = _.NextPage;
            LblIntervalDetail.Text = _.GetDetail;
            LblSecond1.Text = _.Seconds;
            LblSecond2.Text = _.Seconds;
            LblSecond3.Text = _.Seconds;

            LblFilterUrls.Text = _.FilterBlockedUrls;
            BtnReset.Text = _.ResetDefault;
        }

        /// <summary>
        /// Cleans the phone-prefix text, saves it to Session.Cfg and builds a preview label. With a
        /// format chosen and a non-empty filter, the prefix taken from the format is put before
        /// each separated entry. Splitting "a&lt;sep&gt;b" gives two entries, so the preview joins
        /// two wrapped items, and a trailing separator adds one more empty entry.
        /// </summary>
        public void SetFilterPhoneInitial()
        {
            string initialTranslated = "";
            try
            {
                // Removes every occurrence of a fixed character before the text is saved and
                // split.
                FilterPhoneInitial.Text = FilterPhoneInitial.Text.Replace("\uE4EE", "");
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;
                if (!string.IsNullOrEmpty(PhoneFormat.Text) && !string.IsNullOrEmpty(FilterPhoneInitial.Text))
                {
                    string format = PhoneFormat.Text;
                    // The part of the chosen format that lies between two fixed markers serves as
                    // the example prefix in the preview.
                    string exampleInitial = format.GetBetween("㽻", "\uE672");

                    // arraysplit phone initial by fix words
                    if (!string.IsNullOrEmpty(FilterPhoneInitial.Text))
                    {
                        var splt = FilterPhoneInitial.Text.Split("ꏹ", StringSplitOptions.None);
                        var lst = new List<string>();
                        foreach (var x in splt)
                        {
                            lst.Add(exampleInitial + x + "⦙⦙");
                        }
                        initialTranslated = string.Join("뢥뢩", lst);
                    }

                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, so the label below still shows what was built before the
                // failure, or just the translated caption.
                App.Debug("롢䧼ﯷ思香過  " + ex.Message, "綔綣綣綾綣");
            }

            // hasil 
            FilterPhoneInitialInfo.Text = initialTranslated + "徬徢" + BaseConfig<CT>.Current.PhoneInitial;
        }

        /// <summary>
        /// Standard WinForms disposal: the designer container is released when disposing, then the
        /// base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }

}
