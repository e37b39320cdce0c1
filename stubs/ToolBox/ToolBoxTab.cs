// Stand-in for the Silver.UI ToolBox control, written from the calls MainForm makes.
// This is not the vendor's code; it provides only the members MainForm uses.

using System.Collections.Generic;
using System.Drawing;

namespace Silver.UI
{
    /// <summary>
    /// A captioned list of <see cref="ToolBoxItem"/>s inside a <see cref="ToolBox"/>.
    /// Changes to the caption, colours or items repaint the owning ToolBox.
    /// </summary>
    public class ToolBoxTab
    {
        private readonly ToolBox owner;
        private readonly List<ToolBoxItem> items = new List<ToolBoxItem>();
        private string caption;
        private Color itemBackgroundColor = SystemColors.Control;
        private Color itemNormalColor = SystemColors.Window;

        internal ToolBoxTab(ToolBox owner, string caption)
        {
            this.owner = owner;
            this.caption = caption ?? string.Empty;
        }

        internal IList<ToolBoxItem> Items
        {
            get { return this.items; }
        }

        /// <summary>Text shown centred in the tab's caption bar.</summary>
        public string Caption
        {
            get { return this.caption; }
            set
            {
                this.caption = value ?? string.Empty;
                this.Changed();
            }
        }

        public int ItemCount
        {
            get { return this.items.Count; }
        }

        public ToolBoxItem this[int index]
        {
            get { return this.items[index]; }
        }

        /// <summary>Colour of the area behind the items.</summary>
        public Color ItemBackgroundColor
        {
            get { return this.itemBackgroundColor; }
            set
            {
                this.itemBackgroundColor = value;
                this.Changed();
            }
        }

        /// <summary>Background colour of an item that is not under the mouse.</summary>
        public Color ItemNormalColor
        {
            get { return this.itemNormalColor; }
            set
            {
                this.itemNormalColor = value;
                this.Changed();
            }
        }

        /// <summary>Accepted for compatibility; this stand-in has no item selection.</summary>
        public Color ItemSelectedColor { get; set; } = SystemColors.Window;

        /// <summary>Accepted for compatibility; this stand-in never drags items.</summary>
        public bool AllowDrag { get; set; }

        /// <summary>Adds an item and returns its index.</summary>
        public int AddItem(string caption)
        {
            ToolBoxItem item = new ToolBoxItem();
            item.Caption = caption;
            item.Tab = this;
            this.items.Add(item);
            this.Changed();
            return this.items.Count - 1;
        }

        /// <summary>Removes the item at index; an index outside the list is ignored.</summary>
        public void DeleteItem(int index)
        {
            if (index < 0 || index >= this.items.Count)
            {
                return;
            }

            this.items[index].Tab = null;
            this.items.RemoveAt(index);
            this.Changed();
        }

        internal void Changed()
        {
            this.owner.ContentChanged();
        }
    }
}
