/*
 * Shows a small dialog that edits one numeric effect value through a spin box and a track bar that
 * are kept in step. SetTrackbar loads an EffectData, picks the label text and integer range from
 * the effect template's type, and scales the stored value to the shown number. An edit in either
 * control is mirrored into the other, then ValueChangedEvent scales the value back, writes it into
 * the template and raises ValueChanged. The bSuspendEvents flag keeps that event quiet while
 * SetTrackbar loads values. Hiding the form completes the view's current undo step.
 */
namespace OBLARIA.Forms
{
    using OBLARIA.App_Code;
    using OBLARIA.Components;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using Telerik.WinControls;

    public class FormEffect : FormAero
    {
        private AeroSpinEdit cSpin;
        public AeroTrackBar cTrack;
        private AeroLabel cLabel;
        private EffectData effectData;
        /// <summary>
        /// minValue and maxValue hold the spin box range; the track bar runs from 0 to maxValue -
        /// minValue, so its positions are offset by minValue.
        /// </summary>
        private int maxValue;
        private int minValue;
        /// <summary>
        /// Set to true only while SetTrackbar fills the controls, so programmatic changes do not
        /// write back into the template or raise ValueChanged.
        /// </summary>
        private bool bSuspendEvents;
        private AeroTableLayoutPanel aeroTable1;
        private ViewControl cView;
        private System.ComponentModel.IContainer components = null;
        private ValueHandler valueChangedHandler;

        public event ValueHandler ValueChanged
        {
            // Synchronized locks the instance, so concurrent subscribe and unsubscribe calls
            // cannot lose a handler from the combined delegate.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                valueChangedHandler = (ValueHandler) Delegate.Combine(valueChangedHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                valueChangedHandler = (ValueHandler) Delegate.Remove(valueChangedHandler, value);
            }
        }

        public FormEffect(Telerik.WinControls.RadElement parentElement1, ViewControl _cView)
        {
            try
            {
                this.cView = _cView;
                base.parentElement = parentElement1;
                base.parentForm = (Form)this.cView.TopLevelControl;
                this.InitializeComponent();
                // The handlers are attached after InitializeComponent because the controls do not
                // exist before it runs.
                this.cSpin.ValueChanged += new EventHandler(this.cSpin_ValueChanged);
                ((ScrollableControl)this.cTrack).Scroll += new ScrollEventHandler(this.cTrack_Scroll);
            }
            catch (Exception exception)
            {
                Messages.ShowErrorForm(exception);
            }
        }

