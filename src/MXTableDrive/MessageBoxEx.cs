/*
 * Builds a small fixed-size dialog in code and shows it modally. The static Show creates, shows
 * and disposes one instance per question and reads the check box before disposal. Show never sets
 * askAgain to true, so a false value stays false over later calls that pass the same variable.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MXTableDrive
{
    /// <summary>
    /// A question with Yes and No and a check box that turns further questions off.
    /// </summary>
    class MessageBoxEx : Form
    {
        private CheckBox dontAskAgain = new CheckBox();

        private MessageBoxEx(string text, string caption)
        {
            Label question = new Label();
            question.Text = text;
            question.AutoSize = true;
            question.Location = new Point(12, 12);
            dontAskAgain.Text = "Nicht mehr fragen";
            dontAskAgain.AutoSize = true;
            dontAskAgain.Location = new Point(12, 44);
            Button yes = new Button();
            yes.Text = "Ja";
            yes.DialogResult = DialogResult.Yes;
            yes.Location = new Point(12, 76);
            Button no = new Button();
            no.Text = "Nein";
            no.DialogResult = DialogResult.No;
            no.Location = new Point(96, 76);
            Controls.AddRange(new Control[] { question, dontAskAgain, yes, no });

            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            AcceptButton = yes;
            CancelButton = no;
            // Width is the question's text plus a 12-pixel margin on each side, at least 200: text
            // 300 wide gives 324, text 100 wide gives 200.
            ClientSize = new Size(Math.Max(question.PreferredWidth + 24, 200), 112);
        }

        /// <summary>
        /// Returns Yes or No; a ticked box sets askAgain to false.
        /// </summary>
        public static DialogResult Show(string text, string caption, ref bool askAgain)
        {
            using (MessageBoxEx box = new MessageBoxEx(text, caption))
            {
                // Any way of closing other than Yes counts as No, including the close box or
                // Escape through CancelButton.
                DialogResult result = box.ShowDialog() == DialogResult.Yes ? DialogResult.Yes : DialogResult.No;
                if (box.dontAskAgain.Checked)
                {
                    askAgain = false;
                }
                return result;
            }
        }
    }
}
