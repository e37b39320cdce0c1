using System.Windows.Forms;

namespace TelveDex
{
    /// <summary>
    /// The rich text box every text field of the report is. MainForm tells fields from the big
    /// editor below the panel by this exact type.
    /// </summary>
    public class RichTextBoxEx : RichTextBox
    {
    }
}
