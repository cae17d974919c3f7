/*
 * Popup window for a RadTimeSpanPickerElement that hosts a time span content element inside its
 * sizing-grip dock layout, rescales itself when the owner's DPI has changed since the last
 * showing, and forwards mouse input to that content. The constructor gets the content from the
 * overridable CreateTimeSpanPickerContentElement and installs it through the ContentElement
 * setter, which swaps children in the dock layout. ShowPopupCore scales, sizes and shows the
 * window without activation, then brings it forward. Mouse down, move, up and wheel are first
 * offered to the content when it implements ITimeSpanPickerComponentMouse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Telerik.WinControls.UI;

namespace Telerik.WinControls
{
    public class RadTimeSpanPickerPopup : RadEditorPopupControlBase
    {
        /// <summary>
        /// Current content, kept in step with the child that the ContentElement setter adds to
        /// SizingGripDockLayout.
        /// </summary>
        private ITimeSpanPickerContentElement contentElement;

        public RadTimeSpanPickerPopup(RadTimeSpanPickerElement owner) : base(owner)
        {
            this.TabStop = false;

            // The factory is virtual and called from the constructor, so an override runs before a
            // derived class's constructor body and cannot rely on fields that body sets.
            this.ContentElement = this.CreateTimeSpanPickerContentElement(owner);

            this.SizingGrip.ShouldAspectRootElement = false;
            this.SizingGrip.ZIndex = 100;

        }

        /// <summary>
        /// Override to supply different content; the result must derive from RadElement or the
        /// ContentElement setter throws.
        /// </summary>
        protected virtual ITimeSpanPickerContentElement CreateTimeSpanPickerContentElement(RadTimeSpanPickerElement owner)
        {
            return new RadTimeSpanPickerContentElement(owner);
        }

        public virtual ITimeSpanPickerContentElement ContentElement
        {
            get
            {
                return this.contentElement;
            }
            set
            {
                if (this.contentElement == value)
                {
                    return;
                }

                // The interface alone is not enough: the content must be a RadElement to be placed
                // among the dock layout's children.
                if (!(value is RadElement))
                {
                    throw new ArgumentException("ContentElement must be an descendant of RadElement. {0} does not inherit from RadElement.", value.GetType().FullName);
                }

                // The previous content is removed before the new one is added, so swapping content
                // does not leave both in the popup.
                var contentElement = this.contentElement as RadElement;
                if (contentElement != null && this.SizingGripDockLayout.Children.Contains(contentElement))
                {
                    this.SizingGripDockLayout.Children.Remove(contentElement);
                }

                this.contentElement = value;
                this.SizingGripDockLayout.Children.Add(value as RadElement);
            }
        }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            base.SetBoundsCore(x, y, width, height, specified);
        }

        protected override void ShowPopupCore(Size size, Point location)
        {
            // Falls back to the popup's own factor when there is no owner element.
            var currentDpiScaleFactor = this.OwnerElement != null ? this.OwnerElement.DpiScaleFactor : this.dpiScaleFactor;
            var lastDpiScaleFactor = this.LastShowDpiScaleFactor;
            bool lastShowDpiScaleFactorIsEmpty = lastDpiScaleFactor.IsEmpty;

            // Rescales only when the factor differs from the one stored at the last showing.
            // Example: on a first show the empty stored factor is treated as 1x1, and an owner at
            // 1.5 gives a relative factor of 1.5, so a 200x100 size becomes 300x150; moving back
            // to a 1.0 screen later gives about 0.667.
            if (this.LastShowDpiScaleFactor != currentDpiScaleFactor)
            {
                if (lastShowDpiScaleFactorIsEmpty)
                {
                    this.LastShowDpiScaleFactor = new SizeF(1, 1);
                }

                SizeF relativeScaleFactor = new SizeF(this.OwnerElement.DpiScaleFactor.Width / this.LastShowDpiScaleFactor.Width, this.OwnerElement.DpiScaleFactor.Height / this.LastShowDpiScaleFactor.Height);

                // Stored before scaling so the next showing compares against the factor just
                // applied.
                this.LastShowDpiScaleFactor = currentDpiScaleFactor;

                this.Scale(relativeScaleFactor);
                size = TelerikDpiHelper.ScaleSize(size, relativeScaleFactor);
            }

            // Bounds use the possibly rescaled size at the requested screen location.
            this.SetBoundsCore(
                location.X,
                location.Y,
                size.Width,
                size.Height,
                BoundsSpecified.All);

            // Win32 ShowWindow command 4 shows the window without activating it, so the popup does
            // not take activation from the current window.
            NativeMethods.ShowWindow(this.Handle, 4);
            // Aero effects are refreshed only when desktop composition is on and the popup has
            // them enabled.
            if (DWMAPI.IsCompositionEnabled && this.EnableAeroEffects)
            {
                this.UpdateAeroEffectState();
            }


            ControlHelper.BringToFront(this.Handle, false);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Content that implements ITimeSpanPickerComponentMouse sees each mouse event before
            // the base handling; other content gets only the base behavior.
            var mouse = this.contentElement as ITimeSpanPickerComponentMouse;
            if (mouse != null)
            {
                mouse.CallOnMouseDown(e);
            }

            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            var mouse = this.contentElement as ITimeSpanPickerComponentMouse;
            if (mouse != null)
            {
                mouse.CallOnMouseMove(e);
            }

            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            var mouse = this.contentElement as ITimeSpanPickerComponentMouse;
            if (mouse != null)
            {
                mouse.CallOnMouseUp(e);
            }

            base.OnMouseUp(e);
        }

        public override bool OnMouseWheel(Control target, int delta)
        {
            var mouse = this.contentElement as ITimeSpanPickerComponentMouse;
            if (mouse != null)
            {
                // The wheel call carries no position, so the current cursor position is read and
                // converted to popup client coordinates to build the event args, with zero clicks
                // and the buttons held right now.
                var x = Control.MousePosition.X;
                var y = Control.MousePosition.Y;

                var pcp = this.PointToClient(new Point(x, y));

                var e = new MouseEventArgs(Control.MouseButtons, 0, pcp.X, pcp.Y, delta);
                // When the content takes the wheel, its result is returned and the base handler is
                // skipped.
                return mouse.CallOnMouseWheel(e);
            }

            return base.OnMouseWheel(target, delta);
        }
    }
}
