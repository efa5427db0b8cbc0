/*
 * A RadColorPicker.DiscreteColorHexagon with a transparent background and a default size of 324 by
 * 310. The constructor shows any error from InitializeComponent in an error form instead of
 * throwing it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Telerik.WinControls.UI;
using Telerik.WinControls;

using OBLARIA.App_Code;
using OBLARIA.Forms;

namespace OBLARIA.UserControls
{
   public class ColorBasic : RadColorPicker.DiscreteColorHexagon
   {
      private System.ComponentModel.IContainer components=null;
      protected override void Dispose(bool disposing){
         if(disposing && (components != null)){components.Dispose();}
         base.Dispose(disposing);
      }

      #region Constructor
      public ColorBasic()
      {
         try{
            InitializeComponent();
         }
         catch(Exception ex){Messages.ShowErrorForm(ex);}
      }
      #endregion

      #region Component Designer generated code
      private void InitializeComponent()
      {
         this.SuspendLayout();
         // 
         // ColorBasic
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.BackColor = System.Drawing.Color.Transparent;
         this.Name = "ColorBasic";
         this.Size = new System.Drawing.Size(324, 310);
         this.ResumeLayout(false);

      }
      #endregion
   }
}
