using System;
namespace OBLARIA.App_Code
{
	/// <summary>
	/// Summary description for ThumbEventArgs.
	/// </summary>
	public class ThumbEventArgs : EventArgs
	{		
		/// <summary>
		/// Event data holding the single ThumbInfo handed to the constructor.
		/// </summary>
		public ThumbInfo thumbInfo;
		public ThumbEventArgs(ThumbInfo thumbInfo):base()
		{
			this.thumbInfo=thumbInfo;
		}
	}
}
