using System;
using System.Globalization;

namespace OBLARIA.App_Code
{
    /// <summary>
    /// Reads and rewrites the style of a text object's outer span:
    /// &lt;span style="font-family: F; font-size: Npt; color: #rrggbb"&gt;. Style declarations are
    /// kept in their order and written back as "name: value" joined by "; ".
    /// </summary>
    public class ParseHtml
    {
        /// <summary>
        /// The style attribute of the first span, or "" when there is none.
        /// </summary>
        public static string GetSpanStyle(string html)
        {
            int start, end;
            return FindSpanStyle(html, out start, out end) ? html.Substring(start, end - start) : "";
        }

        /// <summary>
        /// Puts newStyle on the first span and returns the style it had ("" if none). Html without
        /// a span gets one around its content, inside &lt;html&gt; when present.
        /// </summary>
        public static string ReplaceSpanStyle(ref string html, string newStyle)
        {
            if (html == null) html = "";
            int start, end;
            if (FindSpanStyle(html, out start, out end))
            {
                string oldStyle = html.Substring(start, end - start);
                html = html.Substring(0, start) + newStyle + html.Substring(end);
                return oldStyle;
            }
            int span = html.IndexOf("<span", StringComparison.OrdinalIgnoreCase);
            if (span >= 0)
            {
                html = html.Insert(span + 5, " style=\"" + newStyle + "\"");
                return "";
            }
            int open = html.StartsWith("<html>", StringComparison.OrdinalIgnoreCase) ? 6 : 0;
            int close = html.EndsWith("</html>", StringComparison.OrdinalIgnoreCase) ? html.Length - 7 : html.Length;
            if (close < open) close = open;
            html = html.Substring(0, open) + "<span style=\"" + newStyle + "\">" + html.Substring(open, close - open) + "</span>" + html.Substring(close);
            return "";
        }

        public static string GetFontFamily(string style)
        {
            return GetValue(style, "font-family").Trim('\'', '"');
        }

        /// <summary>
        /// For example "12pt", or "" when the style sets no size.
        /// </summary>
        public static string GetFontSizeString(string style)
        {
            return GetValue(style, "font-size");
        }

        /// <summary>
        /// The size in points rounded to the given decimals, or 0 when the style sets no size
        /// (the text then sizes itself to its box).
        /// </summary>
        public static float GetFontSizeFloat(string style, int decimals)
        {
            string size = GetFontSizeString(style).Replace("pt", "").Trim();
            double value;
            if (!double.TryParse(size, NumberStyles.Float, CultureInfo.InvariantCulture, out value)) return 0;
            return (float)Math.Round(value, decimals);
        }

        public static string GetFontColor(string style)
        {
            return GetValue(style, "color");
        }

        public static void ReplaceFontFamily(ref string style, string family)
        {
            SetValue(ref style, "font-family", family);
        }

        public static void ReplaceFontSize(ref string style, string size)
        {
            SetValue(ref style, "font-size", size);
        }

        /// <summary>
        /// Removes the size from the outer span of the html, so the text sizes itself to its box.
        /// </summary>
        public static void RemoveFontSize(ref string html)
        {
            string style = GetSpanStyle(html);
            SetValue(ref style, "font-size", null);
            ReplaceSpanStyle(ref html, style);
        }

        private static bool FindSpanStyle(string html, out int start, out int end)
        {
            start = end = -1;
            if (string.IsNullOrEmpty(html)) return false;
            int span = html.IndexOf("<span", StringComparison.OrdinalIgnoreCase);
            if (span < 0) return false;
            int tagEnd = html.IndexOf('>', span);
            int attr = html.IndexOf("style=\"", span, StringComparison.OrdinalIgnoreCase);
            if (attr < 0 || (tagEnd >= 0 && attr > tagEnd)) return false;
            start = attr + 7;
            end = html.IndexOf('"', start);
            return end >= 0;
        }

        private static string GetValue(string style, string name)
        {
            foreach (string declaration in (style ?? "").Split(';'))
            {
                int colon = declaration.IndexOf(':');
                if (colon > 0 && declaration.Substring(0, colon).Trim().Equals(name, StringComparison.OrdinalIgnoreCase))
                    return declaration.Substring(colon + 1).Trim();
            }
            return "";
        }

        /// <summary>
        /// Replaces the declaration in place, appends it when missing, or removes it when value is
        /// null.
        /// </summary>
        private static void SetValue(ref string style, string name, string value)
        {
            string result = "";
            bool bFound = false;
            foreach (string declaration in (style ?? "").Split(';'))
            {
                string text = declaration.Trim();
                if (text.Length == 0) continue;
                int colon = text.IndexOf(':');
                if (colon > 0 && text.Substring(0, colon).Trim().Equals(name, StringComparison.OrdinalIgnoreCase))
                {
                    bFound = true;
                    if (value == null) continue;
                    text = name + ": " + value;
                }
                result += (result.Length > 0 ? "; " : "") + text;
            }
            if (!bFound && value != null)
                result += (result.Length > 0 ? "; " : "") + name + ": " + value;
            style = result;
        }
    }
}
