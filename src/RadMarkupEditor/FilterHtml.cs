/*
 * Base class for markup filters. By default, both conversion methods return their content
 * unchanged. Subclasses override one of them and set Name, Description, Enabled and IsDom to
 * describe themselves.
 */
using System;

using mshtml;

namespace OBLARIA.RadMarkupEditor
{
    internal class FilterHtml
    {
        private bool isDom;
        private bool enabled;
        private string name;
        private string description;

        /// <summary>
        /// A new filter starts disabled and not DOM-based, and subclass constructors then set their
        /// own values.
        /// </summary>
        public FilterHtml()
        {
            IsDom = false;
            Enabled = false;
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        public bool IsDom
        {
            get { return isDom; }
            set { isDom = value; }
        }

        protected string Description
        {
            get { return description; }
            set { description = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public virtual object GetHtmlContent(object content)
        {
            return content;    
        }

        public virtual object GetDesignContent(object content)
        {
            return content;
        }

        /// <summary>
        /// Searches below contentElement first, and falls back to the whole owner document only
        /// when that search returns null. Any COM or cast failure shows the error form and returns
        /// null, so callers must handle null.
        /// </summary>
        protected static IHTMLElementCollection GetElements(IHTMLElement2 contentElement, string tagName)
        {
            try
            {
                IHTMLElementCollection elements = contentElement.getElementsByTagName(tagName);
                if (elements == null)
                {
                    IHTMLDocument3 _doc = (IHTMLDocument3)((IHTMLDOMNode2)contentElement).ownerDocument;
                    elements = _doc.getElementsByTagName(tagName);
                }
                return elements;
            }

            catch (Exception ex)
            {
                App_Code.Messages.ShowErrorForm(ex);
                return null;
            }
        }
    }
}
