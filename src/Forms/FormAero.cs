/*
 * Puts a form's own controls inside one themed AeroPanel, and hides the form instead of closing it
 * when it is closed or loses focus. OnControlAdded records each control added to the form. The
 * first OnLoad outside the designer moves those controls into a new panel. Unless AutoSize is on,
 * OnLoad also docks the panel and takes MinimumSize from the first AeroTableLayoutPanel in it. The
 * static SetMinSize and GetControlHeight size controls from one combo height, measured once for
 * the whole process. Unless bModalForm is set, OnClosing, DeactivateForm and OnDeactivate share
 * bCloseButton to decide how the parent form is treated once this one hides.
 */
using System;
using System.Windows.Forms;
using OBLARIA.App_Code;
using Telerik.WinControls;
using OBLARIA.Components;
using System.Collections;
using System.Drawing;
using System.ComponentModel.Design;
using System.ComponentModel;
using Telerik.WinControls.UI;

namespace OBLARIA.Forms
{
    public class FormAero : Form
    {
        #region Members
        public bool bAero;
        /// <summary>
        /// OnClosing sets this when a close request arrives uncancelled, and DeactivateForm can set
        /// it too. OnDeactivate clears it and then sends no synthetic mouse input.
        /// </summary>
        bool bCloseButton;
        public Form parentForm;
        public RadElement parentElement;
        /// <summary>
        /// When true, closing and deactivation keep the normal Form behaviour and none of the
        /// hiding logic runs.
        /// </summary>
        public bool bModalForm;

        static int controlHeight;
        static bool bControlHeight;

        /// <summary>
        /// Holds every control added to the form, in order, but OnLoad moves them into cPanel only
        /// on its first run.
        /// </summary>
        ArrayList aControls = new ArrayList();
        OBLARIA.Components.AeroPanel cPanel;
        bool bInitialized;

        public string ThemeName { get; set; }

        #endregion

