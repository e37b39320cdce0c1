// Stand-in for the Silver.UI ToolBox control, written from the calls MainForm makes.
// This is not the vendor's code; it provides only the members MainForm uses.

namespace Silver.UI
{
    /// <summary>
    /// One entry in a <see cref="ToolBoxTab"/>. MainForm also creates items on their own
    /// (Button_AutoPopulateAnswers_Click) and passes them straight to its ItemMouseDown handler.
    /// </summary>
    public class ToolBoxItem
    {
        private string caption = string.Empty;

        public ToolBoxItem()
        {
        }

        /// <summary>The tab this item belongs to, or null for a free-standing item.</summary>
        internal ToolBoxTab Tab { get; set; }

        /// <summary>Text shown on the item.</summary>
        public string Caption
        {
            get { return this.caption; }
            set
            {
                this.caption = value ?? string.Empty;
                this.Tab?.Changed();
            }
        }

        /// <summary>Text shown in a tooltip while the mouse is over the item.</summary>
        public string ToolTip { get; set; }

        /// <summary>Accepted for compatibility; this stand-in never renames items.</summary>
        public bool Renamable { get; set; }
    }
}
