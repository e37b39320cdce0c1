// Stand-in for the TE RTF edit control (SubSystems.TE.Tern), written from the program's calls,
// not the vendor's code. Reads RTF into the document at the cursor, and writes the document out
// as simple RTF.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;

namespace SubSystems.TE {
    // A recursive group/control-word scanner. It keeps text, paragraphs, bold, italic, underline,
    // font size, font face (\fonttbl), colour (\colortbl, \cf), alignment, \tab, \line, \'hh and
    // \uN, and field results, named by their \fldinst text. Other destinations are skipped.
    internal class RtfReader {
        enum Mode { Text, Skip, FontTable, ColorTable, FieldInst }

        // Formatting and destination, copied into each nested group.
        class State {
            public Mode Mode;
            public bool Star, Bold, Italic, Under, InResult;
            public int FontNum = -1, HalfPoints = 24, Color, Align = -1, Uc = 1;
            public StringBuilder FieldInst;     // shared by the groups of one \field

            public State Copy() {
                State s = (State)MemberwiseClone();
                s.Star = false;
                return s;
            }
        }

        static readonly HashSet<string> skipped = new HashSet<string> {
            "stylesheet", "info", "pict", "object", "header", "footer", "headerl", "headerr", "headerf",
            "footerl", "footerr", "footerf", "footnote", "listtable", "listoverridetable", "themedata"
        };
        readonly Tern doc;
        readonly string src;
        int p;
        Encoding ansi;
        Dictionary<int, string> faces = new Dictionary<int, string>();
        List<Color> colors = new List<Color>();
        int deff, fontNum, red, green, blue, skipChars;
        StringBuilder name = new StringBuilder();
        StringBuilder text = new StringBuilder();   // text not yet written, in textState's format
        State textState;

        public RtfReader(Tern doc, string rtf) {
            this.doc = doc;
            src = rtf ?? "";
            try {
                ansi = Encoding.GetEncoding(1252);
            } catch (Exception) {
                ansi = Encoding.GetEncoding(28591);
            }
        }

        public void Read() {
            if (!src.TrimStart().StartsWith("{\\rtf")) {
                doc.Write(src, doc.curFont, null);
                return;
            }
            Group(new State());
            Flush();
        }

        // Reads up to and including the brace closing this group.
        void Group(State s) {
            while (p < src.Length) {
                char c = src[p++];
                if (c == '{' || c == '}' || c == '\\') {
                    Flush();
                }
                if (c == '{') {
                    Group(s.Copy());
                } else if (c == '}') {
                    return;
                } else if (c == '\\') {
                    Control(s);
                } else if (c != '\r' && c != '\n') {
                    Char(s, c);
                }
            }
        }

        void Control(State s) {
            if (p >= src.Length) {
                return;
            }
            char c = src[p];
            if (!char.IsLetter(c)) {
                p++;
                if (c == '\\' || c == '{' || c == '}') {
                    Char(s, c);
                } else if (c == '~') {
                    Char(s, '\u00A0');
                } else if (c == '_') {
                    Char(s, '-');
                } else if (c == '*') {
                    s.Star = true;
                } else if (c == '\r' || c == '\n') {
                    Word(s, "par", false, 0);
                } else if (c == '\'' && p + 2 <= src.Length) {
                    int b;
                    if (int.TryParse(src.Substring(p, 2), NumberStyles.HexNumber, null, out b)) {
                        Char(s, ansi.GetString(new byte[] { (byte)b })[0]);
                    }
                    p += 2;
                }
                return;
            }
            int start = p;
            while (p < src.Length && char.IsLetter(src[p])) {
                p++;
            }
            string word = src.Substring(start, p - start);
            int numStart = p;
            if (p < src.Length && src[p] == '-') {
                p++;
            }
            while (p < src.Length && char.IsDigit(src[p])) {
                p++;
            }
            int param = 0;
            bool has = p > numStart && int.TryParse(src.Substring(numStart, p - numStart), out param);
            if (p < src.Length && src[p] == ' ') {
                p++;
            }
            Word(s, word, has, param);
        }

        void Word(State s, string w, bool has, int n) {
            if (s.Star && w != "fldinst") {
                s.Mode = Mode.Skip;     // an unknown \* destination
            }
            s.Star = false;
            if (s.Mode == Mode.Skip || skipped.Contains(w)) {
                s.Mode = Mode.Skip;
                return;
            }
            if (w == "fonttbl") {
                s.Mode = Mode.FontTable;
            } else if (w == "colortbl") {
                s.Mode = Mode.ColorTable;
                colors.Clear();
            } else if (w == "field") {
                s.FieldInst = new StringBuilder();
                s.InResult = false;
            } else if (w == "fldinst") {
                s.Mode = s.FieldInst != null ? Mode.FieldInst : Mode.Skip;
            } else if (w == "fldrslt") {
                s.Mode = Mode.Text;
                s.InResult = s.FieldInst != null;
                if (s.InResult) {
                    doc.WriteFieldMark(FontOf(s), s.FieldInst.ToString());
                }
            } else if (s.Mode == Mode.FontTable && w == "f") {
                fontNum = n;
                name.Length = 0;
            } else if (s.Mode == Mode.ColorTable) {
                red = w == "red" ? n : red;
                green = w == "green" ? n : green;
                blue = w == "blue" ? n : blue;
            } else if (s.Mode == Mode.Text) {
                TextWord(s, w, has, n);
            }
        }

