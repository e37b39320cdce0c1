// Stand-in for the TE RTF edit control (SubSystems.TE.Tern), written from the program's calls,
// not the vendor's code. Only the members the program calls exist, with the meanings it relies
// on. This file holds the editing calls; TernLayout.cs pages and draws; TernRtf.cs reads and
// writes RTF.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;

namespace SubSystems.TE {
    /// <summary>
    /// A document buffer built through calls, laid out on portrait Letter pages and drawn with
    /// TerPrintPreview. It is a plain class, not a control.
    ///
    /// PAGES COUNT FROM 1 in TerPrintPreview; TerGetParam(5) gives the page count.
    /// Font style bits (TerCreateFont): 1 italic, 2 bold, 4 underline.
    /// Lengths are in twips (1440 per inch, 20 per point) unless said otherwise.
    /// Text positions (TerSearchReplace2, SetTerCursorPos) count the document's characters in
    /// reading order: each paragraph's text, then one character for its end; table cells row by
    /// row, each cell's paragraphs likewise. A picture counts as one character.
    /// </summary>
    public partial class Tern {
        const int PageWidth = 12240, PageHeight = 15840;

        static string licenseKey;

        internal List<TernFont> fonts = new List<TernFont>();
        internal List<Block> blocks = new List<Block>();
        List<Picture> pictures = new List<Picture>();

        // The cursor: a paragraph, an offset in it and the cell holding it (tbl null outside tables).
        internal Para cur;
        internal int off;
        internal int curFont;   // the last font written, used by InsertTerText
        Table tbl;
        int row, col;

        int marginLeft = 1440, marginRight = 1440, marginTop = 1440, marginBottom = 1440;
        int flags2, lastCommand;
        Graphics bufferGr;

        public bool PageMode { get; set; }

        public Tern() {
            fonts.Add(new TernFont("Times New Roman", 12, 0, Color.Black, Color.White));
            Bitmap bmp = new Bitmap(1, 1);
            bmp.SetResolution(96, 96);
            bufferGr = Graphics.FromImage(bmp);
            bufferGr.PageUnit = GraphicsUnit.Pixel;
            Clear();
        }

        // Keeps the key; nothing is checked.
        public static void TerSetLicenseKey(string key) {
            licenseKey = key;
        }

        // The 96-dpi Graphics used for measuring; it lives as long as this object.
        public Graphics TerGetBufferGr() {
            return bufferGr;
        }

        void Clear() {
            blocks.Clear();
            MoveTo(new Loc { P = new Para(curFont) });
            blocks.Add(cur);
            dirty = true;
        }

        // ---- fonts and text ----

        // Returns the id of a font like this (an existing one if equal). A reuseId of an existing
        // font redefines that id. shared, fieldId and offset are ignored.
        public int TerCreateFont(int reuseId, bool shared, string face, int points, int style, Color textColor, Color backColor, int fieldId, int offset) {
            TernFont f = new TernFont(face, points, style, textColor, backColor);
            if (reuseId >= 0 && reuseId < fonts.Count) {
                fonts[reuseId] = f;
                dirty = true;
                return reuseId;
            }
            return FindFont(f);
        }

        internal int FindFont(TernFont f) {
            int i = fonts.FindIndex(x => x.Same(f));
            if (i < 0) {
                fonts.Add(f);
                i = fonts.Count - 1;
            }
            return i;
        }

        // Inserts text at pos (-1 = the cursor) in font fontId; "\n" ends a paragraph.
        public void TerInsertText(string text, int fontId, int pos, bool repaint) {
            if (pos >= 0) {
                SetTerCursorPos(pos, -1, false);
            }
            Write(text, fontId >= 0 && fontId < fonts.Count ? fontId : curFont, null);
        }

        // Inserts text at the cursor in the current font (the last one written).
        public void InsertTerText(string text, bool repaint) {
            Write(text, curFont, null);
        }

        internal void Write(string text, int font, string field) {
            text = (text ?? "").Replace("\r\n", "\n").Replace('\r', '\n');
            off = Math.Min(off, cur.Length);
            int start = 0;
            for (int i = 0; i <= text.Length; i++) {
                if (i < text.Length && text[i] != '\n') {
                    continue;
                }
                if (i > start) {
                    cur.Insert(off, new Run(text.Substring(start, i - start), font, field));
                    off += i - start;
                }
                cur.EndFont = font;
                if (i < text.Length) {
                    NewPara();
                }
                start = i + 1;
            }
            curFont = font;
            dirty = true;
        }

        // An empty field result at the cursor, which keeps the field's place.
        internal void WriteFieldMark(int font, string field) {
            off = Math.Min(off, cur.Length);
            cur.Insert(off, new Run("", font, field));
        }

        void NewPara() {
            Para tail = cur.Split(off);
            if (tbl != null) {
                List<Para> paras = tbl.Rows[row][col].Paras;
                paras.Insert(paras.IndexOf(cur) + 1, tail);
            } else {
                blocks.Insert(blocks.IndexOf(cur) + 1, tail);
            }
            cur = tail;
            off = 0;
        }

