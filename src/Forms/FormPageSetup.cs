/*
 * Runs a page setup dialog that keeps a page-size combo of presets plus Custom, a unit combo,
 * width and height spin edits and portrait/landscape radios in step, and reports changes to its
 * owner. OnActivated loads every control from Settings.Default; after that each control handler
 * sets bSkipEvents, updates the other controls through the Set* helpers, clears the flag and may
 * raise PageSizeChanged or UnitsChanged. Sizes travel as PageSizeData values stored on the combo
 * items, and the current unit and page size live in Settings.Default, written by SetUnits and
 * SendPageSizeChangedEvent. Each method catches its exceptions and shows them with
 * Messages.ShowErrorForm instead of passing them on.
 */
#region Namespaces

using System;
using System.Drawing;
using System.Windows.Forms;

using OBLARIA.App_Code;
using OBLARIA.Components;
using OBLARIA.Properties;

using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;

#endregion

namespace OBLARIA.Forms
{
    public partial class FormPageSetup : FormAero
    {
        /// <summary>
        /// Signature of UnitsChanged, which carries no data; the new unit is already in
        /// Settings.Default.units, written by SetUnits, when the event fires.
        /// </summary>
        public delegate void BlankEventHandler();
        /// <summary>
        /// Signature of PageSizeChanged: sizePage is the sizeDoc of the selected PageSizeData, the
        /// same form of size kept in Settings.Default.pageSize, and bRedraw is passed through from
        /// SendPageSizeChangedEvent, where every call here gives true.
        /// </summary>
        public delegate void PageSizeEventHandler(Size sizePage, bool bRedraw);

        /// <summary>
        /// Largest page side, in pixels, the spin edits accept; SetSpinParameters converts it into
        /// the current unit for their Maximum, and converts 100 pixels the same way for their
        /// Minimum.
        /// </summary>
        private const int maxPixels = 5000;
        /// <summary>
        /// Last entry of the page-size combo; its PageSizeData is replaced when the user picks
        /// Custom or when a size matches no other item.
        /// </summary>
        private Telerik.WinControls.UI.RadComboBoxItem itemCustom;
        public event PageSizeEventHandler PageSizeChanged;
        public event BlankEventHandler UnitsChanged;
        /// <summary>
        /// Re-entrancy guard: while true, every control handler returns at once and
        /// SendPageSizeChangedEvent raises nothing. Programmatic changes to the controls raise the
        /// same events as user input, so code sets this first.
        /// </summary>
        public bool bSkipEvents = false;
        private OBLARIA.Components.ViewControl cView;

