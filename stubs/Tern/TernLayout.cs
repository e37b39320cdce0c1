// Stand-in for the TE RTF edit control (SubSystems.TE.Tern), written from the program's calls,
// not the vendor's code. Lays the document out on pages and draws a page.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace SubSystems.TE {
    // One thing on a page, in twips from the page's top-left corner: text (Text set), a picture
    // (Image set) or a 1-pixel line from (X, Y) to (X + W, Y + H). Asc is the baseline's distance
    // below Y, used while placing a line.
    internal class Item {
        public int X, Y, W, H, Asc, Font;
        public string Text;
        public Image Image;
    }

    internal class Line {
        public List<Item> Items = new List<Item>();
        public int Asc, Desc, Width;
    }

    public partial class Tern {
        const int CellPadX = 108, CellPadY = 30;

        bool dirty = true;  // the document changed since the last layout
        List<List<Item>> pages = new List<List<Item>>();
        StringFormat format;

        // Lays the document out on pages now (other calls do it when the document has changed).
        public void TerRepaginate(bool repaint) {
            Layout();
        }

        // Only id 5, the page count (at least 1), is known; others give 0.
        public int TerGetParam(int id) {
            if (id != 5) {
                return 0;
            }
            if (dirty) {
                Layout();
            }
            return pages.Count;
        }

        StringFormat Format() {
            if (format == null) {
                format = new StringFormat(StringFormat.GenericTypographic);
                format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap;
            }
            return format;
        }

        TernFont Metrics(int id) {
            TernFont f = fonts[id];
            if (f.Gdi == null) {
                float pts = Math.Max(1, f.Points);
                try {
                    f.Gdi = new Font(f.Face, pts, f.GdiStyle(), GraphicsUnit.Point);
                } catch (ArgumentException) {
                    f.Gdi = new Font(FontFamily.GenericSerif, pts, f.GdiStyle(), GraphicsUnit.Point);
                }
                f.Ascent = (int)(pts * 20 * Baseline(f.Gdi));
                f.Height = Math.Max(f.Ascent, (int)(f.Gdi.GetHeight(bufferGr) * 1440 / bufferGr.DpiY));
            }
            return f;
        }

        // How far below y DrawString puts the baseline, per unit of font size. GDI+ uses the cell
        // ascent but libgdiplus (Mono) does not, so draw an "H" and find its bottom.
        float Baseline(Font font) {
            using (Bitmap bmp = new Bitmap(120, 200))
            using (Graphics g = Graphics.FromImage(bmp))
            using (Font big = new Font(font.FontFamily, 100, font.Style & ~FontStyle.Underline, GraphicsUnit.Pixel)) {
                g.Clear(Color.White);
                g.DrawString("H", big, Brushes.Black, 10, 0, Format());
                for (int y = bmp.Height - 1; y >= 0; y--) {
                    for (int x = 0; x < bmp.Width; x += 2) {
                        if (bmp.GetPixel(x, y).R < 128) {
                            return (y + 1) / 100f;
                        }
                    }
                }
            }
            return (float)font.FontFamily.GetCellAscent(font.Style) / font.FontFamily.GetEmHeight(font.Style);
        }

        int Measure(string s, int font) {
            return (int)(bufferGr.MeasureString(s, Metrics(font).Gdi, PointF.Empty, Format()).Width * 1440 / bufferGr.DpiX);
        }

        // Fills pages: lines break between them, and a table row (drawn whole) or a picture line
        // that does not fit on the rest of a page starts the next one. Something taller than a
        // page stands alone on its page and runs past the bottom margin.
        void Layout() {
            pages.Clear();
            pages.Add(new List<Item>());
            int top = marginTop, bottom = PageHeight - marginBottom;
            int width = Math.Max(720, PageWidth - marginLeft - marginRight);
            int y = top;
            foreach (Block b in blocks) {
                Table t = b as Table;
                if (t == null) {
                    foreach (Line ln in LayoutPara((Para)b, width)) {
                        y = Fit(y, ln.Asc + ln.Desc, top, bottom);
                        Place(ln, marginLeft, y);
                        y += ln.Asc + ln.Desc;
                    }
                    continue;
                }
                int[] cw = ColumnWidths(t, width);
                foreach (Cell[] cells in t.Rows) {
                    List<Line>[] lines = new List<Line>[cells.Length];
                    int rowH = 0;
                    for (int c = 0; c < cells.Length; c++) {
                        lines[c] = new List<Line>();
                        int h = 2 * CellPadY;
                        foreach (Para p in cells[c].Paras) {
                            foreach (Line ln in LayoutPara(p, Math.Max(1, cw[c] - 2 * CellPadX))) {
                                lines[c].Add(ln);
                                h += ln.Asc + ln.Desc;
                            }
                        }
                        rowH = Math.Max(rowH, h);
                    }
                    y = Fit(y, rowH, top, bottom);
                    List<Item> page = pages[pages.Count - 1];
                    for (int c = 0, x = marginLeft; c < cells.Length; x += cw[c++]) {
                        int yy = y + CellPadY;
                        foreach (Line ln in lines[c]) {
                            Place(ln, x + CellPadX, yy);
                            yy += ln.Asc + ln.Desc;
                        }
                        if (t.Borders) {
                            page.Add(new Item { X = x, Y = y, W = cw[c] });
                            page.Add(new Item { X = x, Y = y + rowH, W = cw[c] });
                            page.Add(new Item { X = x, Y = y, H = rowH });
                            page.Add(new Item { X = x + cw[c], Y = y, H = rowH });
                        }
                    }
                    y += rowH;
                }
            }
            dirty = false;
        }

        // The y for something h high: y itself, or the top of a new page when it does not fit.
        int Fit(int y, int h, int top, int bottom) {
            if (y + h <= bottom || y <= top) {
                return y;
            }
            pages.Add(new List<Item>());
            return top;
        }

        static int[] ColumnWidths(Table t, int width) {
            int fixedSum = 0, free = 0;
            foreach (int w in t.Widths) {
                fixedSum += w;
                free += w == 0 ? 1 : 0;
            }
            int[] cw = new int[t.Widths.Length];
            for (int c = 0; c < cw.Length; c++) {
                cw[c] = t.Widths[c] > 0 ? t.Widths[c] : Math.Max(0, width - fixedSum) / free;
            }
            return cw;
        }

        void Place(Line ln, int x, int y) {
            foreach (Item it in ln.Items) {
                it.X += x;
                it.Y = y + ln.Asc - it.Asc;
                pages[pages.Count - 1].Add(it);
            }
        }

        // Breaks a paragraph into lines no wider than width. Words wrap, "\v" breaks the line, a
        // tab goes to the next stop (default every half inch) and at a right tab stop the text up
        // to the next tab or the line's end ends at the stop. Item X is from the paragraph's left.
        List<Line> LayoutPara(Para p, int width) {
            List<Line> lines = new List<Line> { new Line() };
            int x = 0, tabPos = -1, tabFirst = 0;   // tabPos >= 0: an open right-tab segment
            foreach (Run r in p.Runs) {
                for (int i = 0; i < r.Text.Length; ) {
                    char ch = r.Text[i];
                    Line ln = lines[lines.Count - 1];
                    if (ch == '\t') {
                        x = EndTab(ln, x, ref tabPos, tabFirst);
                        TabStop stop = p.Tabs.Find(t => t.Pos > x);
                        if (stop != null && stop.Type == 1) {
                            tabPos = stop.Pos;
                            tabFirst = ln.Items.Count;
                        } else {
                            x = stop != null ? stop.Pos : (x / 720 + 1) * 720;
                        }
                        i++;
                        continue;
                    }
                    Item it;
                    if (r.Pic != null) {
                        it = new Item { W = r.Pic.Width, H = r.Pic.Height, Asc = r.Pic.Height, Image = r.Pic.Image };
                        i++;
                    } else if (ch == '\v') {
                        it = null;
                        i++;
                    } else {
                        // A word, or a stretch of spaces.
                        bool space = ch == ' ';
                        int j = i;
                        while (j < r.Text.Length && r.Text[j] != '\t' && r.Text[j] != '\v' && (r.Text[j] == ' ') == space) {
                            j++;
                        }
                        it = new Item { Text = r.Text.Substring(i, j - i), Font = r.Font, Asc = Metrics(r.Font).Ascent };
                        it.W = Measure(it.Text, r.Font);
                        i = j;
                        if (space && x == 0 && lines.Count > 1 && ln.Items.Count == 0) {
                            continue;   // no leading spaces on a wrapped line
                        }
                    }
                    bool wrap = it != null && (it.Text == null || it.Text.Trim().Length > 0) && x + it.W > width &&
                        ln.Items.Exists(o => o.Text == null || o.Text.Trim().Length > 0);
                    if (it == null || wrap) {
                        EndTab(ln, x, ref tabPos, tabFirst);
                        lines.Add(ln = new Line());
                        x = 0;
                    }
                    if (it != null) {
                        it.X = x;
                        x += it.W;
                        ln.Items.Add(it);
                    }
                }
            }
            EndTab(lines[lines.Count - 1], x, ref tabPos, tabFirst);
            foreach (Line ln in lines) {
                FinishLine(ln, p, width);
            }
            return lines;
        }

        // Closes an open right-tab segment (tabPos >= 0) by moving it to end at the stop.
        static int EndTab(Line ln, int x, ref int tabPos, int tabFirst) {
            int shift = tabPos >= 0 ? Math.Max(0, tabPos - x) : 0;
            for (int k = tabFirst; tabPos >= 0 && k < ln.Items.Count; k++) {
                ln.Items[k].X += shift;
            }
            tabPos = -1;
            return x + shift;
        }

        // Drops trailing spaces, joins touching same-font items, sets the height and aligns.
        void FinishLine(Line ln, Para p, int width) {
            List<Item> items = ln.Items;
            while (items.Count > 0 && items[items.Count - 1].Text != null && items[items.Count - 1].Text.Trim().Length == 0) {
                items.RemoveAt(items.Count - 1);
            }
            for (int k = items.Count - 1; k > 0; k--) {
                Item a = items[k - 1], b = items[k];
                if (a.Text != null && b.Text != null && a.Font == b.Font && a.X + a.W == b.X) {
                    a.Text += b.Text;
                    a.W += b.W;
                    items.RemoveAt(k);
                }
            }
            if (items.Count == 0) {
                TernFont mark = Metrics(p.EndFont);
                ln.Asc = mark.Ascent;
                ln.Desc = mark.Height - mark.Ascent;
            }
            foreach (Item it in items) {
                ln.Asc = Math.Max(ln.Asc, it.Asc);
                ln.Desc = Math.Max(ln.Desc, it.Image != null ? 0 : Metrics(it.Font).Height - it.Asc);
                ln.Width = Math.Max(ln.Width, it.X + it.W);
            }
            int shift = Math.Max(0, p.Align == 1 ? (width - ln.Width) / 2 : p.Align == 2 ? width - ln.Width : 0);
            foreach (Item it in items) {
                it.X += shift;
            }
        }

        // Draws page (COUNTING FROM 1) scaled to rect, which stands for the whole page at the
        // Graphics' resolution (the caller has set PageUnit to Pixel). The background is left
        // alone. Returns false for a page that does not exist.
        public bool TerPrintPreview(Graphics gr, Rectangle rect, int page, bool b) {
            if (dirty) {
                Layout();
            }
            if (page < 1 || page > pages.Count) {
                return false;
            }
            float sx = (float)rect.Width / PageWidth, sy = (float)rect.Height / PageHeight;
            Dictionary<int, Font> drawFonts = new Dictionary<int, Font>();
            using (Pen pen = new Pen(Color.Black, 1)) {
                foreach (Item it in pages[page - 1]) {
                    float x = rect.X + it.X * sx, y = rect.Y + it.Y * sy;
                    if (it.Image != null) {
                        gr.DrawImage(it.Image, x, y, it.W * sx, it.H * sy);
                    } else if (it.Text == null) {
                        gr.DrawLine(pen, (int)x, (int)y, (int)(x + it.W * sx), (int)(y + it.H * sy));
                    } else {
                        TernFont f = Metrics(it.Font);
                        Font df;
                        if (!drawFonts.TryGetValue(it.Font, out df)) {
                            df = new Font(f.Gdi.FontFamily, f.Gdi.SizeInPoints * 20 * sy, f.Gdi.Style & ~FontStyle.Underline, GraphicsUnit.Pixel);
                            drawFonts[it.Font] = df;
                        }
                        using (Brush brush = new SolidBrush(f.Fore)) {
                            gr.DrawString(it.Text, df, brush, x, y, Format());
                            if ((f.Style & 4) != 0) {
                                // Drawn by hand: libgdiplus loses underlines at some fractional y.
                                float thick = Math.Max(1, (float)Math.Round(df.Size / 16));
                                gr.FillRectangle(brush, x, (float)Math.Round(y + f.Ascent * sy + df.Size / 10), it.W * sx, thick);
                            }
                        }
                    }
                }
            }
            foreach (Font df in drawFonts.Values) {
                df.Dispose();
            }
            return true;
        }
    }
}
