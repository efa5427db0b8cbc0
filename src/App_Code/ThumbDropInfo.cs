/*
 * Serializable data holder that groups an image size, a path, a thumbnail rectangle and a
 * ThumbViewer thumbnail type, with no logic.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Drawing;
using OBLARIA.UserControls;

namespace OBLARIA.App_Code
{
	[Serializable()]
	public class ThumbDropInfo
	{
		public Size imageSize;
		public string path;
		public Rectangle rcThumbnail;
		public ThumbViewer.ThumbType thumbType;

	}
}