        private void cSpin_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Converts the spin value to a track position, e.g. Saturation with minValue -100:
                // a spin value of 25 puts the track at 125.
                this.cTrack.Value = ((int) this.cSpin.Value) - this.minValue;
                this.ValueChangedEvent();
            }
            catch (Exception exception)
            {
                Messages.ShowErrorForm(exception);
            }
        }

        private void cTrack_Scroll(object sender, EventArgs e)
        {
            try
            {
                // The inverse of the spin handler: a track position of 125 with minValue -100
                // shows 25 in the spin box.
                this.cSpin.Value = this.cTrack.Value + this.minValue;
                this.ValueChangedEvent();
            }
            catch (Exception exception)
            {
                Messages.ShowErrorForm(exception);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cSpin = new AeroSpinEdit();
            this.cTrack = new AeroTrackBar();
            this.cLabel = new AeroLabel();
            this.aeroTable1 = new AeroTableLayoutPanel();
            this.cSpin.BeginInit();
            this.cTrack.BeginInit();
            this.cLabel.BeginInit();
            this.aeroTable1.SuspendLayout();
            base.SuspendLayout();
            this.cSpin.DesignSize = new Size(0x2b, 20);
            this.cSpin.Location = new Point(0x2e, 8);
            this.cSpin.Margin = new Padding(0, 3, 3, 3);
            this.cSpin.MaxLength = 0x7fff;
            this.cSpin.MinimumSize = new Size(0x2b, 20);
            this.cSpin.Name = "cSpin";
            ((RadElement) this.cSpin.RootElement).AutoSizeMode = RadAutoSizeMode.WrapAroundChildren;
            ((RadElement) this.cSpin.RootElement).MinSize = new Size(0x2b, 20);
            ((RadElement) this.cSpin.RootElement).StretchVertically = true;
            this.cSpin.ShowBorder = true;
            this.cSpin.Size = new Size(0x2b, 20);
            this.cSpin.TabIndex = 1;
            this.cSpin.TabStop = false;
            this.cSpin.TextAlignment = HorizontalAlignment.Center;
            this.cSpin.ThemeName = "ThemeMain";
            this.cTrack.bAero = false;
            this.cTrack.DesignSize = new Size(0xe1, 20);
            this.cTrack.Location = new Point(0x5f, 8);
            this.cTrack.Maximum = 100;
            this.cTrack.MinimumSize = new Size(0xe1, 20);
            this.cTrack.Name = "cTrack";
            ((RadElement) this.cTrack.RootElement).MinSize = new Size(0xe1, 20);
            this.cTrack.ShowTicks = false;
            this.cTrack.Size = new Size(0xe1, 20);
            this.cTrack.SlideAreaWidth = 1;
            this.cTrack.SliderAreaColor1 = Color.FromArgb(0x74, 150, 0xc2);
            this.cTrack.SliderAreaColor2 = Color.FromArgb(0x74, 150, 0xc2);
            this.cTrack.SliderAreaGradientAngle = 90f;
            this.cTrack.TabIndex = 0;
            this.cTrack.ThemeName = "BradavikTheme";
            this.cTrack.TicksColor = Color.FromArgb(0x74, 150, 0xc2);
            this.cLabel.bAero = false;
            this.cLabel.Location = new Point(8, 8);
            this.cLabel.Margin = new Padding(3, 3, 0, 3);
            this.cLabel.MinimumSize = new Size(0, 20);
            this.cLabel.Name = "cLabel";
            this.cLabel.Padding = new Padding(2);
            ((RadElement) this.cLabel.RootElement).MinSize = new Size(0, 20);
            ((RadElement) this.cLabel.RootElement).Padding = new Padding(2);
            this.cLabel.Size = new Size(0x26, 20);
            this.cLabel.TabIndex = 0x39;
            this.cLabel.Text = "Label";
            this.cLabel.TextAlignment = ContentAlignment.MiddleCenter;
            this.cLabel.TextWrap = false;
            this.cLabel.ThemeName = "ThemeMain";
            this.aeroTable1.AutoSize = true;
            this.aeroTable1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.aeroTable1.BackColor = Color.Transparent;
            this.aeroTable1.bDoubleBuffered = false;
            this.aeroTable1.ColumnCount = 3;
            this.aeroTable1.ColumnStyles.Add(new ColumnStyle());
            this.aeroTable1.ColumnStyles.Add(new ColumnStyle());
            this.aeroTable1.ColumnStyles.Add(new ColumnStyle());
            this.aeroTable1.Controls.Add(this.cLabel, 0, 0);
            this.aeroTable1.Controls.Add(this.cTrack, 2, 0);
            this.aeroTable1.Controls.Add(this.cSpin, 1, 0);
            this.aeroTable1.Location = new Point(0, 0);
            this.aeroTable1.Margin = new Padding(0);
            this.aeroTable1.Name = "aeroTable1";
            this.aeroTable1.Padding = new Padding(5);
            this.aeroTable1.RowCount = 1;
            this.aeroTable1.RowStyles.Add(new RowStyle());
            this.aeroTable1.Size = new Size(0x148, 0x24);
            this.aeroTable1.TabIndex = 0x3a;
            this.AutoScaleMode = AutoScaleMode.None;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            base.ClientSize = new Size(0x14d, 0x2b);
            base.Controls.Add(this.aeroTable1);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FormEffect";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            this.Text = "Heading";
            base.ThemeName = "ThemeForm";
            this.cSpin.EndInit();
            this.cTrack.EndInit();
            this.cLabel.EndInit();
            this.aeroTable1.ResumeLayout(false);
            this.aeroTable1.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            try
            {
                if (!this.Visible)
                {
                    // Closing the undo step when the dialog hides groups all value changes made
                    // while it was open.
                    this.cView.undo.Complete();
                }
                base.OnVisibleChanged(e);
            }
            catch (Exception exception)
            {
                Messages.ShowErrorForm(exception);
            }
        }

        /// <summary>
        /// Must run before the user edits anything, since ValueChangedEvent reads effectData and
        /// its template.
        /// </summary>
        public void SetTrackbar(EffectData _effectData)
        {
            try
            {
                this.bSuspendEvents = true;
                this.effectData = _effectData;
                base.parentElement = this.effectData.parentElement;
                // The stored value is scaled to the shown integer: Transparency 0.35 becomes 35
                // and Blur 0.05 becomes 50, while the other effects show the stored value as it
                // is.
                float shownValue = this.effectData.effectTemplate.effectValue;
                string text = "";
                if (this.effectData.effectTemplate is EffectTransparency)
                {
                    text = "Transparency:";
                    this.minValue = 0;
                    this.maxValue = 100;
                    shownValue *= 100f;
                }
                else if (this.effectData.effectTemplate is EffectSaturation)
                {
                    text = "Saturation:";
                    this.minValue = -100;
                    this.maxValue = 100;
                }
                else if (this.effectData.effectTemplate is EffectHue)
                {
                    text = "Hue:";
                    this.minValue = 0;
                    this.maxValue = 360;
                }
                else if (this.effectData.effectTemplate is EffectBrightness)
                {
                    text = "Brightness:";
                    this.minValue = -100;
                    this.maxValue = 100;
                }
                else if (this.effectData.effectTemplate is EffectContrast)
                {
                    text = "Contrast:";
                    this.minValue = -100;
                    this.maxValue = 100;
                }
                else if (this.effectData.effectTemplate is EffectBlur)
                {
                    text = "Blur:";
                    this.minValue = 0;
                    this.maxValue = 100;
                    shownValue *= 1000f;
                }
                // If no branch matched, the text stays empty and the range keeps its previous
                // values, which start at 0 and 0.
                this.Text = text;
                this.cLabel.Text = text;
                this.cSpin.Minimum = (decimal)this.minValue;
                this.cSpin.Maximum = (decimal)this.maxValue;
                this.cTrack.Minimum = 0;
                // The track width equals the range span, e.g. 360 steps for Hue and 200 for
                // Saturation, Brightness or Contrast.
                this.cTrack.Maximum = this.maxValue - this.minValue;
                // The cast truncates, so a Transparency of 0.357 shows as 35.
                this.cSpin.Value = (int)shownValue;
                this.cTrack.Value = (int)(shownValue - this.minValue);
                this.cLabel.Visible = false;
                this.cLabel.Visible = true;
                this.cTrack.Update();
                // Sizes the form to the track bar's right edge plus a 25 pixel margin.
                this.Width = this.cTrack.Bounds.Right + 0x19;
                this.bSuspendEvents = false;
            }
            catch (Exception exception)
            {
                Messages.ShowErrorForm(exception);
            }
        }

        private void ValueChangedEvent()
        {
            try
            {
                if (!this.bSuspendEvents && (this.valueChangedHandler != null))
                {
                    // Reverses the scaling in SetTrackbar: a shown 35 stores 0.35 for Transparency
                    // and a shown 50 stores 0.05 for Blur.
                    float value = (float)this.cSpin.Value;
                    if (this.effectData.effectTemplate is EffectTransparency)
                    {
                        value /= 100f;
                    }
                    if (this.effectData.effectTemplate is EffectBlur)
                    {
                        value /= 1000f;
                    }
                    // The template is updated in place before the handlers run, so they receive
                    // the same EffectData that already holds the new value.
                    this.effectData.effectTemplate.effectValue = value;
                    this.valueChangedHandler(this.effectData);
                }
            }
            catch (Exception exception)
            {
                Messages.ShowErrorForm(exception);
            }
        }

        public delegate void BlankHandler();

        public delegate void ValueHandler(EffectData effectData);
    }
}
