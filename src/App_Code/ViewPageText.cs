using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using Microsoft.Win32;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Security;
using System.Web.SessionState;
using OBLARIA.Components;

namespace OBLARIA.App_Code
{    
    /// <summary>
    /// A page text object whose content and font live in the html string; the font named in its
    /// span style is checked against installed families.
    /// </summary>
    public class ViewPageText : ViewPageObject
    {
        public string html;
        public Size sizeDevice;
        public double zoom;
        public bool bFontMissing;
        public bool bAutoSize;
        
        public string defaultHtml
        {
	        get {
		        return "<html><span style=\"font-family: arial; color: #000000\">Add Text Here</span></html>";
	        }
        }
        
        public ViewPageText(ViewControl cView1, bool bNewShadow)
        {
            try
            {
                cView = cView1;
                if (bNewShadow)
                {
                    eShadow = new ViewPageShadow(cView1, this);
                }
            }
            catch (Exception err)
            {
                Messages.ShowErrorForm(err);
            }
        }

        /// <summary>
        /// Returns FALSE if we don't support the specified font, and we will need to alter the font for this text view
        /// </summary>
        public bool IsFontInstalled()
        {
            string spanStyle;
            string fontName;
            bool bFontSupported;

            spanStyle = ParseHtml.GetSpanStyle(html);
            fontName = ParseHtml.GetFontFamily(spanStyle);
            // A span with no font-family counts as installed, so SetMissingFont never rewrites
            // such text.
            if (fontName == "")
            {
                // No font family specified
                return true;
            }

            bFontSupported = false;
            foreach (FontFamily fontFamily in FontFamily.Families)
            {
                // Case-insensitive, so "arial" in the style matches the installed "Arial".
                if (fontName.ToLower() == fontFamily.Name.ToLower())
                {
                    // A family that matches by name but offers none of these styles does not
                    // count, and the loop goes on to later families.
                    if (fontFamily.IsStyleAvailable(FontStyle.Regular) || 
                        fontFamily.IsStyleAvailable(FontStyle.Bold) ||
                        fontFamily.IsStyleAvailable(FontStyle.Italic) ||
                        fontFamily.IsStyleAvailable(FontStyle.Strikeout) ||
                        fontFamily.IsStyleAvailable(FontStyle.Underline))
                    {
                        // This font would be supported
                        bFontSupported = true;
                        break;
                    }
                }
            }
            return bFontSupported;
        }

        /// <summary>
        /// Check if we correctly support text's font.
        /// If we don't, replace it and return TRUE.
        /// </summary>
        public bool SetMissingFont()
        {
            try
            {
                // Once flagged, the check is skipped until ReplaceMissingFont clears the flag.
                if (!bFontMissing)
                {
                    if (!IsFontInstalled())
                    {
                        if (StreamMain != null)
                        {
                            // We are opening some saved file, break flow
                            // and do no change on missing font
                            bFontMissing = true;
                        }
                        else
                        {
                            // Set the font to one that exists
                            ReplaceMissingFont();
                        }

                        // A redraw is requested in both branches, whether the font was only
                        // flagged or replaced.
                        bRedrawMainImage = true;
                        return true;
                    }
                }
                // False also covers a font that is installed or already flagged; the catch below
                // returns false too.
                return false;
            }
            catch (Exception err)
            {
                Messages.ShowErrorForm(err);
                return false;
            }
        }

        /// <summary>
        /// Set a new font to replace the missing font, return the new font name.
        /// </summary>
        public string ReplaceMissingFont()
        {
            FontFamily fontNew;
            string spanStyle, fontName;

            try
            {
                // Cleared first, so a later SetMissingFont checks the replaced font again.
                bFontMissing = false;

                fontNew = null;
                foreach (FontFamily fontFamily in FontFamily.Families)
                {
                    if ("arial" == fontFamily.Name.ToLower())
                    {
                        fontNew = fontFamily;
                        break;
                    }
                }

                // If we don't have Arial, use Generic Sans Serif
                if (fontNew == null)
                {
                    fontNew = FontFamily.GenericSansSerif;
                }

                // Replace the font family in the span style
                spanStyle = ParseHtml.GetSpanStyle(html);
                ParseHtml.ReplaceFontFamily(ref spanStyle, fontNew.Name);
                // Only the span style is rewritten; the rest of html is kept.
                ParseHtml.ReplaceSpanStyle(ref html, spanStyle);

                fontName = fontNew.Name;
            }
            catch (Exception err)
            {
                Messages.ShowErrorForm(err);
                // Returns the generic name even though html may not have been changed.
                fontName = FontFamily.GenericSansSerif.Name;
            }
            return fontName;
        }
    }
}