        // Flag 1 with set true centres the cursor's paragraph (paragraphs typed after it follow);
        // any other call returns it to the left.
        public void SetTerParaFmt(int flags, bool set, bool repaint) {
            cur.Align = (flags & 1) != 0 && set ? 1 : 0;
            dirty = true;
        }

        // Adds a tab stop to the cursor's paragraph: type 1 right-aligned, others left. The
        // leader is ignored.
        public void TerSetTab(int type, int position, byte leader, bool repaint) {
            cur.Tabs.RemoveAll(t => t.Pos == position);
            cur.Tabs.Add(new TabStop { Pos = position, Type = type });
            cur.Tabs.Sort((a, b) => a.Pos.CompareTo(b.Pos));
            dirty = true;
        }

        // ---- RTF ----

        // Replaces the whole document with rtf and puts the cursor at its start.
        public bool SetTerBuffer(string rtf, string title) {
            Clear();
            new RtfReader(this, rtf).Read();
            SetTerCursorPos(0, -1, false);
            return true;
        }

        // Inserts rtf (plain text if it is not RTF) at pos (-1 = the cursor), leaving the cursor
        // after it.
        public bool InsertRtfBuf(string rtf, int pos, int unused, bool repaint) {
            if (pos >= 0) {
                SetTerCursorPos(pos, -1, false);
            }
            new RtfReader(this, rtf).Read();
            dirty = true;
            return true;
        }

        // Sets the result text of every field whose \fldinst text is name (spaces included).
        public bool TerChangeField(string name, string text, bool repaint) {
            bool found = false;
            foreach (Loc loc in AllParas()) {
                List<Run> runs = loc.P.Runs;
                for (int i = 0; i < runs.Count; i++) {
                    if (runs[i].Field == name) {
                        runs[i].Text = Flat(text);
                        while (i + 1 < runs.Count && runs[i + 1].Field == name) {
                            runs.RemoveAt(i + 1);
                        }
                        found = true;
                    }
                }
            }
            off = Math.Min(off, cur.Length);
            dirty = true;
            return found;
        }

        // Newlines inside a run become line breaks.
        static string Flat(string s) {
            return (s ?? "").Replace("\r\n", "\n").Replace('\r', '\n').Replace('\n', '\v');
        }

        // ---- positions and search ----

        internal IEnumerable<Loc> AllParas() {
            foreach (Block b in blocks) {
                Table t = b as Table;
                if (t == null) {
                    yield return new Loc { P = (Para)b };
                    continue;
                }
                for (int r = 0; r < t.Rows.Count; r++) {
                    for (int c = 0; c < t.Rows[r].Length; c++) {
                        foreach (Para p in t.Rows[r][c].Paras) {
                            yield return new Loc { P = p, T = t, Row = r, Col = c };
                        }
                    }
                }
            }
        }

        // Where a text position is; past the end gives the end.
        Loc Locate(int pos) {
            int start = 0;
            Loc last = new Loc();
            foreach (Loc loc in AllParas()) {
                last = loc;
                last.Off = Math.Max(0, Math.Min(pos - start, loc.P.Length));
                if (pos <= start + loc.P.Length) {
                    break;
                }
                start += loc.P.Length + 1;
            }
            return last;
        }

        // With find given: returns the position of its first occurrence at or after start (ending
        // by end, inclusive, when end > start), or -1; replace is then ignored.
        // With find "": replaces the characters start..end (end included; cut at the end of
        // start's paragraph) by replace in the font of the first replaced character, leaves the
        // cursor after it and returns start. flags are ignored; the search is case-sensitive.
        public int TerSearchReplace2(string find, string replace, int flags, int start, int end) {
            start = Math.Max(0, start);
            if (!string.IsNullOrEmpty(find)) {
                StringBuilder sb = new StringBuilder();
                foreach (Loc loc in AllParas()) {
                    sb.Append(loc.P.Text).Append('\n');
                }
                int i = start < sb.Length ? sb.ToString().IndexOf(find, start, StringComparison.Ordinal) : -1;
                return i < 0 || (end > start && i + find.Length > end + 1) ? -1 : i;
            }
            if (end < start) {
                return -1;
            }
            Loc at = Locate(start);
            Run run = at.P.RunAt(at.Off);
            at.P.Delete(at.Off, Math.Min(end - start + 1, at.P.Length - at.Off));
            string text = Flat(replace);
            if (text.Length > 0) {
                at.P.Insert(at.Off, new Run(text, run != null ? run.Font : at.P.EndFont, run != null ? run.Field : null));
            }
            at.Off += text.Length;
            MoveTo(at);
            dirty = true;
            return start;
        }

        public void SetTerCursorPos(int pos, int col, bool repaint) {
            MoveTo(Locate(Math.Max(0, pos)));
        }

        void MoveTo(Loc loc) {
            cur = loc.P;
            off = loc.Off;
            tbl = loc.T;
            row = loc.Row;
            col = loc.Col;
        }

        // ---- tables ----

