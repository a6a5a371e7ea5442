/*
 * Stand-in for the Sunny.UI Windows Forms control library, which no registry here serves: only the
 * members that the program calls, each control a thin subclass of the matching Windows Forms one.
 */
using System;
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UITabControl : TabControl { }
    public class UITextBox : TextBox { }
    public class UILabel : Label { }
    public class UISymbolButton : Button { }
    public class UICheckBox : CheckBox { }
    public class UIComboBox : ComboBox { }

    /// <summary>A dialog with OK and Cancel along its bottom; each closes it after its Click handlers,
    /// unless one sets DialogResult back to None.</summary>
    public class UIEditForm : Form
    {
        protected UISymbolButton btnOK = new ClosingButton(DialogResult.OK) { Text = "OK" };
        private readonly UISymbolButton btnCancel = new ClosingButton(DialogResult.Cancel) { Text = "Cancel" };

        /// <summary>The button's result while its Click handlers run; kept apart from Form.DialogResult,
        /// which Mono acts on at once.</summary>
        public new DialogResult DialogResult { get; set; }

        public UIEditForm()
        {
            var bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            bar.Controls.Add(btnCancel);
            bar.Controls.Add(btnOK);
            Controls.Add(bar);
            CancelButton = btnCancel;
        }

        private class ClosingButton : UISymbolButton
        {
            private readonly DialogResult result;

            public ClosingButton(DialogResult result) { this.result = result; }

            protected override void OnClick(EventArgs e)
            {
                var form = (UIEditForm)FindForm();
                form.DialogResult = result;
                base.OnClick(e);
                if (form.DialogResult != result) return;
                ((Form)form).DialogResult = result;
                form.Close();
            }
        }
    }

    /// <summary>One shared T, made with T's own defaults on first use.</summary>
    public class BaseConfig<T> where T : BaseConfig<T>, new()
    {
        private static T current;

        public static T Current => current ?? (current = new T());
    }
}
