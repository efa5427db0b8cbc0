using System;
using System.Collections.ObjectModel;
using mshtml;
using System.Text.RegularExpressions;
using OBLARIA.UserControls;
using OBLARIA.App_Code;

namespace OBLARIA.RadMarkupEditor
{
    /// <summary>
    /// Holds all registered HTML filter instances and provides access methods to iterate them.
    /// </summary>
    internal class FiltersManager
    {
        /// <summary>
        /// Holds the enabled filters collection state.
        /// </summary>
        private Collection<FilterHtml> filters;

        /// <summary>
        /// Holds the enable xhtml filter state.
        /// </summary>
        private bool enableXhtmlFilter;

        /// <summary>
        /// Holds the xhtml filtering instance used to make strict HTML if feature is enabled.
        /// </summary>
        private XhtmlFilter toXhtmlFilter;

        /// <summary>
        /// Initializes a new instance of the <see cref="FiltersManager"/> class.
        /// </summary>
        /// <param name="document">The <see cref="IHTMLDocument2"/> document used in filters.</param>
        public FiltersManager(IHTMLDocument2 document)
        {
            try
            {
                this.filters = new Collection<FilterHtml>();
                this.enableXhtmlFilter = true;
                this.toXhtmlFilter = new XhtmlFilter();

                // add default filters
                this.Add(new FixNestedLists());
                // Filters run in registration order on every pass, so each filter sees the
                // previous one's result.
                this.Add(new ConvertFontToSpanFilter());
                this.Add(new FixEnclosingP());
                this.Add(new CleanAttributesFilter());
                this.Add(new RemoveExtraBrakes());
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Gets or sets the enabled state of the xhtml filtering.
        /// </summary>
        public bool EnableXhtmlFilter
        {
            get
            {
                return this.enableXhtmlFilter;
            }

            set
            {
                this.enableXhtmlFilter = value;
            }
        }

        /// <summary>
        /// Clears all filters.
        /// </summary>
        public void Clear()
        {
            try
            {
                this.filters.Clear();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Adds a fitler in the collection.
        /// </summary>
        /// <param name="filter">The filter instance to add.</param>
        public void Add(FilterHtml filter)
        {
            try
            {
                this.filters.Add(filter);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Adds a filter instance in the collection.
        /// </summary>
        /// <param name="filter">The filter instance to add.</param>
        /// <param name="index">The index of the filter in the collection.</param>
        public void AddAt(FilterHtml filter, int index)
        {
            try
            {
                // index may range from 0 to the count. An index outside that range is reported in
                // the error form.
                this.filters.Insert(index, filter);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Removes a filter from collection.
        /// </summary>
        /// <param name="filter">The filter to remove.</param>
        public void Remove(FilterHtml filter)
        {
            try
            {
                this.filters.Remove(filter);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Removes a filter instance at specific index.
        /// </summary>
        /// <param name="index">The index of the filter to remove.</param>
        public void RemoveAt(int index)
        {
            try
            {
                // An invalid index is reported in the error form and nothing is removed.
                this.filters.RemoveAt(index);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Gets a filter form collection by index.
        /// </summary>
        /// <param name="index">An index of the filter instance.</param>
        /// <returns>A <see cref="FilterHtml"/> instance.</returns>
        public FilterHtml GetFilterAt(int index)
        {
            try
            {
                // An index out of range is reported and returns null instead of throwing.
                return this.filters[index];
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                return null;
            }
        }

        /// <summary>
        /// Gets a filter form collection by name.
        /// </summary>
        /// <param name="name">An name of the filter instance.</param>
        /// <returns>A <see cref="FilterHtml"/> instance.</returns>
        public FilterHtml GetFilterByName(string name)
        {
            try
            {
                foreach (FilterHtml filter in this.filters)
                {
                    // Names are compared case-sensitively, and the first match wins.
                    if (name == filter.Name)
                    {
                        return filter;
                    }
                }

                return null;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                return null;
            }
        }

        /// <summary>
        /// Applies only the enabled string filters, in order. A filter that throws is skipped, and
        /// the content from before it carries on.
        /// </summary>
        public string GetDesignContent(string contentAreaHtml)
        {
            try
            {
                string content = contentAreaHtml;
                foreach (FilterHtml filter in this.filters)
                {
                    if (!filter.IsDom && filter.Enabled)
                    {
                        try
                        {
                            content = (string)filter.GetDesignContent(content);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

                return content;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                return contentAreaHtml;
            }
        }

        /// <summary>
        /// Applies only the enabled DOM filters. Each one may return a replacement element, which
        /// is passed to the next.
        /// </summary>
        public IHTMLElement GetDesignContentDom(IHTMLElement contentArea)
        {
            try
            {
                foreach (FilterHtml filter in this.filters)
                {
                    if (filter.IsDom && filter.Enabled)
                    {
                        try
                        {
                            contentArea = (IHTMLElement)filter.GetDesignContent(contentArea);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

                return contentArea;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                return contentArea;
            }
        }

        /// <summary>
        /// Output order: DOM filters, then serialization as XHTML or outer HTML, then string
        /// filters.
        /// </summary>
        public string GetHtmlContent(IHTMLElement contentAreaElement)
        {
            try
            {
                foreach (FilterHtml filter in this.filters)
                {
                    if (filter.IsDom && filter.Enabled)
                    {
                        try
                        {
                            contentAreaElement = (IHTMLElement)filter.GetHtmlContent(contentAreaElement);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

                // If the XHTML filter throws, the output stays empty and the string filters run on
                // an empty string.
                string theHtmlOutput = string.Empty;
                if (this.EnableXhtmlFilter)
                {
                    try
                    {
                        theHtmlOutput = (string)this.toXhtmlFilter.GetHtmlContent(contentAreaElement);
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    theHtmlOutput = FilterUtils.GetOuterHtml(contentAreaElement);
                }

                /* an empty self-closed body is written as an open and close tag */
                theHtmlOutput = Regex.Replace(theHtmlOutput, @"<body\s*/>", @"<body></body>", RegexOptions.IgnoreCase).Trim();

                // String filters see the output after the body normalization above.
                foreach (FilterHtml filter in this.filters)
                {
                    if (!filter.IsDom && filter.Enabled)
                    {
                        try
                        {
                            theHtmlOutput = (string)filter.GetHtmlContent(theHtmlOutput);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

                return theHtmlOutput;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                // On failure this returns an empty string, while GetDesignContent returns its
                // input.
                return "";
            }
        }
    }
}