        // Inserts a rows x cols grid after the cursor's paragraph (after its table when the cursor
        // is in one: tables do not nest) and puts the cursor in cell (0, 0).
        public void TerCreateTable(int rows, int cols, bool repaint) {
            Table t = new Table(Math.Max(1, rows), Math.Max(1, cols), curFont);
            blocks.Insert(blocks.IndexOf(tbl != null ? (Block)tbl : cur) + 1, t);
            EnterCell(t, 0, 0);
            dirty = true;
        }

        // Puts the cursor at the end of a cell.
        void EnterCell(Table t, int r, int c) {
            List<Para> paras = t.Rows[r][c].Paras;
            Para last = paras[paras.Count - 1];
            MoveTo(new Loc { P = last, Off = last.Length, T = t, Row = r, Col = c });
        }

        // The cursor's cell; cols counts the cells from it to the end of its row (1 in the last
        // cell). Outside a table all three are 0 and the result is false.
        public bool TerGetTablePos(ref int row, ref int col, ref int cols) {
            row = tbl != null ? this.row : 0;
            col = tbl != null ? this.col : 0;
            cols = tbl != null ? tbl.Widths.Length - this.col : 0;
            return tbl != null;
        }

        // Adds a row after the cursor's row and moves to its first cell.
        public void TerInsertTableRow(bool a, bool repaint) {
            if (tbl != null) {
                tbl.AddRow(row + 1, curFont);
                EnterCell(tbl, row + 1, 0);
                dirty = true;
            }
        }

        // Moves to the end of cell (row, col) of the cursor's table; tableId and pos are ignored.
        public bool TerPosTable(int tableId, int row, int col, int pos, bool repaint) {
            if (tbl == null || row < 0 || row >= tbl.Rows.Count || col < 0 || col >= tbl.Widths.Length) {
                return false;
            }
            EnterCell(tbl, row, col);
            return true;
        }

        // Moves to a new empty paragraph right after the cursor's table.
        public void TerPosAfterTable(bool a, bool repaint) {
            if (tbl != null) {
                Para p = new Para(curFont);
                blocks.Insert(blocks.IndexOf(tbl) + 1, p);
                MoveTo(new Loc { P = p });
                dirty = true;
            }
        }

        // Fixes the width of the cursor's column; columns without a fixed width share the rest.
        public void TerSetTableColWidth(int twips, bool repaint) {
            if (tbl != null) {
                tbl.Widths[col] = Math.Max(0, twips);
                dirty = true;
            }
        }

        // Any non-zero width turns on thin borders round every cell of the cursor's table.
        public void TerCellBorder(int select, int top, int right, int bottom, int left, bool repaint) {
            if (tbl != null) {
                tbl.Borders = top > 0 || right > 0 || bottom > 0 || left > 0;
                dirty = true;
            }
        }

        // Stored only.
        public void TerCellVertAlign(int select, int align, bool repaint) {
            if (tbl != null) {
                tbl.VertAlign = align;
            }
        }

        // ---- pictures ----

        // Inserts image (or the picture file when image is null) at the cursor, at its natural
        // size, and returns its id (from 1), or 0 when there is no picture.
        public int TerPastePicture(string fileName, Image image, int a, int b, bool repaint) {
            try {
                image = image ?? (fileName != null ? Image.FromFile(fileName) : null);
            } catch (Exception) {
                image = null;
            }
            if (image == null) {
                return 0;
            }
            Picture pic = new Picture { Image = image };
            pic.Width = (int)(image.Width * 1440 / (image.HorizontalResolution > 0 ? image.HorizontalResolution : 96));
            pic.Height = (int)(image.Height * 1440 / (image.VerticalResolution > 0 ? image.VerticalResolution : 96));
            pictures.Add(pic);
            off = Math.Min(off, cur.Length);
            cur.Insert(off++, new Run("\uFFFC", curFont, null) { Pic = pic });
            dirty = true;
            return pictures.Count;
        }

        // Sets a picture's drawn size in pixels at TerGetBufferGr()'s resolution.
        public bool TerSetPictSize(int id, int width, int height) {
            if (id < 1 || id > pictures.Count) {
                return false;
            }
            pictures[id - 1].Width = (int)(width * 1440 / bufferGr.DpiX);
            pictures[id - 1].Height = (int)(height * 1440 / bufferGr.DpiY);
            dirty = true;
            return true;
        }

        // ---- page set-up, and settings that are only stored ----

        // Margins in twips on the portrait Letter page, 12240 x 15840 twips.
        public void TerSetMargin(int left, int right, int top, int bottom, bool repaint) {
            marginLeft = left;
            marginRight = right;
            marginTop = top;
            marginBottom = bottom;
            dirty = true;
        }

        public void TerGetPagePos(ref int x, ref int y) {
            x = y = 0;
        }

        // The page size in twips; always portrait (true).
        public bool TerGetPageOrientEx(int pageX, ref int widthTw, ref int heightTw) {
            widthTw = PageWidth;
            heightTw = PageHeight;
            return true;
        }

        public void TerGetPrinterHiddenXY(Graphics gr, ref int x, ref int y) {
            x = y = 0;
        }

        public void TerSetFlags2(bool set, int flags) {
            flags2 = set ? flags2 | flags : flags2 & ~flags;
        }

        public void TerCommand(int command) {
            lastCommand = command;
        }
    }
}
