/*
 * Serializable record of a path, a size, a thumbnail rectangle, a type, three flags, text and a
 * bitmap stream, with no behavior.
 */
using System;
using System.Drawing;

namespace OBLARIA.App_Code
{
   [Serializable]
   public class ViewDropInfo
   {
      public string path;
      public Size size;
      public Rectangle rcThumbnail;
      public Type objectType;

      public bool bFrame;
      public bool bMask;
      public bool bTemplate;
      public string Text;
      public App_Code.BitmapStream StreamMain;
   }
}
