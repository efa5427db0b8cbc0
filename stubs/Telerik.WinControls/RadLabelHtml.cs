// Stand-in for the Telerik RadControls HTML-like text ("<html>" label and button text): a small replacement
// written from the project's calls. Parses the subset the project writes (<html>, <span style="font-family;
// font-size; color">, <strong>/<b>, <em>/<i>, <u>, <br>, <p align>), measures it and draws its runs.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Globalization;
using System.Net;
using System.Text.RegularExpressions;
namespace Telerik.WinControls.UI
{
    internal class HtmlText
    {
        class Run { public string Text; public Font Font; public Color Color; public float Width, Ascent, Height; }
        class Line { public List<Run> Runs = new List<Run>(); public StringAlignment? Align; public float Width, Ascent, Height; }
        class State { public string Tag, Family; public float Size; public FontStyle Style; public Color Color; public State Copy(string tag) { State s = (State)MemberwiseClone(); s.Tag = tag; return s; } }

        static readonly Regex token = new Regex("<[^>]*>|[^<]+");
        static readonly Bitmap measureBitmap = new Bitmap(1, 1);
        static readonly StringFormat format = CreateFormat();
        readonly List<Line> lines = new List<Line>();
        public Size Size { get; private set; }

        static StringFormat CreateFormat()
        {
            StringFormat f = (StringFormat)StringFormat.GenericTypographic.Clone();
            f.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap;
            return f;
        }

        public HtmlText(string text, Font font, Color color)
        {
            text = text ?? "";
            State st = new State { Family = font.FontFamily.Name, Size = font.SizeInPoints, Style = font.Style, Color = color };
            Line line = new Line();
            lines.Add(line);
            if (!text.TrimStart().StartsWith("<html>", StringComparison.OrdinalIgnoreCase))
            {
                string[] parts = text.Replace("\r\n", "\n").Split('\n');
                for (int i = 0; i < parts.Length; i++)
                {
                    if (i > 0) lines.Add(line = new Line());
                    AddRun(line, parts[i], st);
                }
                Measure();
                return;
            }
            List<State> stack = new List<State> { st };
            foreach (Match m in token.Matches(text))
            {
                string t = m.Value;
                if (t[0] != '<')
                {
                    AddRun(line, WebUtility.HtmlDecode(Regex.Replace(t, "[ \t\r\n]+", " ")).Replace('\u00A0', ' '), st);
                    continue;
                }
                Match tm = Regex.Match(t, @"^<\s*(/?)\s*([a-zA-Z0-9]+)(.*?)/?\s*>$", RegexOptions.Singleline);
                if (!tm.Success) continue;
                bool close = tm.Groups[1].Value == "/";
                string name = tm.Groups[2].Value.ToLowerInvariant(), attrs = tm.Groups[3].Value;
                if (name == "br") { lines.Add(line = new Line()); continue; }
                if (name == "p")
                {
                    if (line.Runs.Count > 0 || lines.Count > 1) lines.Add(line = new Line());
                    if (!close) line.Align = ParseAlign(Attribute(attrs, "align"));
                    continue;
                }
                if (close)
                {
                    int i = stack.FindLastIndex(s => s.Tag == name);
                    if (i > 0) stack.RemoveRange(i, stack.Count - i);
                    st = stack[stack.Count - 1];
                    continue;
                }
                State n = st.Copy(name);
                // Only the tags tested here change the style. Any other tag is skipped without
                // pushing a state, so text after it keeps the enclosing style. That includes
                // Telerik's own <color=...>, <size=...> and <strike> tags, which Telerik applies
                // and this stub ignores. Telerik's <font=Name> form is pushed as a font tag but
                // changes nothing here, because only the face, color and style attributes are
                // read.
                if (name == "strong" || name == "b") n.Style |= FontStyle.Bold;
                else if (name == "em" || name == "i") n.Style |= FontStyle.Italic;
                else if (name == "u") n.Style |= FontStyle.Underline;
                else if (name == "span" || name == "font") ApplyStyle(n, Attribute(attrs, "style"), Attribute(attrs, "color"), Attribute(attrs, "face"));
                else continue;
                stack.Add(st = n);
            }
            Measure();
        }

        static string Attribute(string attrs, string name)
        {
            Match m = Regex.Match(attrs, name + "\\s*=\\s*(\"([^\"]*)\"|'([^']*)'|([^\\s>]+))", RegexOptions.IgnoreCase);
            return !m.Success ? null : m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Success ? m.Groups[3].Value : m.Groups[4].Value;
        }

        static StringAlignment? ParseAlign(string a)
        {
            switch ((a ?? "").ToLowerInvariant())
            {
                case "center": return StringAlignment.Center;
                case "right": return StringAlignment.Far;
                case "left": return StringAlignment.Near;
                default: return null;
            }
        }

