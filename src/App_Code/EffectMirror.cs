/*
 * Mirror either copies the source bitmap into the destination, when the effect value is zero, or
 * flips the destination bitmap horizontally in place. The constructor sets the reverse, inverse
 * and shadow flags.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Drawing.Imaging;

namespace OBLARIA.App_Code
{
	[Serializable()]
	public class EffectMirror: Effect
	{
		public EffectMirror(float value)
		{
			effectValue = value;
			bReverseEffect = true;
			bInverseEffect = true;
			bAffectsShadow = true;
		}

		public bool Mirror(Bitmap bmSource, ref Bitmap bmDest)
		{
			try
			{
				// A zero value means no mirroring, so any old destination is disposed and replaced
				// by a copy.
				if (effectValue == 0)
				{
					if (bmSource != null)
					{
						if (bmDest != null)
						{
							bmDest.Dispose();
						}
						bmDest = BitmapSafe.New(bmSource, false);
						if (bmDest == null)
						{
							return false;
						}
					}
					return true;
				}
				EffectSupport.RotateFlip(bmDest, RotateFlipType.RotateNoneFlipX);
				return true;
			}
			catch (System.Exception Exc)
			{
				Messages.ShowErrorForm(Exc);
				return false;
			}
		}
	}
}
