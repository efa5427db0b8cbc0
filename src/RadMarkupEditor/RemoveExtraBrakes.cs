/*
 * A string-based filter that cleans the HTML passed to GetHtmlContent with three regex passes.
 * GetDesignContent is inherited and passes content through unchanged.
 */
using System;
using System.Text.RegularExpressions;

namespace OBLARIA.RadMarkupEditor
{
    internal class RemoveExtraBrakes : FilterHtml
    {

        public RemoveExtraBrakes()
        {
            try
            {
                Name = "RemoveExtraBrakes";
                Description = "This filter strips all extra brakes inside some tags like p, h1, etc.";
                Enabled = true;
                IsDom = false;
            }

            catch (Exception ex)
            {
                App_Code.Messages.ShowErrorForm(ex);
            }
        }

        public override object GetHtmlContent(object content)
        {
            try
            {
                // Content that is not a string fails this cast and is returned unchanged.
                return PerformStripping((string)content);
            }

            catch (Exception ex)
            {
                App_Code.Messages.ShowErrorForm(ex);
                return content;
            }
        }

        private static string PerformStripping(string initContent)
        {
            try
            {
                string content = initContent;
                // Removes a br, and any whitespace after it, right before a closing heading, li or
                // p tag. For example, "<p>Text<br />  </p>" becomes "<p>Text</p>". At most one
                // whitespace character is allowed before the slash.
                content = Regex.Replace(content, @"<BR\s?\/?>\s*</(H1|H2|H3|H4|H5|H6|LI|P)\b", "</$1", RegexOptions.IgnoreCase);
                // Removes a br that comes directly after an opening tag from the same set. The
                // replacement adds a space, so "<p><br>Text" becomes "<p >Text".
                content = Regex.Replace(content, @"<(H1|H2|H3|H4|H5|H6|LI|P)\b([^>]*)?><BR\s?\/?>", "<$1 $2>", RegexOptions.IgnoreCase);

                // Unescapes a lone ampersand only: "&amp;" that spells an entity, as in "&amp;lt;",
                // stays, so text that reads like an entity is not turned into one.
                content = Regex.Replace(content, @"&amp;(?!#?\w+;)", "&");
                return content;
            }

            catch (Exception ex)
            {
                App_Code.Messages.ShowErrorForm(ex);
                // On any failure, including null input, the text is returned as it came in.
                return initContent;
            }
        }
    }
} // end of namespace