        static void ApplyStyle(State s, string style, string color, string face)
        {
            if (color != null) s.Color = ParseColor(color, s.Color);
            if (face != null) s.Family = face.Split(',')[0].Trim(' ', '\'', '"');
            foreach (string decl in (style ?? "").Split(';'))
            {
                int c = decl.IndexOf(':');
                if (c < 0) continue;
                string key = decl.Substring(0, c).Trim().ToLowerInvariant(), val = decl.Substring(c + 1).Trim();
                if (key == "font-family") s.Family = val.Split(',')[0].Trim(' ', '\'', '"');
                else if (key == "color") s.Color = ParseColor(val, s.Color);
                else if (key == "font-size")
                {
                    Match m = Regex.Match(val, @"^([0-9]*\.?[0-9]+)\s*(pt|px)?", RegexOptions.IgnoreCase);
                    float size;
                    if (m.Success && float.TryParse(m.Groups[1].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out size) && size > 0)
                        s.Size = m.Groups[2].Value.ToLowerInvariant() == "px" ? size * 72f / 96f : size;
                }
                else if (key == "font-weight") s.Style = val.ToLowerInvariant() == "bold" ? s.Style | FontStyle.Bold : s.Style & ~FontStyle.Bold;
                else if (key == "font-style") s.Style = val.ToLowerInvariant() == "italic" ? s.Style | FontStyle.Italic : s.Style & ~FontStyle.Italic;
                else if (key == "text-decoration" && val.ToLowerInvariant().Contains("underline")) s.Style |= FontStyle.Underline;
            }
        }

        static Color ParseColor(string v, Color fallback)
        {
            try { return ColorTranslator.FromHtml(v.Trim()); } catch { return fallback; }
        }

        static void AddRun(Line line, string text, State st)
        {
            if (text.Length == 0) return;
            Font f;
            try { f = new Font(st.Family, st.Size, st.Style, GraphicsUnit.Point); }
            catch { f = new Font(FontFamily.GenericSansSerif, st.Size, st.Style, GraphicsUnit.Point); }
            line.Runs.Add(new Run { Text = text, Font = f, Color = st.Color });
        }

        void Measure()
        {
            float w = 0, h = 0;
            bool any = false;
            lock (measureBitmap)
            {
                using (Graphics g = Graphics.FromImage(measureBitmap))
                {
                    Font last = null;
                    foreach (Line l in lines)
                    {
                        foreach (Run r in l.Runs)
                        {
                            r.Width = g.MeasureString(r.Text, r.Font, PointF.Empty, format).Width;
                            FontFamily ff = r.Font.FontFamily;
                            float px = r.Font.SizeInPoints * g.DpiY / 72f;
                            r.Ascent = px * ff.GetCellAscent(r.Font.Style) / ff.GetEmHeight(r.Font.Style);
                            r.Height = r.Font.GetHeight(g);
                            l.Width += r.Width;
                            l.Ascent = Math.Max(l.Ascent, r.Ascent);
                            l.Height = Math.Max(l.Height, r.Height);
                            last = r.Font;
                            any |= r.Text.Trim().Length > 0;
                        }
                        if (l.Runs.Count == 0 && last != null) l.Height = last.GetHeight(g);
                        w = Math.Max(w, l.Width);
                        h += l.Height;
                    }
                }
            }
            // empty text, or only blank lines before any run, measures as nothing
            Size = any ? new Size((int)Math.Ceiling(w), (int)Math.Ceiling(h)) : Size.Empty;
        }

        public void Draw(Graphics g, Rectangle r, ContentAlignment align, TextRenderingHint hint, bool enabled)
        {
            if (Size.IsEmpty) return;
            TextRenderingHint oldHint = g.TextRenderingHint;
            g.TextRenderingHint = hint;
            float y = r.Y;
            if (((int)align & 0x070) != 0) y += (r.Height - Size.Height) / 2f;
            else if (((int)align & 0x700) != 0) y += r.Height - Size.Height;
            StringAlignment def = ((int)align & 0x222) != 0 ? StringAlignment.Center : ((int)align & 0x444) != 0 ? StringAlignment.Far : StringAlignment.Near;
            foreach (Line l in lines)
            {
                StringAlignment a = l.Align ?? def;
                float x = a == StringAlignment.Center ? r.X + (r.Width - l.Width) / 2f : a == StringAlignment.Far ? r.Right - l.Width : r.X;
                foreach (Run run in l.Runs)
                {
                    using (SolidBrush b = new SolidBrush(enabled ? run.Color : SystemColors.GrayText))
                        g.DrawString(run.Text, run.Font, b, x, y + l.Ascent - run.Ascent, format);
                    x += run.Width;
                }
                y += l.Height;
            }
            g.TextRenderingHint = oldHint;
        }
    }
}
