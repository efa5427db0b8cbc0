/*
 * Implements a panel docked to one edge whose inner padding strip works as a draggable divider for
 * resizing it. Mouse down on the divider records the cursor's screen point and the bounds. Each
 * later mouse move recomputes the bounds from that pair through DragDivider, and mouse up ends the
 * drag. The Dragging event may adjust the new rectangle by reference before it is applied. When
 * dividerPercent is set, AutoSizeDivider ties the height to a fraction of the parent's height.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Telerik.WinControls.UI;
using Telerik.WinControls.Primitives;

namespace OBLARIA.Components
{
	public class DockBar : AeroPanel
	{
		/// <summary>
		/// A negative value turns proportional sizing off. AutoSizeDivider applies the value when
		/// it is zero or above, while DragDivider only refreshes it when it is above zero.
		/// </summary>
		public float dividerPercent = -1.0f;

		/// <summary>
		/// Handlers receive the proposed bounds by reference and may change them before they are
		/// assigned.
		/// </summary>
		public delegate void DraggingHandler(object sender, ref Rectangle rcBounds);
		public event DraggingHandler Dragging;
		public event EventHandler DragStarted;
		public event EventHandler DragStopped;

		public DockBar() : base() {
		}

		public override string ThemeClassName {
			get { return typeof(RadPanel).FullName; }
		}

		protected override void OnThemeChanged() {
			try {
				base.OnThemeChanged();
				// Assumes the panel element's first child is the fill and its second is the
				// border. Any other order makes these casts throw into the handler below.
				FillPrimitive fill = (FillPrimitive)PanelElement.Children[0];
				BorderPrimitive border = (BorderPrimitive)PanelElement.Children[1];
				border.TopWidth = 0.0f;
				border.BottomWidth = 0.0f;

				if((Dock == DockStyle.Top) || (Dock == DockStyle.Bottom)) {
					border.RightWidth = 0.0f;
					border.LeftWidth = 0.0f;
					// For top and bottom bars the whole themed panel element is hidden, not just
					// its side borders.
					PanelElement.Visibility = Telerik.WinControls.ElementVisibility.Hidden;
				} else if(Dock == DockStyle.Left) {
					border.LeftWidth = 0.0f;
					fill.Margin = new Padding(-1, -1, 0, 0);
				} else if(Dock == DockStyle.Right) {
					border.RightWidth = 0.0f;
					fill.Margin = new Padding(0, -1, -1, 0);
				}
			} catch(Exception x) {
				App_Code.Messages.ShowErrorForm(x);
			}
		}

		protected override void OnPaint(PaintEventArgs e) {
			try {
				base.OnPaint(e);

				e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

				// Nine 2x2 dots spaced 4 pixels apart start 18 pixels before the centre. For
				// example, a Top bar 200 wide and 40 high with bottom padding 6 starts at X 82, Y
				// 37, and its last dot sits at X 114.
				RectangleF Dot = new RectangleF(0, 0, 0, 0);
				if(Dock == DockStyle.Top) {
					Dot = new RectangleF((Size.Width / 2) - 18, Size.Height - (Padding.Bottom / 2), 2, 2);
				} else if(Dock == DockStyle.Bottom) {
					Dot = new RectangleF((Size.Width / 2) - 18, (Padding.Top / 2) - 1, 2, 2);
				} else if(Dock == DockStyle.Right) {
					Dot = new RectangleF((Padding.Left / 2) - 1, (Size.Height / 2) - 18, 2, 2);
				} else if(Dock == DockStyle.Left) {
					Dot = new RectangleF(Size.Width - (Padding.Right / 2) - 3, (Size.Height / 2) - 18, 2, 2);
				}

				for(int i = 0; i < 9; i++) {
					// highlight
					RectangleF Highlight = new RectangleF(
						Dot.X + 0.1f,
						Dot.Y + 0.1f,
						2, 2);
					// A white square offset by a tenth of a pixel is drawn under each black dot,
					// so with antialiasing a faint light edge shows.
					e.Graphics.FillRectangle(Brushes.White, Highlight);
					e.Graphics.FillRectangle(Brushes.Black, Dot);

					if((Dock == DockStyle.Top) || (Dock == DockStyle.Bottom)) {
						Dot.X += 4.0f;
					} else {
						Dot.Y += 4.0f;
					}
				}
			} catch(Exception x) {
				App_Code.Messages.ShowErrorForm(x);
			}
		}

		protected bool IsMouseOverFrame(int x, int y) {
			try {
				// The frame is the padding strip on the docked edge itself. For docks not handled
				// here, such as Fill, the rectangle stays empty, so the method returns false.
				Rectangle rcFrame = Rectangle.FromLTRB(0, 0, 0, 0);
				if(Dock == DockStyle.Left) {
					rcFrame = Rectangle.FromLTRB(0, 0, Padding.Left, Size.Height);
				} else if(Dock == DockStyle.Right) {
					rcFrame = Rectangle.FromLTRB(Size.Width - Padding.Right, 0, Size.Width, Size.Height);
				} else if(Dock == DockStyle.Top) {
					rcFrame = Rectangle.FromLTRB(0, 0, Size.Width,  Padding.Top);
				} else if(Dock == DockStyle.Bottom) {
					rcFrame = Rectangle.FromLTRB(0, Size.Height - Padding.Bottom, Size.Width, Size.Height);
				}

				return rcFrame.Contains(new Point(x, y));
			} catch(Exception x2) {
				App_Code.Messages.ShowErrorForm(x2);
				return false;
			}
		}

		protected bool IsMouseOverDivider(int x, int y) {
			try {
				// The divider is the padding strip on the side opposite the docked edge, for
				// example the rightmost Padding.Right columns of a Left-docked bar.
				Rectangle rcFrame = Rectangle.FromLTRB(0, 0, 0, 0);
				if(Dock == DockStyle.Left) {
					rcFrame = Rectangle.FromLTRB(Size.Width - Padding.Right, 0, Size.Width, Size.Height);
				} else if(Dock == DockStyle.Right) {
					rcFrame = Rectangle.FromLTRB(0, 0, Padding.Left, Size.Height);
				} else if(Dock == DockStyle.Top) {
					rcFrame = Rectangle.FromLTRB(0, Size.Height - Padding.Bottom, Size.Width, Size.Height);
				} else if(Dock == DockStyle.Bottom) {
					rcFrame = Rectangle.FromLTRB(0, 0, Size.Width, Padding.Top);
				}

				return rcFrame.Contains(new Point(x, y));
			} catch(Exception x2) {
				App_Code.Messages.ShowErrorForm(x2);
				return false;
			}
		}

		/// <summary>
		/// Drag state written by OnMouseDown: the active flag, the cursor's start point in screen
		/// coordinates, and the bounds at that moment.
		/// </summary>
		bool bDraggingDivider;
		Point ptStart;
		Rectangle rcStart;
		protected void DragDivider(int x, int y) {
			try {
				// Just considering docked dockbars for now
				if(TopLevelControl == null) {
					return;
				}

				// The delta is measured in screen coordinates from the starting point, not from
				// the previous move, so it stays correct even as right and bottom bars move their
				// own origin.
				Point ptCurPos = this.PointToScreen(new Point(x, y));
				Rectangle rcNewFrame = rcStart;
				Point delta = new Point(ptCurPos.X - ptStart.X, ptCurPos.Y - ptStart.Y);
				if(Dock == DockStyle.Left) {
					rcNewFrame.Width += delta.X;
					if(rcNewFrame.Width < MinimumSize.Width) {
						rcNewFrame.Width = MinimumSize.Width;
					}
				} else if(Dock == DockStyle.Right) {
					// Right and bottom bars move their near edge with the cursor and shrink by the
					// same amount, so their far edge stays fixed. For example, X 500 and width 200
					// with a delta of +50 give X 550 and width 150.
					rcNewFrame.X += delta.X;
					rcNewFrame.Width -= delta.X;
					if(rcNewFrame.Width < MinimumSize.Width) {
						// After clamping, X moves back by the shortfall so the far edge stays at
						// 700. For example, with a minimum of 100, X 640 and width 60 become X 600
						// and width 100.
						rcNewFrame.X = rcNewFrame.X - (MinimumSize.Width - rcNewFrame.Width);
						rcNewFrame.Width = MinimumSize.Width;
					}
				} else if(Dock == DockStyle.Top) {
					rcNewFrame.Height += delta.Y;
					if(rcNewFrame.Height < MinimumSize.Height) {
						rcNewFrame.Height = MinimumSize.Height;
					}
				} else if(Dock == DockStyle.Bottom) {
					rcNewFrame.Y += delta.Y;
					rcNewFrame.Height -= delta.Y;
					if(rcNewFrame.Height < MinimumSize.Height) {
						rcNewFrame.Y = rcNewFrame.Y - (MinimumSize.Height - rcNewFrame.Height);
						rcNewFrame.Height = MinimumSize.Height;
					}
					// Only the bottom bar has an upper limit: the parent's height less half the
					// minimum height. For example, a parent 600 high with a minimum of 80 gives
					// 560. The excess goes into Y so the bottom edge stays fixed.
					int heightMax = Parent.Height - (MinimumSize.Height / 2);
					if(rcNewFrame.Height > heightMax) {
						rcNewFrame.Y += rcNewFrame.Height - heightMax;
						rcNewFrame.Height = heightMax;
					}

				}

				if(Dragging != null) {
					Dragging(this, ref rcNewFrame);
				}

				// Records the new height as a fraction of the parent's height, for example 150 of
				// 600 gives 0.25.
				if(dividerPercent > 0.0f) {
					dividerPercent = (float)rcNewFrame.Height / (float)(Parent.Height);
				}

				Bounds = rcNewFrame;
				// Processes pending paints at once so the resize shows while the drag is still
				// going on.
				TopLevelControl.Update();
			} catch(Exception x2) {
				App_Code.Messages.ShowErrorForm(x2);
			}
		}

		public void AutoSizeDivider(Object sender, EventArgs e) {
			try {
				if(dividerPercent >= 0.0f) {
					// The EventHandler signature lets this be attached directly to an event. For
					// example, 0.25 of a parent 800 high gives a height of 200.
					Height = (int)(Parent.Height * dividerPercent);
				}
			} catch(Exception x) {
				App_Code.Messages.ShowErrorForm(x);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e) {
			try {
				base.OnMouseMove(e);
				// The sizing cursor stays while dragging, even after the pointer leaves the
				// divider strip.
				if(IsMouseOverDivider(e.X, e.Y) || bDraggingDivider) {
					if((Dock == DockStyle.Top) || (Dock == DockStyle.Bottom)) {
						Cursor = Cursors.SizeNS;
					} else {
						Cursor = Cursors.SizeWE;
					}
					if(bDraggingDivider) {
						DragDivider(e.X, e.Y);
					}
				} else {
					Cursor = Cursors.Default;
				}
			} catch(Exception x) {
				App_Code.Messages.ShowErrorForm(x);
			}
		}

		protected override void OnMouseLeave(EventArgs e) {
			try {
				Cursor = Cursors.Default;
				base.OnMouseLeave(e);
			} catch(Exception x) {
				App_Code.Messages.ShowErrorForm(x);
			}
		}

		protected override void OnMouseDown(MouseEventArgs e) {
			try {
				if(TopLevelControl == null) {
					return;
				}

				if(IsMouseOverDivider(e.X, e.Y)) {
					if(DragStarted != null) {
						DragStarted(this, null);
					}
					bDraggingDivider = true;
					ptStart = PointToScreen(e.Location);
					rcStart = Bounds;
				}
				base.OnMouseDown(e);
			} catch(Exception x) {
				App_Code.Messages.ShowErrorForm(x);
			}
		}

		protected override void OnMouseUp(MouseEventArgs e) {
			try {
				if(bDraggingDivider) {
					if(DragStopped != null) {
						DragStopped(this, null);
					}
					bDraggingDivider = false;
				}
				base.OnMouseUp(e);
			} catch(Exception x) {
				App_Code.Messages.ShowErrorForm(x);
			}
		}
	}
}
