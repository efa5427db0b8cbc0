/*
 * Edits a shadow's visibility, distance, angle, blur size, transparency and color, and reports
 * each user change to listeners through this form's events. SetControls loads a template into the
 * controls while bSuspendEvents is set. A value of -1, or Color.Empty for color, is replaced by
 * the default template's value, and the spin text for those numeric values is hidden. Each spin
 * editor and track bar pair is kept in step by its two handlers. A shared helper for each property
 * converts the spin value to the event's scale and raises the event only when the value differs
 * from the last one sent. Showing the form opens an undo entry on the view, and hiding it
 * completes that entry.
 */
using System;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.Enumerations;
using OBLARIA.App_Code;
using OBLARIA.Components;


namespace OBLARIA.Forms
{
    /// <summary>
    /// Shadow Form.
    /// </summary>
    public partial class FormShadow : FormAero
    {
        #region Public Properties and Events
        /// <summary>
        /// Event for Visible of Shadow changed.
        /// </summary>
        public event VisibleEventHandler ShadowVisibiltyChanged;
        /// <summary>
        /// Event class for Visible of Shadow changed.
        /// </summary>
        /// <param name="visibility">Visibility.</param>
        public delegate void VisibleEventHandler(ElementVisibility visibility);

        /// <summary>
        /// Event for Angle of shadow changed.
        /// </summary>
        public event AngleEventHandler ShadowAngleChanged;
        /// <summary>
        /// Event class for Angle of shadow changed.
        /// </summary>
        /// <param name="angle">Angle of shadow.</param>
        public delegate void AngleEventHandler(float angle);

        /// <summary>
        /// Event for Distance of shadow changed.
        /// </summary>
        public event DistanceEventHandler ShadowDistanceChanged;
        /// <summary>
        /// Event class for Distance of shadow changed.
        /// </summary>
        /// <param name="distance">Distance of shadow.</param>
        public delegate void DistanceEventHandler(float distance);

        /// <summary>
        /// Event for Radius of shadow changed.
        /// </summary>
        public event BlurEventHandler ShadowBlurChanged;
        /// <summary>
        /// Event class for Radius of shadow changed.
        /// </summary>
        /// <param name="radius">Radius of shadow.</param>
        public delegate void BlurEventHandler(float radius);

        /// <summary>
        /// Event occurs when Opacity of shadow changed.
        /// </summary>
        public event OpacityEventHandler ShadowOpacityChanged;
        /// <summary>
        /// Event class for Opacity of shadow changed.
        /// </summary>
        /// <param name="opacity">Opacity of shadow.</param>
        public delegate void OpacityEventHandler(float opacity);

        /// <summary>
        /// Event for color of shadow changed.
        /// </summary>
        public event ColorEventHandler ShadowColorChanged;
        /// <summary>
        /// Event class for color of shadow changed.
        /// </summary>
        /// <param name="color">Color of shadow.</param>
        /// <param name="bDragging">True if ColorPicker color is still changing.</param>
        public delegate void ColorEventHandler(System.Drawing.Color color, bool bDragging);
        #endregion


        #region Public Data Members
        /// <summary>
        /// Timer for remember change bounds with form.
        /// </summary>
        public Timer timer = new Timer();
        #endregion


        #region Private Data Members
        /// <summary>
        /// True only while SetControls writes template values into the controls. While it is set,
        /// every outward event is blocked, but the spin and track handlers still keep each pair in
        /// step.
        /// </summary>
        private bool bSuspendEvents;
        /// <summary>
        /// The prev fields hold the last value raised for each property, in event scale.
        /// SetControls resets them to -1 so the first change after loading is always sent. They are
        /// compared by exact equality.
        /// </summary>
        private float prevRadius;
        private double prevOpacity;
        private float prevAngle;
        private float prevDistance;
        /// <summary>
        /// Supplies the parent form in the constructor and the undo stack in OnVisibleChanged.
        /// </summary>
        private ViewControl cView;
        #endregion