        void TextWord(State s, string w, bool has, int n) {
            bool on = !has || n != 0;
            switch (w) {
                case "deff": deff = n; break;
                case "b": s.Bold = on; break;
                case "i": s.Italic = on; break;
                case "ul": s.Under = on; break;
                case "ulnone": s.Under = false; break;
                case "plain": s.Bold = s.Italic = s.Under = false; s.HalfPoints = 24; s.Color = 0; s.FontNum = -1; break;
                case "fs": s.HalfPoints = has && n > 0 ? n : 24; break;
                case "f": s.FontNum = n; break;
                case "cf": s.Color = n; break;
                case "pard": case "ql": case "qj": s.Align = 0; break;
                case "qc": s.Align = 1; break;
                case "qr": s.Align = 2; break;
                case "tab": case "cell": Char(s, '\t'); break;
                case "line": Char(s, '\v'); break;
                case "emdash": Char(s, '\u2014'); break;
                case "endash": Char(s, '\u2013'); break;
                case "bullet": Char(s, '\u2022'); break;
                case "uc": s.Uc = n; break;
                case "u":
                    AddText(s, (char)(n < 0 ? n + 65536 : n));
                    skipChars = s.Uc;   // the fallback characters that follow
                    break;
                case "par": case "row": case "sect": case "page":
                    if (s.Align >= 0) {
                        doc.cur.Align = s.Align;
                    }
                    doc.Write("\n", FontOf(s), null);
                    break;
            }
        }

        void Char(State s, char c) {
            if (skipChars > 0) {
                skipChars--;
            } else {
                AddText(s, c);
            }
        }

        void AddText(State s, char c) {
            if (s.Mode == Mode.Text) {
                textState = s;
                text.Append(c);
            } else if (s.Mode == Mode.FieldInst) {
                s.FieldInst.Append(c);
            } else if (s.Mode == Mode.FontTable && c == ';') {
                faces[fontNum] = name.ToString().Trim();
                name.Length = 0;
            } else if (s.Mode == Mode.FontTable) {
                name.Append(c);
            } else if (s.Mode == Mode.ColorTable && c == ';') {
                colors.Add(Color.FromArgb(red, green, blue));
                red = green = blue = 0;
            }
        }

        // Writes the text gathered since the last brace or control word.
        void Flush() {
            if (text.Length > 0) {
                if (textState.Align >= 0) {
                    doc.cur.Align = textState.Align;
                }
                doc.Write(text.ToString(), FontOf(textState), textState.InResult ? textState.FieldInst.ToString() : null);
                text.Length = 0;
            }
        }

        int FontOf(State s) {
            string face;
            if (!faces.TryGetValue(s.FontNum, out face) && !faces.TryGetValue(deff, out face)) {
                face = "Times New Roman";
            }
            Color color = s.Color > 0 && s.Color < colors.Count ? colors[s.Color] : Color.Black;
            int style = (s.Italic ? 1 : 0) | (s.Bold ? 2 : 0) | (s.Under ? 4 : 0);
            return doc.FindFont(new TernFont(face, s.HalfPoints / 2f, style, color, Color.White));
        }
    }

    public partial class Tern {
        // Writes the document as simple RTF: text, paragraphs, alignment, font face and size,
        // bold, italic and underline. A table row becomes a paragraph with its cells separated by
        // tabs; pictures are left out. Returns false when the file cannot be written.
        public bool SaveTerFile(string path) {
            List<string> faces = new List<string>();
            StringBuilder sb = new StringBuilder("{\\rtf1\\ansi\\deff0{\\fonttbl");
            foreach (TernFont f in fonts) {
                if (!faces.Contains(f.Face)) {
                    sb.Append("{\\f").Append(faces.Count).Append("\\fnil ").Append(Escape(f.Face)).Append(";}");
                    faces.Add(f.Face);
                }
            }
            sb.Append("}\n");
            foreach (Block b in blocks) {
                Table t = b as Table;
                if (t == null) {
                    Para p = (Para)b;
                    sb.Append(p.Align == 1 ? "\\pard\\qc " : p.Align == 2 ? "\\pard\\qr " : "\\pard ");
                    SaveRuns(sb, p, faces);
                    sb.Append("\\par\n");
                    continue;
                }
                foreach (Cell[] cells in t.Rows) {
                    sb.Append("\\pard ");
                    for (int c = 0; c < cells.Length; c++) {
                        for (int k = 0; k < cells[c].Paras.Count; k++) {
                            sb.Append(k > 0 ? "\\line " : c > 0 && k == 0 ? "\\tab " : "");
                            SaveRuns(sb, cells[c].Paras[k], faces);
                        }
                    }
                    sb.Append("\\par\n");
                }
            }
            sb.Append("}\n");
            try {
                File.WriteAllText(path, sb.ToString(), Encoding.ASCII);
                return true;
            } catch (Exception) {
                return false;
            }
        }

        void SaveRuns(StringBuilder sb, Para p, List<string> faces) {
            foreach (Run r in p.Runs) {
                if (r.Pic == null && r.Text.Length > 0) {
                    TernFont f = fonts[r.Font];
                    sb.Append("{\\f").Append(faces.IndexOf(f.Face)).Append("\\fs").Append((int)(f.Points * 2));
                    sb.Append((f.Style & 2) != 0 ? "\\b" : "").Append((f.Style & 1) != 0 ? "\\i" : "").Append((f.Style & 4) != 0 ? "\\ul" : "");
                    sb.Append(' ').Append(Escape(r.Text)).Append('}');
                }
            }
        }

        static string Escape(string s) {
            StringBuilder sb = new StringBuilder();
            foreach (char c in s) {
                if (c == '\\' || c == '{' || c == '}') {
                    sb.Append('\\').Append(c);
                } else if (c == '\t' || c == '\v') {
                    sb.Append(c == '\t' ? "\\tab " : "\\line ");
                } else if (c > 127) {
                    sb.Append("\\u").Append((int)(short)c).Append('?');
                } else {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }
    }
}
