/*
 * A RadTextBox whose minimum size comes from FormAero.SetMinSize, computed from DesignSize,
 * bFixedWidth, DesignRows, the theme and design mode. In the designer, setting any of those
 * properties or Dock reapplies it at once. At runtime OnLoad applies it until it reports success,
 * then makes the box multiline and trims its padding. ThemeClassName reports RadTextBox so that
 * RadTextBox theme styling applies to this subclass.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Telerik.WinControls.UI;

using OBLARIA.Forms;
using OBLARIA.App_Code;

namespace OBLARIA.Components
{
   public class AeroTextBox:RadTextBox
   {
      public AeroTextBox()
      {
      }

      #region Properties
      [RefreshProperties(RefreshProperties.All)]
      public new DockStyle Dock
      {
         get{return base.Dock;}
         set{
            try{
               base.Dock=value;
               if(base.DesignMode)FormAero.SetMinSize(this,_designSize,_bFixedWidth,_designRows,ThemeName,base.DesignMode);
            }
            catch(Exception ex){Messages.ShowErrorForm(ex);}
         }
      }
      private int _designRows=1;
      [RefreshProperties(RefreshProperties.All)]
      public int DesignRows{
         get{return _designRows;}
         set{
            try{
               // The new row count is passed directly, so the size is computed before the field is
               // stored.
               if(base.DesignMode)FormAero.SetMinSize(this,_designSize,_bFixedWidth,value,ThemeName,base.DesignMode);
               _designRows=value;
            }
            catch(Exception ex){Messages.ShowErrorForm(ex);}
         }
      }
      private Size _designSize=new Size(0,24);
      [RefreshProperties(RefreshProperties.All)]
      public Size DesignSize
      {
         get{return _designSize;}
         set{
            try{
               if(base.DesignMode)FormAero.SetMinSize(this,value,_bFixedWidth,_designRows,ThemeName,base.DesignMode);
               _designSize=value;
            }
            catch(Exception ex){Messages.ShowErrorForm(ex);}
         }
      }
      bool _bFixedWidth=false;
      [RefreshProperties(RefreshProperties.All)]
      public bool bFixedWidth
      {
         get{return _bFixedWidth;}
         set{
            try{
               _bFixedWidth=value;
               if(base.DesignMode)FormAero.SetMinSize(this,_designSize,_bFixedWidth,_designRows,ThemeName,base.DesignMode);
            }
            catch(Exception ex){Messages.ShowErrorForm(ex);}
         }
      }
      #endregion

      #region OnLoad
      /// <summary>
      /// Holds SetMinSize's result, so a later OnLoad retries until it returns true.
      /// </summary>
      bool bSetMinSize;
      protected override void OnLoad(Size desiredSize)
      {
         try{
            base.OnLoad(desiredSize);
            if(!bSetMinSize){
               bSetMinSize=FormAero.SetMinSize(this,_designSize,_bFixedWidth,_designRows,ThemeName,base.DesignMode);
               if(bSetMinSize){
                  textBoxItem.Multiline=true;
                  Padding p=TextBoxElement.Padding;
                  // Centered text keeps its side padding, and other alignments zero it; the bottom
                  // padding is zeroed in both cases.
                  if(TextAlign==HorizontalAlignment.Center)TextBoxElement.Padding=new Padding(p.Left,p.Top,p.Right,0);
                  else TextBoxElement.Padding=new Padding(0,p.Top,0,0);
               }
            }
         }
         catch(Exception ex){Messages.ShowErrorForm(ex);}
      }
      #endregion

      #region ThemeName
      public override string ThemeClassName
      {
         get{return typeof(RadTextBox).FullName;}
      }
      #endregion
   }
}
