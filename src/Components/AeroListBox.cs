/*
 * A scrollable panel that works as a single-selection list of toggle buttons stacked top-down in
 * an auto-sizing FlowLayoutPanel. The selection is never stored in a field: it is whichever button
 * is in the On state, and its index is that button's position in the flow's Controls collection.
 * AddItem wires every button to two handlers that keep one button On: the changing handler refuses
 * to turn the selected button Off, and the changed handler turns the others Off and raises
 * SelectedIndexChanged. SetMinSize runs on the first load to give all buttons one width and to
 * size the panel.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Telerik.WinControls.UI;
using Telerik.WinControls.Enumerations;
using OBLARIA.App_Code;

namespace OBLARIA.Components
{
    public class AeroListBox : RadScrollablePanel
    {
        #region Fields (4) 

        /// <summary>
        /// Holds the items; every child must be a RadToggleButton, because each lookup below casts
        /// or enumerates the controls as that type.
        /// </summary>
        FlowLayoutPanel cFlow = new FlowLayoutPanel();

        /// <summary>
        /// Subscribers of SelectedIndexChanged; invoked only from cButton_ToggleStateChanged, with
        /// the newly checked button as sender.
        /// </summary>
        private EventHandler selectedIndexChangedHandler;
        /// <summary>
        /// Set while cButton_ToggleStateChanged turns the other buttons Off, so neither toggle
        /// handler reacts to those changes.
        /// </summary>
        private bool bSkipEvents = false;
        private bool bInitialized = false;
        
        #endregion Fields 

        #region Events (1) 
        /// <summary>
        /// Raised only when a button reaches the On state, not when the selection is cleared.
        /// </summary>
        public event EventHandler SelectedIndexChanged
        {
            add
            {
                selectedIndexChangedHandler = (EventHandler)Delegate.Combine(selectedIndexChangedHandler, value);
            }
            remove
            {
                selectedIndexChangedHandler = (EventHandler)Delegate.Remove(selectedIndexChangedHandler, value);
            }
        }
        #endregion Events 

        #region Properties (3) 
        /// <summary>
        /// Returns -1 when no button is On; the setter does nothing in the designer.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return GetSelectedIndex();
            }
            set
            {
                if (!DesignMode)
                    SetSelectIndex(value);
            }
        }

        public object SelectedValue
        {
            get
            {
                return GetSelectedValue();
            }
            set
            {
                if (!DesignMode)
                    SetSelectedValue(value);
            }
        }

        /// <summary>
        /// Number of items added through AddItem.
        /// </summary>
        public int Count
        {
            get
            {
                return cFlow.Controls.Count;
            }
        }
        #endregion Properties 
        #region Constructors (1) 
        public AeroListBox()
        {
            try
            {
                PanelContainer.Padding = new Padding(5);
                // GrowAndShrink lets the flow follow its buttons, so its preferred size is what
                // SetMinSize measures.
                cFlow.AutoSize = true;
                cFlow.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                cFlow.FlowDirection = FlowDirection.TopDown;
                // Placed inside the 5-pixel padding set on the line above.
                cFlow.Location = new Point(PanelContainer.Padding.Left, PanelContainer.Padding.Top);
                this.PanelContainer.Controls.Add(cFlow);
                // There is a bug in controll invalidation call while control is in the process of scrolling
                VerticalScrollbar.Scroll += VerticalScrollbar_Scroll;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }
        #endregion Constructors 

        #region Methods (13) 


        /// <summary>
        /// Reports the RadScrollablePanel type name so this subclass uses the theme styling defined
        /// for RadScrollablePanel.
        /// </summary>
        public override string ThemeClassName
        {
            get { return typeof(RadScrollablePanel).FullName; }
        }

        /// <summary>
        /// Repaints the scrollbar and the item flow right away on each scroll step instead of
        /// waiting for the next paint pass.
        /// </summary>
        void VerticalScrollbar_Scroll(object sender, ScrollEventArgs e)
        {
            try
            {
                VerticalScrollbar.RepaintElements();
                cFlow.Update();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        protected override void OnLoad(Size desiredSize)
        {
            try
            {
                base.OnLoad(desiredSize);
                // The flag keeps SetMinSize to the first load; items added later need an explicit
                // SetMinSize call.
                if (!bInitialized)
                {
                    // Chnge minimum size to avoid hight flicker
                    bInitialized = true;
                    SetMinSize();
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }

        }

        /// <summary>
        /// Returns the position of the first button in the On state, or -1 when none is On or a
        /// child is not a toggle button.
        /// </summary>
        private int GetSelectedIndex()
        {
            try
            {
                for (int i = 0; i < this.cFlow.Controls.Count; i++)
                {
                    RadToggleButton button = (RadToggleButton)this.cFlow.Controls[i];
                    if (button.ToggleState == Telerik.WinControls.Enumerations.ToggleState.On)
                        return i;
                }
                return -1;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                return -1;
            }

        }

        /// <summary>
        /// An index outside 0..Count-1 matches no button, so every button is set Off.
        /// </summary>
        private void SetSelectIndex(int index)
        {
            try
            {
                for (int i = 0; i < this.cFlow.Controls.Count; i++)
                {
                    RadToggleButton button = (RadToggleButton)this.cFlow.Controls[i];
                    // Skin not uncheck old value, so 2 buttons could be checked
                    if (index == i)
                        button.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
                    else
                        button.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        private object GetSelectedValue()
        {
            try
            {
                foreach (RadToggleButton button in this.cFlow.Controls)
                    if (button.ToggleState == Telerik.WinControls.Enumerations.ToggleState.On)
                        return button.Tag;
                return null;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                return null;
            }
        }

        /// <summary>
        /// Uses object.Equals, so a null value matches a button whose Tag is null; only the first
        /// match is switched On, and no match leaves the state unchanged.
        /// </summary>
        private void SetSelectedValue(object value)
        {
            try
            {
                foreach (RadToggleButton button in this.cFlow.Controls)
                    if (object.Equals(button.Tag, value))
                    {
                        button.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
                        break;
                    }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Returns the first button that is On, or null when none is; the changing handler uses it
        /// to find the current selection.
        /// </summary>
        private RadToggleButton GetSelectItem()
        {
            try
            {
                foreach (RadToggleButton button in this.cFlow.Controls)
                    if (button.ToggleState == Telerik.WinControls.Enumerations.ToggleState.On)
                        return button;
                return null;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                return null;
            }
        }

        /// <summary>
        /// Appends one item at the end of the list; its value is kept in Tag and is what
        /// SelectedValue returns and matches.
        /// </summary>
        public void AddItem(string text, Image image, object value)
        {
            try
            {
                RadToggleButton button = new RadToggleButton();
                button.Text = text;
                button.Tag = value;
                button.Image = image;
                button.TextImageRelation = TextImageRelation.ImageAboveText;
                button.ImageAlignment = ContentAlignment.BottomCenter;
                button.TextAlignment = ContentAlignment.TopCenter;
                // Zero margin makes the buttons stack with no gap between them.
                button.Margin = new Padding(0);
                button.AutoSize = true;
                // Copies the list's current theme, so the button is styled like the list when it
                // is added.
                button.ThemeName = ThemeName;
                button.ToggleStateChanged += cButton_ToggleStateChanged;
                button.ToggleStateChanging += cButton_ToggleStateChanging;
                cFlow.Controls.Add(button);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Only a change to On acts: it turns every other button Off while the skip flag is set,
        /// then notifies subscribers.
        /// </summary>
        void cButton_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            try
            {
                if (bSkipEvents)
                    return;
                // After state change fetch button on thee On state and uncheck the other
                if (args.ToggleState != ToggleState.On)
                    return;
                // Without the flag, turning the old selection Off here would be cancelled by
                // cButton_ToggleStateChanging.
                bSkipEvents = true;
                foreach (RadToggleButton button in this.cFlow.Controls)
                    if (button != sender)
                        button.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
                bSkipEvents = false;
                if (selectedIndexChangedHandler != null)
                    selectedIndexChangedHandler(sender, new EventArgs());
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        protected override void OnThemeChanged()
        {
            try
            {
                base.OnThemeChanged();
                // Set after the base call, so it applies once the theme has been processed.
                RootElement.Padding = new Padding(2);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Cancels turning the selected button Off, so clicking the checked item again keeps it
        /// checked and the list never ends up empty by a click.
        /// </summary>
        void cButton_ToggleStateChanging(object sender, StateChangingEventArgs args)
        {
            try
            {
                if (bSkipEvents)
                    return;
                RadToggleButton button = (RadToggleButton)sender;
                if (button == GetSelectItem() && args.NewValue == Telerik.WinControls.Enumerations.ToggleState.Off)
                    args.Canceled = true;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Gives every button the flow's preferred width and makes the panel's minimum size fit
        /// that width and the tallest button, plus the panel's border and padding.
        /// </summary>
        public void SetMinSize()
        {
            try
            {
                // We need to set minimum size to the control because with height changes allow the scrollbar update
                // Change with is not a problem, because it is not flickering
                Size sizeMinimum = cFlow.GetPreferredSize(Size.Empty);
                // Remove for this time incorrect height of the control
                sizeMinimum.Height = 0;
                // Walk through all control and retrieve the larges size
                foreach (RadToggleButton button in this.cFlow.Controls)
                {
                    // Setting this width on all buttons makes them equally wide.
                    button.MinimumSize = new Size(sizeMinimum.Width, 0);
                    if (button.Height > sizeMinimum.Height)
                        sizeMinimum.Height = button.Height;
                }
                // Example: flow width 120, tallest button 60, panel 150x100 with container 146x96
                // and padding 5 gives 120+4+10 = 134 by 60+4+10 = 78.
                Size sizeMin = new Size(sizeMinimum.Width + (Size.Width - PanelContainer.Width) + PanelContainer.Padding.Horizontal,
                                        sizeMinimum.Height + (Size.Height - PanelContainer.Height) + PanelContainer.Padding.Vertical);


                // If size changes need to apply the changes to this control
                if (sizeMin != MinimumSize)
                {
                    // Both minimum and current size are set, so the panel is resized to the
                    // minimum whenever it changes.
                    MinimumSize = sizeMin;
                    Size = sizeMin;
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
             

        }
        #endregion Methods 
    }
}
