/*
 * Adds an Aero mode to the Telerik radio button. Outside the designer, this mode paints the button
 * black, pins the layout element to its current size and clears the text, and it restores the
 * saved values when the mode is turned off. The mode is reapplied after every theme change, and
 * the stock radio button's theme class name is reported so its themes still apply.
 */
namespace OBLARIA.Components {
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using App_Code;
    using Telerik.WinControls;
    using Telerik.WinControls.Primitives;
    using Telerik.WinControls.UI;
    
    public class AeroRadioButton : RadRadioButton {
        readonly RadElement eLayout;
        readonly RadElement eRadio;
        bool _bAero = false;

        /// <summary>
        /// Empty means nothing is saved; SetAero uses this as its marker.
        /// </summary>
        Color prevBackColor = Color.Empty;
        TextPrimitive eText;
        Size prevMaxSize;
        Size prevMinSize;
        string prevText;

        public AeroRadioButton() {
            try {
                // These are fixed child indices into the button's element tree; if one fails, the
                // error is shown and the remaining fields stay null.
                this.eLayout = this.ButtonElement.Children[1].Children[0];
                this.eText = (TextPrimitive)this.eLayout.Children[0];
                this.eRadio = this.ButtonElement.Children[1].Children[1];
            } catch (Exception ex) {
                Messages.ShowErrorForm(ex);
            }
        }

        public bool bAero {
            get {
                return this._bAero;
            }
            set {
                try {
                    this._bAero = value;
                    this.SetAero();
                } catch (Exception ex) {
                    Messages.ShowErrorForm(ex);
                }
            }
        }

        public override string ThemeClassName {
            get {
                return typeof(RadRadioButton).FullName;
            }
        }

        protected override void OnThemeChanged() {
            try {
                base.OnThemeChanged();
                this.SetAero();
            } catch (Exception ex) {
                Messages.ShowErrorForm(ex);
            }
        }

        void SetAero() {
            try {
                if (this.Site == null) {
                    if (this.bAero) {
                        // Only the first switch into Aero mode saves values, so reapplying it
                        // after a theme change cannot save black and empty text as the originals.
                        if (this.prevBackColor.IsEmpty) {
                            this.prevBackColor = this.BackColor;
                            this.prevMinSize = this.eLayout.MinSize;
                            this.prevMaxSize = this.eLayout.MaxSize;
                            this.prevText = this.Text;
                        }
                        this.BackColor = Color.Black;
                        // Setting min and max to the current size keeps the layout from resizing
                        // once the text is emptied.
                        this.eLayout.MinSize = this.eLayout.Size;
                        this.eLayout.MaxSize = this.eLayout.Size;
                        this.Text = "";
                    } else {
                        if (!this.prevBackColor.IsEmpty) {
                            this.BackColor = this.prevBackColor;
                            this.eLayout.MinSize = this.prevMinSize;
                            this.eLayout.MaxSize = this.prevMaxSize;
                            this.Text = this.prevText;
                        }
                        this.prevBackColor = Color.Empty;
                    }
                }
            } catch (Exception ex) {
                Messages.ShowErrorForm(ex);
            }
        }
    }
}