        #region constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parentElement1">Parent Element.</param>
        /// <param name="_cView">Object of ViewControl.</param>
        public FormShadow(RadElement parentElement1, ViewControl _cView)
        {
            try
            {
                // cView must be non-null and already placed on a Form, since its TopLevelControl
                // is cast to Form here.
                cView = _cView;
                parentElement = parentElement1;
                parentForm = (Form)cView.TopLevelControl;

                InitializeComponent();

                // Handlers are attached after InitializeComponent, so the values the designer
                // sets, such as the check box being On, do not reach these handlers.
                cCheckShadow.ToggleStateChanged += cCheckShadow_ToggleStateChanged;
                cSpinOffset.ValueChanged += cSpinOffset_ValueChanged;
                cTrackOffset.Scroll += cTrackOffset_Scroll;
                cSpinAngle.ValueChanged += cSpinAngle_ValueChanged;
                cTrackAngle.Scroll += cTrackAngle_Scroll;
                cSpinBlur.ValueChanged += cSpinBlur_ValueChanged;
                cTrackBlur.Scroll += cTrackBlur_Scroll;
                cSpinOpacity.ValueChanged += cSpinOpacity_ValueChanged;
                cTrackOpacity.Scroll += cTrackOpacity_Scroll;
                cBtnColor.ColorChanged += cBtnColor_ColorChanged;
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }
        #endregion


        #region public methods
        /// <summary>
        /// Sets controls with template.
        /// </summary>
        /// <param name="template">Template shadow.</param>
        /// <param name="templateDefault">Default template shadow.</param>
        public void SetControls(ViewTemplateShadow template, ViewTemplateShadow templateDefault)
        {
            try
            {
                // Every outward event raised while controls are being filled is blocked until the
                // flag is cleared below.
                bSuspendEvents = true;

                cCheckShadow.Checked = (template.Visibility == ElementVisibility.Visible);

                // Called directly so the enabled state matches the template even if the toggle
                // handler does not run.
                EnableControls(cCheckShadow.Checked);

                // A value of -1 marks a value with no single setting. The default template's value
                // is written into the template object itself, so the caller's template is changed.
                bool bMixed = (template.distance == -1);
                if (bMixed)
                    template.distance = templateDefault.distance;
                // Distance is stored at 1/333 of the spin value, so 0.3 becomes 99.9. The track
                // bar's maximum of 100 therefore covers distances up to about 0.3.
                cSpinOffset.Value = (decimal)template.distance * 333;
                // The text box is hidden after the value is assigned, because OffsetEvent, run
                // from the spin handler, sets it back to Visible.
                if (bMixed) cSpinOffset.SpinElement.TextBoxItem.Visibility = 
                                ElementVisibility.Hidden;

                bMixed = (template.angle == -1);
                if (bMixed)
                    template.angle = templateDefault.angle;
                // Angles are whole degrees, from 0 up to the spin maximum of 360. A fractional
                // angle is truncated by the int cast.
                cSpinAngle.Value = (int)template.angle;
                if (bMixed) cSpinAngle.SpinElement.TextBoxItem.Visibility =
                                ElementVisibility.Hidden;

                bMixed = (template.shadowOpacity == -1);
                if (bMixed)
                    template.shadowOpacity = templateDefault.shadowOpacity;
                // Opacity from 0 to 1 maps to 0 to 100, so 0.5 shows as 50.
                cSpinOpacity.Value = (decimal)template.shadowOpacity * 100;
                if (bMixed) cSpinOpacity.SpinElement.TextBoxItem.Visibility =
                                ElementVisibility.Hidden;

                // Unlike the other values, blur is resolved into locals, so the template's blur
                // stays -1 when it has no single value.
                float radius = template.blur;
                // This local hides the field of the same name. The field itself is reset below
                // through this.
                float prevRadius = templateDefault.blur;
                bMixed = (radius == -1);
                if (bMixed) radius = prevRadius;
                // Blur is scaled by 1000, so 0.02 shows as 20. The track maximum of 100
                // corresponds to a blur of 0.1.
                cSpinBlur.Value = (decimal)radius * 1000;
                if (bMixed) cSpinBlur.SpinElement.TextBoxItem.Visibility =
                                ElementVisibility.Hidden;

                // Color.Empty plays the role of -1 for color.
                if (template.color == System.Drawing.Color.Empty)
                    template.color = templateDefault.color;
                cBtnColor.color = template.color;


                bSuspendEvents = false;
                
                // Resetting to -1 makes the next user change raise its event even when it equals
                // the value just loaded.
                this.prevRadius = this.prevDistance = -1;
                this.prevOpacity = this.prevAngle = -1;
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }
        #endregion


        #region Methods/Events of Controls
        void cCheckShadow_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            try
            {
                // Enabling follows the check box even during SetControls. Only the outward event
                // is held back by bSuspendEvents.
                EnableControls(args.ToggleState == ToggleState.On);

                ElementVisibility visibility = ElementVisibility.Hidden;
                if (args.ToggleState == ToggleState.On)
                    visibility = ElementVisibility.Visible;

                if (ShadowVisibiltyChanged != null && !bSuspendEvents)
                    ShadowVisibiltyChanged(visibility);
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }

        void cTrackOffset_Scroll(object sender, ScrollEventArgs e)
        {
            try
            {
                // If this assignment raises the spin's ValueChanged handler, that handler sets the
                // track back to the same value and calls OffsetEvent. The prevDistance check then
                // stops the second call from raising the event again.
                cSpinOffset.Value = cTrackOffset.Value;
                cSpinOffset.RepaintElements();

                OffsetEvent();
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }

        void cSpinOffset_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                cTrackOffset.Value = (int)cSpinOffset.Value;
                cTrackOffset.RepaintElements();

                OffsetEvent();
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }

        private void OffsetEvent()
        {
            try
            {
                // A user edit gives the value a single setting again, so the text that SetControls
                // may have hidden is shown.
                cSpinOffset.SpinElement.TextBoxItem.Visibility = ElementVisibility.Visible;
                // This reverses the *333 in SetControls. For example, a track value of 100 gives
                // 100/333, which is about 0.3003.
                float value = ((float)cSpinOffset.Value) / 333;
                if (ShadowDistanceChanged != null && !bSuspendEvents && prevDistance != value)
                {
                    ShadowDistanceChanged(value);
                    // This is recorded only after listeners have run, so a listener that throws
                    // leaves prevDistance unchanged. The next identical value is then sent again.
                    prevDistance = value;
                }
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }

        void cTrackAngle_Scroll(object sender, ScrollEventArgs e)
        {
            try
            {
                cSpinAngle.Value = cTrackAngle.Value;
                cSpinAngle.RepaintElements();

                AngleEvent();
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }

        void cSpinAngle_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // A fractional spin value is truncated for the track bar. The spin value itself is
                // what AngleEvent reports.
                cTrackAngle.Value = (int)cSpinAngle.Value;
                cTrackAngle.RepaintElements();

                AngleEvent();
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }

        private void AngleEvent()
        {
            try
            {
                cSpinAngle.SpinElement.TextBoxItem.Visibility = ElementVisibility.Visible;
                // Angle needs no scaling; the spin value in degrees is sent as is.
                float value = (float)cSpinAngle.Value;
                if (ShadowAngleChanged != null && !bSuspendEvents && prevAngle != value)
                {
                    ShadowAngleChanged(value);
                    prevAngle = value;
                }
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }

        void cTrackBlur_Scroll(object sender, ScrollEventArgs e)
        {
            try
            {
                cSpinBlur.Value = cTrackBlur.Value;
                cSpinBlur.RepaintElements();

                BlurEvent();
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }

        void cSpinBlur_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The track holds the scaled value, for example 20 for a blur of 0.02.
                cTrackBlur.Value = (int)cSpinBlur.Value;
                cTrackBlur.RepaintElements();

                BlurEvent();
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }

        private void BlurEvent()
        {
            try
            {
                cSpinBlur.SpinElement.TextBoxItem.Visibility = ElementVisibility.Visible;
                // This reverses the *1000 in SetControls. For example, 20 becomes 0.02.
                float value = ((float)cSpinBlur.Value)/1000;
                if (ShadowBlurChanged != null && !bSuspendEvents && prevRadius != value)
                {
                    ShadowBlurChanged(value);
                    prevRadius = value;
                }
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }

        void cTrackOpacity_Scroll(object sender, ScrollEventArgs e)
        {
            try
            {
                cSpinOpacity.Value = cTrackOpacity.Value;
                cSpinOpacity.RepaintElements();

                OpacityEvent();
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }

        void cSpinOpacity_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                cTrackOpacity.Value = (int)cSpinOpacity.Value;
                cTrackOpacity.RepaintElements();

                OpacityEvent();
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }

        private void OpacityEvent()
        {
            try
            {
                cSpinOpacity.SpinElement.TextBoxItem.Visibility = ElementVisibility.Visible;
                // This reverses the *100 in SetControls. For example, 50 becomes 0.5.
                float value = ((float)cSpinOpacity.Value) / 100;
                // prevOpacity is a double, so value is widened before the comparison.
                if (ShadowOpacityChanged != null && !bSuspendEvents && prevOpacity != value)
                {
                    ShadowOpacityChanged(value);
                    prevOpacity = value;
                }
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }

        /// <summary>
        /// Color is forwarded without a previous-value check, so every color change from the button
        /// is sent, together with the button's dragging flag.
        /// </summary>
        void cBtnColor_ColorChanged(System.Drawing.Color color, bool bDragging)
        {
            try
            {
                if (ShadowColorChanged != null && !bSuspendEvents)
                    ShadowColorChanged(color, bDragging);
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }
        #endregion


        #region Override methods
        /// <summary>
        /// Occurs when Form is shown.
        /// </summary>
        /// <param name="e">Event.</param>
        protected override void OnShown(EventArgs e)
        {
            try
            {
                // Each track bar value is stepped by one and back, ending on the value it had
                // before.
                base.OnShown(e);
                // When the value is already at Maximum, the step goes down and then back up, so
                // the value never leaves the range 0 to Maximum. For example, an opacity of 100
                // goes to 99 and back to 100.
                if (cTrackOffset.Value < cTrackOffset.Maximum) { cTrackOffset.Value++; cTrackOffset.Value--; }
                else { cTrackOffset.Value--; cTrackOffset.Value++; }
                if (cTrackAngle.Value < cTrackAngle.Maximum) { cTrackAngle.Value++; cTrackAngle.Value--; }
                else { cTrackAngle.Value--; cTrackAngle.Value++; }
                if (cTrackBlur.Value < cTrackBlur.Maximum) { cTrackBlur.Value++; cTrackBlur.Value--; }
                else { cTrackBlur.Value--; cTrackBlur.Value++; }
                if (cTrackOpacity.Value < cTrackOpacity.Maximum) { cTrackOpacity.Value++; cTrackOpacity.Value--; }
                else { cTrackOpacity.Value--; cTrackOpacity.Value++; }
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }
        #endregion


        #region Private methods
        /// <summary>
        /// The shadow check box itself is not touched, so the user can always turn the shadow back
        /// on.
        /// </summary>
        private void EnableControls(bool bEnabled)
        {
            try
            {
                cLabelOffset.Enabled = bEnabled;
                cLabelAngle.Enabled = bEnabled;
                cLabelBlur.Enabled = bEnabled;
                cLabelOpacity.Enabled = bEnabled;
                cLabelColor.Enabled = bEnabled;

                cSpinOffset.Enabled = bEnabled;
                cSpinAngle.Enabled = bEnabled;
                cSpinBlur.Enabled = bEnabled;
                cSpinOpacity.Enabled = bEnabled;
                cBtnColor.Enabled = bEnabled;
                cTrackOffset.Enabled = bEnabled;
                cTrackAngle.Enabled = bEnabled;
                cTrackBlur.Enabled = bEnabled;
                cTrackOpacity.Enabled = bEnabled;
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            try
            {
                // The base call runs first, so the form's own visibility handling is finished
                // before the undo step.
                base.OnVisibleChanged(e);

                // Showing the form begins an undo record for a shadow change, and hiding it
                // completes the record. Edits made while the form is open therefore fall between
                // these two calls.
                if (this.Visible)
                    cView.undo.AddSelected(UndoType.ShadowChange);
                else
                    cView.undo.Complete();
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }
        #endregion
    }
}
