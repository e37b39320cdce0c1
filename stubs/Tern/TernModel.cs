// Stand-in for the TE RTF edit control (SubSystems.TE.Tern), written from the program's calls,
// not the vendor's code. The document model: a list of blocks, each a paragraph or a table whose
// cells hold paragraphs.
using System.Collections.Generic;
using System.Drawing;
using System.Text;

namespace SubSystems.TE {
    // A font from TerCreateFont or the RTF reader. Style bits: 1 italic, 2 bold, 4 underline.
    internal class TernFont {
        public string Face;
        public float Points;
        public int Style;
        public Color Fore, Back;
        public Font Gdi;            // measuring font, made on first use with:
        public int Ascent, Height;  // twips from the drawing y to the baseline; line height

        public TernFont(string face, float points, int style, Color fore, Color back) {
            Face = face;
            Points = points;
            Style = style;
            Fore = fore;
            Back = back;
        }

        public FontStyle GdiStyle() {
            return (FontStyle)(((Style & 1) << 1) | ((Style & 2) >> 1) | (Style & 4));
        }

        public bool Same(TernFont f) {
            return f.Face == Face && f.Points == Points && f.Style == Style &&
                f.Fore.ToArgb() == Fore.ToArgb() && f.Back.ToArgb() == Back.ToArgb();
        }
    }

    internal class Picture {
        public Image Image;
        public int Width, Height;   // drawn size in twips
    }

    // Text in one font. A picture run holds one object character; a field result run carries the
    // field's name and may be empty, which keeps the field's place.
    internal class Run {
        public string Text;
        public int Font;
        public string Field;
        public Picture Pic;

        public Run(string text, int font, string field) {
            Text = text;
            Font = font;
            Field = field;
        }
    }

    internal class TabStop {
        public int Pos, Type;   // Pos in twips from the paragraph's left edge; Type 1 = right
    }

    internal abstract class Block {
    }

    internal class Para : Block {
        public List<Run> Runs = new List<Run>();
        public List<TabStop> Tabs = new List<TabStop>();
        public int Align;       // 0 left, 1 centre, 2 right
        public int EndFont;     // font of the paragraph mark; sizes an empty paragraph

        public Para(int endFont) {
            EndFont = endFont;
        }

        public string Text {
            get {
                StringBuilder sb = new StringBuilder();
                foreach (Run r in Runs) {
                    sb.Append(r.Text);
                }
                return sb.ToString();
            }
        }

        public int Length {
            get { return Text.Length; }
        }

        // The run holding the character at off, else the last non-empty run before it.
        public Run RunAt(int off) {
            int pos = 0;
            Run last = null;
            foreach (Run r in Runs) {
                if (off < pos + r.Text.Length) {
                    return r;
                }
                pos += r.Text.Length;
                last = r.Text.Length > 0 ? r : last;
            }
            return last;
        }

        // Splits the run straddling off; returns the index of the first run starting at off.
        // Empty runs at off (field marks) stay before it, so text inserted there follows them.
        int SplitAt(int off) {
            int pos = 0;
            for (int i = 0; i < Runs.Count; i++) {
                Run r = Runs[i];
                if (off < pos || (off == pos && r.Text.Length > 0)) {
                    return i;
                }
                if (off < pos + r.Text.Length) {
                    Runs.Insert(i + 1, new Run(r.Text.Substring(off - pos), r.Font, r.Field));
                    r.Text = r.Text.Substring(0, off - pos);
                    return i + 1;
                }
                pos += r.Text.Length;
            }
            return Runs.Count;
        }

        public void Insert(int off, Run run) {
            int i = SplitAt(off);
            Run prev = i > 0 ? Runs[i - 1] : null;
            if (prev != null && prev.Pic == null && run.Pic == null && prev.Font == run.Font && prev.Field == run.Field) {
                prev.Text += run.Text;
            } else {
                Runs.Insert(i, run);
            }
        }

        public void Delete(int off, int count) {
            int first = SplitAt(off);
            Runs.RemoveRange(first, SplitAt(off + count) - first);
        }

        // Cuts the text from off on into a new paragraph with the same format.
        public Para Split(int off) {
            Para tail = new Para(EndFont);
            tail.Align = Align;
            foreach (TabStop t in Tabs) {
                tail.Tabs.Add(new TabStop { Pos = t.Pos, Type = t.Type });
            }
            int i = SplitAt(off);
            tail.Runs.AddRange(Runs.GetRange(i, Runs.Count - i));
            Runs.RemoveRange(i, Runs.Count - i);
            return tail;
        }
    }

    internal class Cell {
        public List<Para> Paras = new List<Para>();
    }

    internal class Table : Block {
        public List<Cell[]> Rows = new List<Cell[]>();
        public int[] Widths;    // twips; 0 = shares what the fixed columns leave
        public bool Borders;
        public int VertAlign;   // stored only

        public Table(int rows, int cols, int font) {
            Widths = new int[cols];
            for (int r = 0; r < rows; r++) {
                AddRow(r, font);
            }
        }

        public void AddRow(int at, int font) {
            Cell[] row = new Cell[Widths.Length];
            for (int c = 0; c < row.Length; c++) {
                row[c] = new Cell();
                row[c].Paras.Add(new Para(font));
            }
            Rows.Insert(at, row);
        }
    }

    // A paragraph, an offset in it, and the table cell holding it (T null at the top level).
    internal struct Loc {
        public Para P;
        public int Off;
        public Table T;
        public int Row, Col;
    }
}