        #region Basic Settings
        protected override void OnControlAdded(ControlEventArgs e)
        {
            try
            {
                base.OnControlAdded(e);
                if (e.Control == null) return;
                aControls.Add(e.Control);
            }

            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);
                // bInitialized makes the move happen only once. In the designer, the controls stay
                // directly on the form.
                if (!bInitialized && !DesignMode)
                {
                    bInitialized = true;
                    SuspendLayout();
                    cPanel = new OBLARIA.Components.AeroPanel();
                    foreach (Control c in aControls)
                    {
                        Controls.Remove(c);
                        cPanel.Controls.Add(c);
                    }
                    cPanel.Margin = new Padding(0);
                    cPanel.ThemeName = ThemeName;
                    cPanel.bAutoSize = AutoSize;
                    if (!AutoSize)
                    {
                        cPanel.Dock = DockStyle.Fill;
                        // GetMinimumSize reads cPanel, so it must run after the panel is filled.
                        // With AutoSize on, no minimum size is set.
                        MinimumSize = GetMinimumSize();
                    }
                    Controls.Add(cPanel);
                    ResumeLayout(false);
                }
            }

            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }
        #endregion

        /// <summary>
        /// Sets both Size and MinimumSize from the measured height times rows, and returns false
        /// when that height is 0. With height 20 and rows 2, the height becomes 40. An empty
        /// sizeDesign gives 40x40, but only for a control docked Fill; other controls are left as
        /// they are. bFixedWidth with a 100x20 design gives 100x40. Otherwise the width keeps the
        /// design's proportions: 40 / 20 * 100 = 200, giving 200x40.
        /// </summary>
        public static bool SetMinSize(Control c, Size sizeDesign, bool bFixedWidth, int rows, string themeName, bool bDesignMode)
        {
            try
            {
                c.SuspendLayout();
                int height = GetControlHeight(themeName);
                if (height == 0) return false;
                if (rows > 1) height *= rows;
                if (sizeDesign == Size.Empty)
                {
                    if (c.Dock == DockStyle.Fill)
                        c.Size = c.MinimumSize = new Size(height, height);
                }
                else if (bFixedWidth) c.Size = c.MinimumSize = new Size(sizeDesign.Width, height);
                else c.Size = c.MinimumSize = new Size((int)((float)height / (float)sizeDesign.Height * sizeDesign.Width), height);
                c.ResumeLayout(false);
                if (bDesignMode) c.Invalidate();
                return true;
            }

            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                return false;
            }
        }

        /// <summary>
        /// Adds the form's border and title size to the minimum of the first AeroTableLayoutPanel
        /// placed directly in cPanel. For example, a 300x200 panel minimum on a form whose Size is
        /// 16x39 larger than ClientSize gives 316x239. With no such panel, it returns Size.Empty.
        /// </summary>
        public Size GetMinimumSize()
        {
            try
            {
                foreach (Control c in cPanel.Controls)
                {
                    if (c is AeroTableLayoutPanel)
                    {
                        Size size = ((AeroTableLayoutPanel)c).GetMinSize();
                        return new Size(size.Width + (Size.Width - ClientSize.Width), size.Height + (Size.Height - ClientSize.Height));
                    }
                }
                return Size.Empty;
            }

            catch(Exception ex)
            {
                Messages.ShowErrorForm(ex);
                return Size.Empty;
            }
        }

        /// <summary>
        /// bControlHeight is set before measuring, so a failed measurement leaves 0 cached for
        /// every later call, and SetMinSize treats 0 as failure. After the first call, the theme
        /// name passed in has no effect. The fallback of 20 is returned only when an error occurs
        /// outside the inner guard.
        /// </summary>
        public static int GetControlHeight(string themeName)
        {
            try
            {
                if (!bControlHeight)
                {
                    bControlHeight = true;
                    OBLARIA.Components.AeroCombo c = new Components.AeroCombo();
                    c.Text = "Placeholder";
                    c.ThemeName = themeName;
                    Graphics g = null;
                    try
                    {
                        g = c.CreateGraphics();
                        controlHeight = c.Height;
                    }
                    catch { }
                    if (g != null) g.Dispose();
                    c.Dispose();
                }
                return controlHeight;
            }

            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                return 20;
            }
        }

        /// <summary>
        /// For non-modal forms, the close is always cancelled and the form is only hidden.
        /// bCloseButton records whether the request came in uncancelled before e.Cancel is forced
        /// to true and the Closing handlers run.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            try
            {
                if (bModalForm)
                {
                    base.OnClosing(e);
                    return;
                }
                if (!e.Cancel) bCloseButton = true;
                e.Cancel = true;
                base.OnClosing(e);
                Visible = false;
                return;
            }

            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }
        public void DeactivateForm(bool bCloseButton1)
        {
            try
            {
                bCloseButton = bCloseButton1;
                OnDeactivate(new EventArgs());
                return;
            }

            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }
        protected override void OnDeactivate(EventArgs e)
        {
            try
            {
                if (bModalForm)
                {
                    base.OnDeactivate(e);
                    return;
                }
                // While any nested ButtonColor's formColor is visible, the form stays shown and no
                // base deactivation is raised.
                if (FindOpenForm(Controls)) return;
                base.OnDeactivate(e);
                Visible = false;
                if (parentForm == null) return;
                if (parentForm.Bounds.Contains(Cursor.Position))
                {
                    parentForm.BringToFront();
                    // After a close request, the parent is only brought to the front, and the flag
                    // is reset.
                    if (bCloseButton)
                    {
                        bCloseButton = false;
                        return;
                    }
                    if (parentElement != null)
                    {
                        Rectangle rcParent = parentElement.RectangleToScreen(new Rectangle(Point.Empty, parentElement.Size));
                        if (rcParent.Contains(Cursor.Position)) return;
                    }
                    Rectangle r = parentForm.RectangleToScreen(parentForm.ClientRectangle);
                    // Sends synthetic mouse input at the cursor. It uses different flags when the
                    // cursor is over the parent's client area than when it is over the parent's
                    // border or title.
                    if (r.Contains(Cursor.Position))
                    {
                        DllSupport.mouse_event(0x0002, Cursor.Position.X, Cursor.Position.Y, 0, 25);
                    }
                    else
                    {
                        DllSupport.mouse_event(0x0006, Cursor.Position.X, Cursor.Position.Y, 0, 0);
                        DllSupport.mouse_event(0x0002, Cursor.Position.X, Cursor.Position.Y, 0, 0);
                    }
                    return;
                }
                return;
            }

            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }
        /// <summary>
        /// Searches all nested controls depth-first and stops at the first ButtonColor whose
        /// formColor is visible.
        /// </summary>
        bool FindOpenForm(Control.ControlCollection collection)
        {
            try
            {
                foreach (Control c in collection)
                {
                    if (c is ButtonColor)
                    {
                        ButtonColor bc = (ButtonColor)c;
                        if (bc.formColor.Visible) return true;
                    }
                    if (c.Controls.Count > 0)
                    {
                        if (FindOpenForm(c.Controls)) return true;
                    }
                }
                return false;
            }

            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                return false;
            }
        }
    }
}
