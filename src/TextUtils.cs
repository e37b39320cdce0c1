using System;
using System.Globalization;
using System.Windows.Forms;

namespace TelveDex {
    internal class TextUtils {
        /// <summary>
        /// One shared control serves every rtfToText call, and rtf must be valid RTF or the
        /// assignment throws. RichTextBoxEx reads the RTF's last \par as Windows does.
        /// </summary>
        static private RichTextBoxEx rtb = new RichTextBoxEx();

        private TextUtils() {
        }

        public static string rtfToText(string rtf) {
            rtb.Rtf = rtf;
            return rtb.Text;
        }

        public static string concatenateRTF(string rtf, string val) {            
            using (RichTextBoxEx temp = new RichTextBoxEx()) {
                temp.Rtf = rtf;
                temp.SelectionStart = temp.Text.Length;
                temp.SelectionLength = 0;
                temp.SelectedText = val;
                return temp.Rtf;
            }
        }

        /// <summary>
        /// Only a blank input returns 0; otherwise the text must parse as US dollars, the form
        /// the currency fields accept, whatever the current culture.
        /// </summary>
        public static float rtfToFloat(string rtf) {
            if (rtf.Trim().Length == 0) {
                return 0.0f;
            }

            using (RichTextBox temp = new RichTextBox()) {
                temp.Rtf = rtf;
                return float.Parse(temp.Text.Trim(), NumberStyles.Currency, CultureInfo.GetCultureInfo("en-US"));
            }
        }
    }
}
