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
		public ThumbInfo t;
		public ThumbEventArgs(ThumbInfo t1):base()
		{
			t=t1;
		}
	}
}
