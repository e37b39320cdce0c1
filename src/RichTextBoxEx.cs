using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TelveDex
{
    /// <summary>
    /// The rich text box every text field of the report is, and the big editor below the panel.
    /// </summary>
    public class RichTextBoxEx : RichTextBox
    {
        /// <summary>
        /// RTF ends its last paragraph with \par, which the text does not hold. Mono's RichTextBox
        /// reads that \par as one more line break, so the text would grow by a line each time it
        /// goes through Rtf; the last \par is left out before Mono reads it. As on Windows, null
        /// empties the box (an empty time field is printed as blank).
        /// </summary>
        public new string Rtf
        {
            get
            {
                return base.Rtf;
            }
            set
            {
                base.Rtf = value == null ? "" : Regex.Replace(value, @"\\par\s*\}\s*$", "}");
            }
        }
    }
}
