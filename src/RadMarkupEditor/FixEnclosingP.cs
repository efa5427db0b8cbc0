/*
 * DOM filter that unwraps a paragraph holding all of the content. For an html root it checks BODY,
 * otherwise the element itself. It returns the element it was given, even after an error.
 */
using System;
using System.Windows.Forms;
using mshtml;
using OBLARIA.App_Code;

namespace OBLARIA.RadMarkupEditor
{
	class FixEnclosingP: FilterHtml
	{
		public FixEnclosingP()
		{
			IsDom = true;
			Enabled = true;
			Name = "FixEnclosingP";
			Description = "This filter removes a parent paragraph tag if the whole content is inside it.";
		}

		public override object GetHtmlContent(object contentElement)
		{
			try
			{
				IHTMLDOMNode element;
				if (((IHTMLElement)contentElement).tagName.ToLowerInvariant() == "html")
				{
					element = (IHTMLDOMNode)((IHTMLElement2)contentElement).getElementsByTagName("BODY").item(0, 0);
				}
				else
				{
					element = (IHTMLDOMNode)contentElement;
				}
				// For example, a body whose only child is <p>Hi</p> qualifies, and two paragraphs
				// do not. An innerHTML shorter than three characters throws into the catch.
				if (element != null && element.firstChild != null && "P" == element.firstChild.nodeName && 1 == ((IHTMLDOMChildrenCollection)element.childNodes).length && "<p>" == ((IHTMLElement)element).innerHTML.Substring(0, 3).ToLowerInvariant())
				{
					FilterUtils.RemoveNode(element.firstChild);
				}
				return contentElement;
			}
			catch (Exception Exc)
			{
				Messages.ShowErrorForm(Exc);
				return contentElement;
			}			
		}

	}
}
