using System;
using System.Drawing;
using System.Drawing.Printing;

namespace TelveDex {
    /// <summary>
    /// Drawing helpers for the printed pages. Coordinates are in the Graphics' current page unit.
    /// </summary>
    class GraphicsUtils {
        private GraphicsUtils() {
        }

        /// <summary>
        /// Draws the unregistered notice across the bottom of the page, below the margin.
        /// </summary>
        public static void printUnregisteredMessages(PrintPageEventArgs e) {
            Font font = new Font("Times New Roman", 10, FontStyle.Bold);
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;

            e.Graphics.DrawString("UNREGISTERED EVALUATION COPY - SOLMEREN Home Inspector", font, Brushes.Red,
                new RectangleF(e.MarginBounds.Left, e.MarginBounds.Bottom + 15, e.MarginBounds.Width, 20), format);
        }

        /// <summary>
        /// Draws the image as large as fits in rect, keeping its proportions, placed in rect by
        /// alignment, and returns the height it takes. drawBorder frames it.
        /// </summary>
        public static int drawImage(Graphics g, Image image, Rectangle rect, ContentAlignment alignment, bool drawBorder) {
            float scale = Math.Min((float)rect.Width / image.Width, (float)rect.Height / image.Height);
            int width = (int)(image.Width * scale);
            int height = (int)(image.Height * scale);

            int x = rect.Left;
            if (alignment == ContentAlignment.TopCenter || alignment == ContentAlignment.MiddleCenter || alignment == ContentAlignment.BottomCenter) {
                x += (rect.Width - width) / 2;
            } else if (alignment == ContentAlignment.TopRight || alignment == ContentAlignment.MiddleRight || alignment == ContentAlignment.BottomRight) {
                x += rect.Width - width;
            }

            int y = rect.Top;
            if (alignment == ContentAlignment.MiddleLeft || alignment == ContentAlignment.MiddleCenter || alignment == ContentAlignment.MiddleRight) {
                y += (rect.Height - height) / 2;
            } else if (alignment == ContentAlignment.BottomLeft || alignment == ContentAlignment.BottomCenter || alignment == ContentAlignment.BottomRight) {
                y += rect.Height - height;
            }

            g.DrawImage(image, x, y, width, height);
            if (drawBorder) {
                g.DrawRectangle(Pens.Black, x, y, width, height);
            }
            return height;
        }

        /// <summary>
        /// Draws text wrapped to width, inset by pad on every side, and returns the height it
        /// takes including the padding. drawBorder frames it.
        /// </summary>
        public static int drawString(Graphics g, string text, Font font, bool drawBorder, int x, int y, int width, StringFormat format, int pad, Brush brush) {
            SizeF size = g.MeasureString(text, font, width - 2 * pad, format);
            int height = (int)Math.Ceiling(size.Height) + 2 * pad;

            g.DrawString(text, font, brush, new RectangleF(x + pad, y + pad, width - 2 * pad, height - 2 * pad), format);
            if (drawBorder) {
                g.DrawRectangle(Pens.Black, x, y, width, height);
            }
            return height;
        }
    }
}