        /// <summary>
        /// Fills both combos before attaching their SelectedIndexChanged handlers, so selection
        /// changes caused by loading items cannot reach the handlers. Control values are not set
        /// here; OnActivated does that.
        /// </summary>
        public FormPageSetup(Telerik.WinControls.RadElement _parentElement, Form form, ViewControl _cView)
        {
            try
            {
                cView = _cView;

                // initialize
                this.parentElement = _parentElement;
                this.parentForm = form;
                InitializeComponent();

                // load the page sizes combo
                cCboPageSize.Items.Add(new RadComboBoxItem("Letter: 8.5\" x 11\"", new PageSizeData(new SizeF(8.5F, 11F), GraphicsUnit.Inch)));
                cCboPageSize.Items.Add(new RadComboBoxItem("A4: 210 x 297 mm", new PageSizeData(new Size(210, 297), GraphicsUnit.Millimeter)));
                cCboPageSize.Items.Add(new RadComboBoxItem("A3: 297 x 420 mm", new PageSizeData(new Size(297, 420), GraphicsUnit.Millimeter)));
                cCboPageSize.Items.Add(new RadComboBoxItem("5\" x 7\"", new PageSizeData(new SizeF(5, 7), GraphicsUnit.Inch)));
                cCboPageSize.Items.Add(new RadComboBoxItem("8\" x 10\"", new PageSizeData(new SizeF(8, 10), GraphicsUnit.Inch)));
                cCboPageSize.Items.Add(new RadComboBoxItem("Scrapbook 8\" x 8\"", new PageSizeData(new SizeF(8, 8), GraphicsUnit.Inch)));
                cCboPageSize.Items.Add(new RadComboBoxItem("Scrapbook 12\" x 12\"", new PageSizeData(new SizeF(12, 12), GraphicsUnit.Inch)));
                cCboPageSize.Items.Add(new RadComboBoxItem("800 x 600 pixels", new PageSizeData(new SizeF(800, 600), GraphicsUnit.Pixel)));
                cCboPageSize.Items.Add(new RadComboBoxItem("1024 x 768 pixels", new PageSizeData(new SizeF(1024, 768), GraphicsUnit.Pixel)));
                cCboPageSize.Items.Add(new RadComboBoxItem("1280 x 800 pixels", new PageSizeData(new SizeF(1280, 800), GraphicsUnit.Pixel)));
                cCboPageSize.Items.Add(new RadComboBoxItem("1280 x 1024 pixels", new PageSizeData(new SizeF(1280, 1024), GraphicsUnit.Pixel)));
                cCboPageSize.Items.Add(new RadComboBoxItem("1440 x 900 pixels", new PageSizeData(new SizeF(1440, 900), GraphicsUnit.Pixel)));
                cCboPageSize.Items.Add(new RadComboBoxItem("1680 x 1050 pixels", new PageSizeData(new SizeF(1680, 1050), GraphicsUnit.Pixel)));
                cCboPageSize.Items.Add(new RadComboBoxItem("1920 x 1200 pixels", new PageSizeData(new SizeF(1920, 1200), GraphicsUnit.Pixel)));
                // Custom starts with the stored page size in GraphicsUnit.Document, the same unit
                // SetPageSizeCombo gives it when no item matches.
                this.itemCustom = new RadComboBoxItem("Custom", new PageSizeData(Settings.Default.pageSize, GraphicsUnit.Document));
                cCboPageSize.Items.Add(this.itemCustom);
                this.cCboPageSize.SelectedIndexChanged += new EventHandler(this.cCboPageSize_SelectedIndexChanged);

                // load the units combo
                cCboUnits.Items.Add(new RadComboBoxItem("inches", GraphicsUnit.Inch));
                cCboUnits.Items.Add(new RadComboBoxItem("mm", GraphicsUnit.Millimeter));
                cCboUnits.Items.Add(new RadComboBoxItem("pixels", GraphicsUnit.Pixel));
                this.cCboUnits.SelectedIndexChanged += new EventHandler(this.cCboUnits_SelectedIndexChanged);

                // set up page orientation events
                this.cRadioPortrait.ToggleStateChanged += this.cRadio_ToggleStateChanged;
                this.cRadioLandscape.ToggleStateChanged += this.cRadio_ToggleStateChanged;

                // attach spincontrol events
                this.cSpinWidth.ValueChanged += new EventHandler(this.cSpin_ValueChanged);
                this.cSpinHeight.ValueChanged += new EventHandler(this.cSpin_ValueChanged);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        #region Event declarations

        /// <summary>
        /// Runs on each activation, reloading all controls from Settings with bSkipEvents set so
        /// these changes raise no events. The order matters: SetSpinValues reads the item
        /// SetPageSizeCombo selected and the unit SetUnits stored, and clamps to limits
        /// SetSpinParameters set; SetOrientation then compares the finished spin values.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            try
            {
                // allow base
                base.OnActivated(e);

                // set user properties in the controls
                this.bSkipEvents = true;
                SetPageSizeCombo(Settings.Default.pageSize);
                SetUnits();
                SetSpinParameters();
                SetSpinValues();
                SetOrientation();
                this.bSkipEvents = false;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// When Custom is picked, its size is rebuilt from the spins and selected unit, so it
        /// starts from the size currently shown; spins and radios are then refreshed from the
        /// selected item.
        /// </summary>
        private void cCboPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // ignore callbacks while the controls are being set
                if (this.bSkipEvents == true) return;

                // The flag stays set while SetSpinValues and SetOrientation change spins and
                // radios, whose handlers would otherwise run; it is cleared before
                // SendPageSizeChangedEvent, which raises nothing while it is set.
                this.bSkipEvents = true;

                if (this.itemCustom == this.cCboPageSize.SelectedItem)
                {
                    this.itemCustom.Value = new PageSizeData(new SizeF((float)cSpinWidth.Value, (float)cSpinHeight.Value), (GraphicsUnit)cCboUnits.SelectedValue);
                }

                // resize interface
                SetSpinValues();
                SetOrientation();

                // set back to normal
                this.bSkipEvents = false;

                // send the page size changed event to our calling form
                SendPageSizeChangedEvent(true);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// SetUnits stores the new unit, then limits, decimal places and step are recomputed for it
        /// before the current page size is converted into it. Only UnitsChanged is raised here, not
        /// PageSizeChanged.
        /// </summary>
        private void cCboUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // no call backs
                if (this.bSkipEvents == true) return;
                this.bSkipEvents = true;

                // change the unit setting on the interface
                SetUnits();
                SetSpinParameters();
                SetSpinValues();
                SetOrientation();

                // set back to normal
                this.bSkipEvents = false;

                // send the units changed event to our calling form
                if (UnitsChanged != null) UnitsChanged();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// The size is rebuilt from both spins in the selected unit and its sizeDoc matched against
        /// the combo, so typing a preset's dimensions, in either order, selects that preset and
        /// anything else selects Custom holding this size.
        /// </summary>
        private void cSpin_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // normal only
                if (this.bSkipEvents == true) return;
                this.bSkipEvents = true;

                // set the page orientation
                PageSizeData pageSizeData = new PageSizeData(new SizeF((float)cSpinWidth.Value, (float)cSpinHeight.Value), (GraphicsUnit)cCboUnits.SelectedValue);
                // Selecting an item here reaches cCboPageSize_SelectedIndexChanged, which returns
                // at once because the flag is set.
                SetPageSizeCombo(pageSizeData.sizeDoc);
                SetOrientation();
                this.bSkipEvents = false;
                SendPageSizeChangedEvent(true);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// If the chosen orientation disagrees with the spins, the selected item's width and height
        /// are swapped and the spins rewritten from it; for example, choosing Portrait while the
        /// spins show 11 x 8.5 turns the item into 8.5 x 11 in the same unit. A square size matches
        /// both, so nothing is swapped.
        /// </summary>
        private void cRadio_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            try
            {
                // we don't want to get any answers back to this answer
                if (this.bSkipEvents == true) return;
                this.bSkipEvents = true;

                // After a swap the spins agree with the radios, so a later call for the same
                // change finds this condition false.
                if (cRadioPortrait.ToggleState == ToggleState.On && cSpinWidth.Value > cSpinHeight.Value ||
                    cRadioLandscape.ToggleState == ToggleState.On && cSpinWidth.Value < cSpinHeight.Value)
                {
                    RadComboBoxItem item = (RadComboBoxItem)cCboPageSize.SelectedItem;
                    PageSizeData pageSize = (PageSizeData)item.Value;
                    // The swap replaces the item's own value, so a preset stays rotated until it
                    // is swapped again.
                    item.Value = new PageSizeData(new SizeF(pageSize.size.Height, pageSize.size.Width), pageSize.units);
                    SetSpinValues();
                    this.bSkipEvents = false;
                    SendPageSizeChangedEvent(true);
                }
                // Needed for the path with no swap, which would otherwise leave the flag set.
                this.bSkipEvents = false;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Items are tried in order and the first whose sizeDoc equals pageSize is selected. An
        /// item matching only with width and height exchanged is rotated in place, size swapped and
        /// unit kept, then selected, so presets serve both orientations. With no match, Custom
        /// takes pageSize in GraphicsUnit.Document.
        /// </summary>
        private void SetPageSizeCombo(Size pageSize)
        {
            try
            {
                // find the proper setting in the oblaria settings combo
                bool bFound = false;
                foreach (RadComboBoxItem item in cCboPageSize.Items)
                {
                    PageSizeData data = (PageSizeData)item.Value;
                    if (data.sizeDoc == pageSize)
                    {
                        cCboPageSize.SelectedItem = item;
                        bFound = true;
                        break;
                    }
                    if (data.sizeDoc.Width == pageSize.Height && data.sizeDoc.Height == pageSize.Width)
                    {
                        item.Value = new PageSizeData(new SizeF(data.size.Height, data.size.Width), data.units);
                        cCboPageSize.SelectedItem = item;
                        bFound = true;
                        break;
                    }
                }
                if (!bFound)
                {
                    this.itemCustom.Value = new PageSizeData(pageSize, GraphicsUnit.Document);
                    cCboPageSize.SelectedItem = this.itemCustom;
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// When nothing is selected yet, the stored unit is selected; the selection is then written
        /// back to Settings, which SetSpinParameters and SetSpinValues read, so this must run
        /// before them.
        /// </summary>
        private void SetUnits()
        {
            // put the current unit setting in the combo box
            try
            {
                if (cCboUnits.SelectedValue == null)
                {
                    cCboUnits.SelectedValue = Settings.Default.units;
                }
                GraphicsUnit unit = (GraphicsUnit)cCboUnits.SelectedValue;
                Settings.Default.units = unit;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Both spins get the same range, the converted 100 pixels as Minimum and converted
        /// maxPixels as Maximum, then places and step by unit: pixels 0 places, step 1; inches 3
        /// places, step 0.1; millimetres 1 place, step 2.54. Any other unit keeps the previous
        /// places and step.
        /// </summary>
        private void SetSpinParameters()
        {
            try
            {
                GraphicsUnit unit = Settings.Default.units;
                SizeF size = ViewPage.ConvertPageSize(new PageSizeData(new SizeF(100, FormPageSetup.maxPixels), GraphicsUnit.Pixel), unit);
                this.cSpinWidth.Maximum = this.cSpinHeight.Maximum = (decimal)size.Height;
                this.cSpinWidth.Minimum = this.cSpinHeight.Minimum = (decimal)size.Width;

                if (unit == GraphicsUnit.Pixel)
                {
                    this.cSpinWidth.DecimalPlaces = this.cSpinHeight.DecimalPlaces = 0;
                    this.cSpinWidth.Increment = this.cSpinHeight.Increment = new decimal(1);
                }
                else if (unit == GraphicsUnit.Inch)
                {
                    this.cSpinWidth.DecimalPlaces = this.cSpinHeight.DecimalPlaces = 3;
                    // decimal(1, 0, 0, false, 1) is 1 with scale 1, that is 0.1.
                    this.cSpinWidth.Increment = this.cSpinHeight.Increment = new decimal(1, 0, 0, false, 1);
                }
                else if (unit == GraphicsUnit.Millimeter)
                {
                    this.cSpinWidth.DecimalPlaces = this.cSpinHeight.DecimalPlaces = 1;
                    // decimal(254, 0, 0, false, 2) is 254 with scale 2, that is 2.54.
                    this.cSpinWidth.Increment = this.cSpinHeight.Increment = new decimal(254, 0, 0, false, 2);
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Converts the selected item's size into the stored unit and clamps each side to the
        /// spin's limits, so SetSpinParameters must have set them for the same unit. A side
        /// converting above Maximum is shown as Maximum; the item itself is left unchanged.
        /// </summary>
        private void SetSpinValues()
        {
            try
            {
                GraphicsUnit unit = Settings.Default.units;
                PageSizeData pageSizeData = (PageSizeData)cCboPageSize.SelectedValue;
                SizeF size = ViewPage.ConvertPageSize(pageSizeData, unit);
                if ((decimal)size.Width > cSpinWidth.Maximum)
                {
                    cSpinWidth.Value = cSpinWidth.Maximum;
                }
                else if ((decimal)size.Width < cSpinWidth.Minimum)
                {
                    cSpinWidth.Value = cSpinWidth.Minimum;
                }
                else
                {
                    cSpinWidth.Value = (decimal)size.Width;
                }

                if ((decimal)size.Height > cSpinHeight.Maximum)
                {
                    cSpinHeight.Value = cSpinHeight.Maximum;
                }
                else if ((decimal)size.Height < cSpinHeight.Minimum)
                {
                    cSpinHeight.Value = cSpinHeight.Minimum;
                }
                else
                {
                    cSpinHeight.Value = (decimal)size.Height;
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Width not greater than height selects Portrait, so a square page shows Portrait;
        /// otherwise Landscape. Setting a ToggleState raises cRadio_ToggleStateChanged, so callers
        /// set bSkipEvents first.
        /// </summary>
        private void SetOrientation()
        {
            try
            {
                if (cSpinWidth.Value <= cSpinHeight.Value)
                {
                    this.cRadioPortrait.ToggleState = ToggleState.On;
                }
                else
                {
                    this.cRadioLandscape.ToggleState = ToggleState.On;
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Raises PageSizeChanged only when it has subscribers, bSkipEvents is clear and the
        /// selected sizeDoc differs from Settings.Default.pageSize, so an unchanged size raises
        /// nothing. The setting is updated first, so it already holds the new size when the event
        /// is raised.
        /// </summary>
        private void SendPageSizeChangedEvent(bool bRedraw)
        {
            try
            {
                // retrieve the data for the new page size, as it will be needed later
                PageSizeData pageSize = (PageSizeData)cCboPageSize.SelectedValue;

                // do not fire the event if this is a callback event
                if (PageSizeChanged != null && !this.bSkipEvents && Settings.Default.pageSize != pageSize.sizeDoc)
                {
                    // copy the settings to the application properties
                    Settings.Default.pageSize = pageSize.sizeDoc;

                    // send a message to the calling form
                    PageSizeChanged(pageSize.sizeDoc, bRedraw);
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Showing the dialog calls AddAll with UndoType.PageSetup on the view's undo object and
        /// hiding it calls Complete, so the two calls bracket the time the dialog is visible; with
        /// no view neither is called.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            try
            {
                if (this.Visible == true)
                {
                    if (this.cView != null)
                    {
                        this.cView.undo.AddAll(UndoType.PageSetup, true);
                    }
                }
                else
                {
                    if (this.cView != null)
                    {
                        this.cView.undo.Complete();
                    }
                }
                base.OnVisibleChanged(e);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        #endregion        
    }
}
