// Stand-in for the Silver.UI ToolBox control, written from the calls MainForm makes.
// This is not the vendor's code; it provides only the members MainForm uses.

using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Silver.UI
{
    /// <summary>Raised with the item under the mouse when a button is pressed on it.</summary>
    public delegate void ItemMouseEventHandler(ToolBoxItem sender, MouseEventArgs e);

    /// <summary>
    /// A list of tabs, each drawn as a caption bar with its items listed below it. The item
    /// under the mouse is highlighted and shows its ToolTip.
    /// </summary>
    public class ToolBox : Control
    {
        private readonly List<ToolBoxTab> tabs = new List<ToolBoxTab>();
        private readonly ToolTip toolTip = new ToolTip();
        private readonly Timer toolTipTimer = new Timer { Interval = 500 };
        private ToolBoxItem hoverItem;
        private int tabHeight = 18;
        private int itemHeight = 20;
        private int itemSpacing = 1;

        public ToolBox()
        {
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.toolTipTimer.Tick += this.ToolTipTimer_Tick;
        }

        public event ItemMouseEventHandler ItemMouseDown;

        public ToolBoxTab this[int index]
        {
            get { return this.tabs[index]; }
        }

        /// <summary>Height of each tab's caption bar.</summary>
        public int TabHeight
        {
            get { return this.tabHeight; }
            set { this.tabHeight = value; this.ContentChanged(); }
        }

        /// <summary>Height of each item.</summary>
        public int ItemHeight
        {
            get { return this.itemHeight; }
            set { this.itemHeight = value; this.ContentChanged(); }
        }

        /// <summary>Gap around and between items.</summary>
        public int ItemSpacing
        {
            get { return this.itemSpacing; }
            set { this.itemSpacing = value; this.ContentChanged(); }
        }

        public Color ItemHoverColor { get; set; } = SystemColors.Highlight;

        public Color ItemHoverTextColor { get; set; } = SystemColors.HighlightText;

        public Color ItemBorderColor { get; set; } = SystemColors.Window;

        /// <summary>Accepted for compatibility; this stand-in has no item selection.</summary>
        public Color ItemSelectedColor { get; set; } = SystemColors.Control;

        /// <summary>Accepted for compatibility; this stand-in never drags items.</summary>
        public bool AllowSwappingByDragDrop { get; set; }

        /// <summary>Adds a tab. The image index is accepted but no image is drawn.</summary>
        public void AddTab(string caption, int imageIndex)
        {
            this.tabs.Add(new ToolBoxTab(this, caption));
            this.ContentChanged();
        }

        /// <summary>Called by tabs and items after any change that affects drawing.</summary>
        internal void ContentChanged()
        {
            if (this.hoverItem != null && this.hoverItem.Tab == null)
            {
                this.SetHoverItem(null);
            }

            this.Invalidate();
        }

        /// <summary>Rectangle of a tab's caption bar.</summary>
        private Rectangle CaptionBounds(int top)
        {
            return new Rectangle(0, top, this.ClientSize.Width, this.tabHeight);
        }

        /// <summary>Rectangle of an item.</summary>
        private Rectangle ItemBounds(int top, int index)
        {
            int y = top + this.tabHeight + this.itemSpacing + index * (this.itemHeight + this.itemSpacing);
            return new Rectangle(this.itemSpacing, y,
                this.ClientSize.Width - 2 * this.itemSpacing - 1, this.itemHeight - 1);
        }

        private int TabTotalHeight(ToolBoxTab tab)
        {
            return this.tabHeight + this.itemSpacing + tab.ItemCount * (this.itemHeight + this.itemSpacing);
        }

        /// <summary>Finds the item at a client point, or null.</summary>
        private ToolBoxItem ItemAt(Point clientPoint)
        {
            Point p = clientPoint;
            int top = 0;
            foreach (ToolBoxTab tab in this.tabs)
            {
                for (int i = 0; i < tab.ItemCount; i++)
                {
                    if (this.ItemBounds(top, i).Contains(p))
                    {
                        return tab[i];
                    }
                }
                top += this.TabTotalHeight(tab);
            }
            return null;
        }

        private void SetHoverItem(ToolBoxItem item)
        {
            if (item == this.hoverItem)
            {
                return;
            }

            this.hoverItem = item;
            this.toolTipTimer.Stop();
            this.toolTip.Hide(this);
            if (item != null && !string.IsNullOrEmpty(item.ToolTip))
            {
                this.toolTipTimer.Start();
            }
            this.Invalidate();
        }

        /// <summary>Shows the hovered item's tooltip once the mouse has rested on it.</summary>
        private void ToolTipTimer_Tick(object sender, System.EventArgs e)
        {
            this.toolTipTimer.Stop();
            if (this.hoverItem != null && !string.IsNullOrEmpty(this.hoverItem.ToolTip))
            {
                Point p = this.PointToClient(Cursor.Position);
                this.toolTip.Show(this.hoverItem.ToolTip, this, p.X + 12, p.Y + 18, 5000);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.Clear(this.BackColor);

            TextFormatFlags captionFlags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter
                | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine;
            TextFormatFlags itemFlags = TextFormatFlags.Left | TextFormatFlags.VerticalCenter
                | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine;
            Color disabledText = SystemColors.GrayText;

            using (Font bold = new Font(this.Font, FontStyle.Bold))
            using (Pen borderPen = new Pen(this.ItemBorderColor))
            {
                int top = 0;
                foreach (ToolBoxTab tab in this.tabs)
                {
                    // Background behind the whole tab, then its caption bar on top.
                    // The last tab's background reaches the bottom of the control.
                    int height = this.TabTotalHeight(tab);
                    if (tab == this.tabs[this.tabs.Count - 1])
                    {
                        height = System.Math.Max(height, this.ClientSize.Height - top);
                    }
                    using (SolidBrush back = new SolidBrush(tab.ItemBackgroundColor))
                    {
                        g.FillRectangle(back, 0, top, this.ClientSize.Width, height);
                    }

                    Rectangle caption = this.CaptionBounds(top);
                    g.FillRectangle(SystemBrushes.Control, caption);
                    ControlPaint.DrawBorder3D(g, caption, Border3DStyle.RaisedInner);
                    TextRenderer.DrawText(g, tab.Caption, bold, caption,
                        this.Enabled ? SystemColors.ControlText : disabledText, captionFlags);

                    for (int i = 0; i < tab.ItemCount; i++)
                    {
                        ToolBoxItem item = tab[i];
                        Rectangle r = this.ItemBounds(top, i);
                        bool hover = this.Enabled && item == this.hoverItem;
                        Color fill = hover ? this.ItemHoverColor : tab.ItemNormalColor;
                        Color text = !this.Enabled ? disabledText
                            : hover ? this.ItemHoverTextColor : this.ForeColor;

                        using (SolidBrush brush = new SolidBrush(fill))
                        {
                            g.FillRectangle(brush, r);
                        }
                        g.DrawRectangle(borderPen, r);

                        Rectangle textBounds = Rectangle.Inflate(r, -3, 0);
                        TextRenderer.DrawText(g, item.Caption, this.Font, textBounds, text, itemFlags);
                    }

                    top += this.TabTotalHeight(tab);
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            this.SetHoverItem(this.ItemAt(e.Location));
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);
            this.SetHoverItem(null);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            this.toolTipTimer.Stop();
            this.toolTip.Hide(this);
            ToolBoxItem item = this.ItemAt(e.Location);
            if (item != null && this.ItemMouseDown != null)
            {
                this.ItemMouseDown(item, e);
            }
        }

        protected override void OnEnabledChanged(System.EventArgs e)
        {
            base.OnEnabledChanged(e);
            this.SetHoverItem(null);
            this.Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.toolTipTimer.Dispose();
                this.toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
