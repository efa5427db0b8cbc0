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
                ViewPageObject eObject1 = new ViewPageClipart(cView1, false);
                return eObject1;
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
