using System;

using Telerik.WinControls.Primitives;

namespace OBLARIA.App_Code
{
	/// <summary>
	/// Template that creates clipart objects. Objects from NewObject get no new shadow.
	/// </summary>
	[Serializable]
	public class ViewTemplateClipart : ViewTemplate
    {

        public ViewPageObject NewObject(OBLARIA.Components.ViewControl cView1)
        {
            try
            {
                return new ViewPageClipart(cView1, false);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                return null;
            }
		}
	}
		
	public class ViewPageClipart : ViewPageObject
	{
        public ViewPageClipart(OBLARIA.Components.ViewControl cView1, bool bNewShadow)
		{
            try
            {
                cView = cView1;
                // eShadow is created only on request. Otherwise it is left as the base type sets
                // it.
                if (bNewShadow)
                {
                    eShadow = new ViewPageShadow(cView1, this);
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
		}
	}
}

namespace OBLARIA.App_Code
{
	/// <summary>
	/// Serializable snapshot of a page or page element, the common part of all templates. Project
	/// files, the clipboard and undo hold these. GetTemplate builds the right subclass from an
	/// element and GetObject builds the element back. Streams are shared with the element, effects
	/// are copied.
	/// </summary>
	[Serializable]
	public class ViewTemplate
	{
		public System.Drawing.Rectangle Bounds;
		public int ZIndex;
		public float AngleTransform;
		public Guid guid;
		public BitmapStream StreamMain;
		public EffectArray aEffects;
		public bool bRelativePath;
		private string pathMain = "";
		public string _pathMain
		{
			get { return MakeFullPath(pathMain); }
			set { pathMain = MakePathRelative(value); }
		}

		/// <summary>
		/// Paths stored relative to the program folder (where Templates, Frames and the other
		/// artwork live) come back full.
		/// </summary>
		protected string MakeFullPath(string path)
		{
			if (string.IsNullOrEmpty(path) || System.IO.Path.IsPathRooted(path))
				return path;
			return System.Windows.Forms.Application.StartupPath + "\\" + path;
		}

		/// <summary>
		/// Only with bRelativePath set is a path inside the program folder stored relative to it.
		/// </summary>
		protected string MakePathRelative(string path)
		{
			string folder = System.Windows.Forms.Application.StartupPath;
			if (bRelativePath && !string.IsNullOrEmpty(path) && path.StartsWith(folder, StringComparison.OrdinalIgnoreCase))
				return path.Substring(folder.Length).TrimStart('\\', '/');
			return path;
		}

		public static ViewTemplate GetTemplate(object element, bool bRelativePath)
		{
			try
			{
				if (element is ViewPage)
				{
					ViewPage ePage = (ViewPage)element;
					return new ViewTemplatePage(ePage) { guid = ePage.guid, Bounds = ePage.Bounds, bRelativePath = bRelativePath };
				}
				ViewPageObject eObject = element as ViewPageObject;
				if (eObject == null)
					return null;
				ViewTemplate t;
				if (eObject is ViewPageShadow)
					t = new ViewTemplateShadow((ViewPageShadow)eObject);
				else if (eObject is ViewPagePhoto)
					t = new ViewTemplatePhoto((ViewPagePhoto)eObject, bRelativePath);
				else if (eObject is ViewPageBackground)
					t = new ViewTemplateBackground((ViewPageBackground)eObject);
				else if (eObject is ViewPageText)
					t = new ViewTemplateText((ViewPageText)eObject);
				else
					t = new ViewTemplateClipart();
				t.bRelativePath = bRelativePath;
				// The photo constructor stored its paths before the flag was set.
				if (t is ViewTemplatePhoto)
				{
					ViewTemplatePhoto tp = (ViewTemplatePhoto)t;
					tp._pathFrame = tp._pathFrame;
					tp._pathMask = tp._pathMask;
				}
				t.Bounds = eObject.Bounds;
				t.ZIndex = eObject.ZIndex;
				t.AngleTransform = eObject.AngleTransform;
				t.guid = eObject.guid;
				t.StreamMain = eObject.StreamMain;
				t._pathMain = eObject.pathMain;
				if (eObject.aEffects != null)
					t.aEffects = (EffectArray)eObject.aEffects.Clone();
				return t;
			}
			catch (Exception ex)
			{
				Messages.ShowErrorForm(ex);
				return null;
			}
		}

		/// <summary>
		/// A ViewPage for a page template, otherwise a ViewPageObject that is not yet on the page.
		/// Objects come without a shadow; ViewControl.ConnectObjectsWithShadows pairs them later.
		/// </summary>
		public object GetObject(OBLARIA.Components.ViewControl cView)
		{
			try
			{
				if (this is ViewTemplatePage)
				{
					ViewPage ePage = ((ViewTemplatePage)this).NewObject(cView);
					if (ePage != null)
						ePage.guid = guid;
					return ePage;
				}
				ViewPageObject eObject;
				if (this is ViewTemplateShadow)
					eObject = ((ViewTemplateShadow)this).NewObject(cView);
				else if (this is ViewTemplatePhoto)
					eObject = ((ViewTemplatePhoto)this).NewObject(cView);
				else if (this is ViewTemplateBackground)
					eObject = ((ViewTemplateBackground)this).NewObject(cView);
				else if (this is ViewTemplateText)
					eObject = ((ViewTemplateText)this).NewObject(cView);
				else
					eObject = ((ViewTemplateClipart)this).NewObject(cView);
				if (eObject == null)
					return null;
				eObject.Bounds = Bounds;
				eObject.ZIndex = ZIndex;
				eObject.AngleTransform = AngleTransform;
				eObject.SetStreamMain(StreamMain, false, false);
				eObject.pathMain = _pathMain;
				eObject.SetEffects(aEffects == null ? null : (EffectArray)aEffects.Clone(), true);
				return eObject;
			}
			catch (Exception ex)
			{
				Messages.ShowErrorForm(ex);
				return null;
			}
		}
	}
}
