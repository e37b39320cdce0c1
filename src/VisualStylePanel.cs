using System.Windows.Forms;

namespace TelveDex
{
    /// <summary>
    /// The bordered panel drawn around each picture on the main form.
    /// </summary>
    public class VisualStylePanel : Panel
    {
        public VisualStylePanel()
        {
            this.BorderStyle = BorderStyle.FixedSingle;
        }
    }
}
