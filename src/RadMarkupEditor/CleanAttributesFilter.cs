namespace OBLARIA.RadMarkupEditor {
    using System;
    using System.Windows.Forms;
    using System.Web.Services;
    using App_Code;
    using mshtml;

    /// <summary>
    /// Filter that fixes deprecated attributes to make the content XHTML compliant.
    /// </summary>
    class CleanAttributesFilter : FilterHtml {

        /// <summary>
        /// Constructor. Sets the properties of this filter.
        /// </summary>
        public CleanAttributesFilter() {
            // Keep this the first statement, because everything after it is wrapped in try. Any
            // failure shows the error form and returns the element passed in.
            this.IsDom = true;
            this.Enabled = true;
            this.Name = "CleanAttributesFilter";
            this.Description = "This filter fixes deprecated attributes to make the content " +
                " XHTML compliant.";
        }

        /// <summary>
        /// This method gets executed when RadMarkupEditor is set to HTML view.
        /// That is, when this control has the focus and calls mshtml.IHTMLDocument.designMode
        /// to become content editable.
        /// </summary>
        /// <param name="contentElement">The top-level element in the content.</param>
        /// <returns>Modified (or not) content element.</returns>
        public override object GetHtmlContent(object contentElement) {
            object obj;
            try {
                // If contentElement does not implement IHTMLElement2, this is null and the first
                // call below throws, so the input comes back unchanged. Otherwise it is the same
                // object, so edits made before a failure stay in place.
                mshtml.IHTMLElement2 htmlContentElement = contentElement as mshtml.IHTMLElement2;
                mshtml.IHTMLElementCollection collection = null;

                #region div

                // align -> textAlign
                collection = htmlContentElement.getElementsByTagName("div");
                // Attributes are removed while iterating, but the collection is chosen by tag
                // name, so removing them does not change which elements it holds.
                foreach (IHTMLElement div in collection) {
                    this.convertAttribute(div, "align", "textAlign");
                }

                #endregion div

                #region table

                // bgColor -> backgroundColor 
                // background -> backgroundImage
                collection = htmlContentElement.getElementsByTagName("table");
                foreach (IHTMLElement table in collection) {
                    this.convertAttribute(table, "bgColor", "backgroundColor");
                    this.convertAttribute(table, "background", "backgroundImage");
                }

                #endregion table

                #region td

                // bgColor -> backgroundColor 
                // background -> backgroundImage
                collection = htmlContentElement.getElementsByTagName("td");
                foreach (IHTMLElement td in collection) {
                    this.convertAttribute(td, "bgColor", "backgroundColor");
                    this.convertAttribute(td, "background", "backgroundImage");
                    // Same name on both sides: the value moves from the attribute into the inline
                    // style.
                    this.convertAttribute(td, "borderColor", "borderColor");
                    this.convertAttribute(td, "width", "width");
                    this.convertAttribute(td, "height", "height");
                    this.convertAttribute(td, "noWrap", "whiteSpace"); // default value 'nowrap' is not supported
                }

                #endregion td

                #region ul

                // type -> listStyleType
                collection = htmlContentElement.getElementsByTagName("ul");
                foreach (IHTMLElement ul in collection) {
                    this.convertTypeAttribute(ul);
                }

                #endregion ul

                #region ol

                // type -> listStyleType
                collection = htmlContentElement.getElementsByTagName("ol");
                foreach (IHTMLElement ol in collection) {
                    this.convertTypeAttribute(ol);
                }

                #endregion ol

                // Elements were changed in place, so this is the same object that came in.
                obj = htmlContentElement;
            } catch (Exception ex) {
                Messages.ShowErrorForm(ex);
                obj = contentElement;
            }
            return obj;
        }

        /// <summary>
        /// This method gets executed when RadMarkupEditor is set to design view.
        /// That is, when this control loses the focus and switches back to rich-text view.
        /// This method is mainly for converting into RTF.
        /// </summary>
        /// <param name="contentElement">The top-level element in the content.</param>
        /// <returns>Modified (or not) content element.</returns>
        public override object GetDesignContent(object contentElement) {
            object obj;
            try {
                mshtml.IHTMLElement2 htmlContentElement = contentElement as mshtml.IHTMLElement2;
                mshtml.IHTMLElementCollection collection = null;

                #region p

                // align -> textAlign
                collection = htmlContentElement.getElementsByTagName("p");
                foreach (IHTMLElement p in collection) {
                    // This is the reverse of convertAttribute: inline text-align goes back to an
                    // align attribute for the design view.
                    this.convertCSSProperty(p, "align", "textAlign");
                }

                #endregion p

                #region div

                // align -> textAlign
                collection = htmlContentElement.getElementsByTagName("div");
                foreach (IHTMLElement div in collection) {
                    this.convertCSSProperty(div, "align", "textAlign");
                }

                #endregion div

                obj = htmlContentElement;
            } catch (Exception ex) {
                Messages.ShowErrorForm(ex);
                obj = contentElement;
            }
            return obj;
        }

        /// <summary>
        /// Convert an HTML tag's HTML attribute to a CSS property
        /// E.g. convert '&lt;div align="left">...&lt;/div>'
        /// into '&lt;div style="text-align:left">...&lt;/div>'
        /// </summary>
        /// <param name="obj">IHTMLElement object whose properties to modify</param>
        /// <param name="objAttribute">HTML attribute to convert from</param>
        /// <param name="cssProperty">CSS property to convert to</param>
        private void convertAttribute(mshtml.IHTMLElement obj, string objAttribute, object cssProperty) {
            try {
                // Flag 0 reads the attribute without case sensitivity.
                object attributeValue = obj.getAttribute(objAttribute, 0);
                object cssValue = attributeValue;
                if (objAttribute == "background") {
                    // Flag 2 returns the URL as written in the markup rather than resolved. For
                    // example, background="img/bg.gif" becomes "url(img/bg.gif)".
                    attributeValue = obj.getAttribute(objAttribute, 2);
                    cssValue = "url(" + attributeValue + ")";
                } else if (objAttribute == "width" || objAttribute == "height" || objAttribute == "vspace" || objAttribute == "hspace") {
                    // Percentages such as "50%" skip this block and are copied to the style
                    // unchanged.
                    if (!(cssValue is string && ((string)cssValue).Contains("%"))) {
                        string newValue = Convert.ToString(cssValue, Program.cultureUS);
                        newValue = newValue.Trim();
                        int percentIndex = newValue.IndexOf("%");
                        if (percentIndex >= 0) {
                            newValue = newValue.Substring(0, percentIndex + 1);
                        }
                        int n = 0;
                        if (Int32.TryParse(newValue, System.Globalization.NumberStyles.Integer, Program.cultureUS, out n)) {
                            cssValue = n + "px";
                        }
                    }
                }
                // A null value means the attribute is absent, and the element is left untouched.
                // Otherwise the attribute is removed even when an existing style value was kept,
                // so an attribute value that disagrees with the style is dropped.
                if (attributeValue != null) { // has value
                    // Each listed property is filled only where it has no inline value yet.
                    if (cssProperty is string[]) { // allow to set different properties with the same value
                        string[] properties = (string[])cssProperty;
                        for (int i = 0, l = properties.Length; i < l; i++) {
                            object cssExistedValue = obj.style.getAttribute(properties[i], 0); // don't override existed settings
                            if (cssExistedValue == null) {
                                obj.style.setAttribute(properties[i], cssValue, 0);
                            }
                        }
                    } else { // original convert: only one property can get this value
                        string property = (string)cssProperty;
                        object cssExistedValue = obj.style.getAttribute(property, 0); // don't override existed settings
                        if (cssExistedValue == null) {
                            obj.style.setAttribute(property, cssValue, 0);
                        }
                    }
                    // HTML attribute must be removed to avoid conflict with CSS properties
                    obj.removeAttribute(objAttribute, 0);
                }
            } catch (Exception ex) {
                // Errors are reported per element and swallowed, so the caller's loop moves on to
                // the next element.
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Convert an HTML attribute to a CSS property
        /// E.g. convert '&lt;p align="left">...&lt;/p>'
        /// into '&lt;p style="text-align:left">...&lt;/p>'
        /// </summary>
        /// <param name="obj">HTML tag's IHTMLElement object</param>
        /// <param name="objAttribute">HTML attribute to convert from</param>
        /// <param name="cssProperty">CSS property to convert to</param>
        private void convertCSSProperty(mshtml.IHTMLElement obj, string objAttribute, string cssProperty) {
            try {
                object attributeValue = obj.getAttribute(objAttribute, 0);
                // cssProperty uses the DOM style name, for example "textAlign" for text-align.
                object styleValue = obj.style.getAttribute(cssProperty, 0);
                object cssValue = styleValue;
                // This runs only when the style is set and the attribute is absent; with both
                // present, nothing changes. For example, style="text-align:center" becomes
                // align="center".
                if ((styleValue != null) && (attributeValue == null)) { // conversion
                    obj.setAttribute(objAttribute, cssValue, 0); // convert style to attribute
                    // Setting an empty string clears the property from the inline style.
                    obj.style.setAttribute(cssProperty, "", 0); // remove style
                }
            } catch (Exception ex) {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Convert a HTML attribute into corresponding CSS style
        /// </summary>
        /// <param name="obj">IHTMLElement object</param>
        private void convertTypeAttribute(mshtml.IHTMLElement obj) {
            try {
                object typeAttribute = obj.getAttribute("type", 0);
                if (typeAttribute != null) {
                    // An existing list-style-type wins, and the type attribute is still removed
                    // below.
                    if (string.IsNullOrEmpty(obj.style.listStyleType)) {
                        // Matching is case-sensitive: "a" maps to lower-alpha and "A" to
                        // upper-alpha.
                        switch ((string)typeAttribute) {
                            case "1":
                                obj.style.listStyleType = "decimal";
                                break;
                            case "a":
                                obj.style.listStyleType = "lower-alpha";
                                break;
                            case "A":
                                obj.style.listStyleType = "upper-alpha";
                                break;
                            case "i":
                                obj.style.listStyleType = "lower-roman";
                                break;
                            case "I":
                                obj.style.listStyleType = "upper-roman";
                                break;
                            case "disc":
                                obj.style.listStyleType = "disc";
                                break;
                            case "circle":
                                obj.style.listStyleType = "circle";
                                break;
                            case "square":
                                obj.style.listStyleType = "square";
                                break;
                            // Unlisted values set no style, yet the type attribute is still
                            // removed.
                            default:
                                break;
                        }

                    }

                    // HTML attribute must be removed to avoid conflict with CSS properties
                    obj.removeAttribute("type", 0);
                }
            } catch (Exception ex) {
                Messages.ShowErrorForm(ex);
            }
        }
    }
}
