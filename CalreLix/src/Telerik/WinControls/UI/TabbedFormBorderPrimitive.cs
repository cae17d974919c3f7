/*
 * Draws the caption border of a tabbed form by finding the tabbed form control among the host
 * control's children and reading the caption fill, the border and the caption element from it.
 * GetCaptionControl finds that control once, caches it in ownerControl and, on that first find,
 * subscribes to property changes of the fill, the caption and the tabs element; the other getters
 * all go through it. Caption height and tab height changes cause a repaint. On disposal the
 * caption and tabs handlers are detached while the owner control is still alive.
 */
using System.Windows.Forms;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.Layouts;
using Telerik.WinControls.Design;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// This class draws the caption border elements for the TabbedForm when the <see cref="ISupportTabbedForm.IsTabbedFormElement"/>
    /// is true.
    /// </summary>
    public class TabbedFormBorderPrimitive : FormCaptionBorderPrimitive
    {
        #region Overrides

        internal override Control GetCaptionControl()
        {
            // The scan runs only while nothing is cached; if no child is a RadTabbedFormControl,
            // the result stays null and the scan repeats on the next call.
            if (this.ownerControl == null)
            {
                foreach (Control control in this.ElementTree.Control.Controls)
                {
                    if (control is RadTabbedFormControl)
                    {
                        RadTabbedFormControl tabbedForm = control as RadTabbedFormControl;
                        // This must be assigned before the two getter calls below, because both
                        // call back into this method; with the field still null they would start
                        // the scan again and recurse without end.
                        this.ownerControl = tabbedForm;

                        FillPrimitive fillElement = this.GetCaptionFillElement();
                        if (fillElement != null)
                        {
                            fillElement.PropertyChanged += this.OnCaptionFillPropertyChanged;
                        }

                        RadTabbedFormControlCaption captionElement = this.GetCaptionElement() as RadTabbedFormControlCaption;
                        if (captionElement != null)
                        {
                            captionElement.RadPropertyChanged += this.OnCaptionElementRadPropertyChanged;
                            if (captionElement.TabbedFormControlTabsElement != null)
                            {
                                captionElement.TabbedFormControlTabsElement.RadPropertyChanged += this.OnTabsElementRadPropertyChanged;
                            }
                        }
                        // Only the first matching child is used.
                        break;
                    }
                }
            }

            return this.ownerControl;
        }

        /// <summary>
        /// Returns null when no tabbed form control is found; the border and caption getters follow
        /// the same pattern.
        /// </summary>
        internal override FillPrimitive GetCaptionFillElement()
        {
            RadTabbedFormControl form = this.GetCaptionControl() as RadTabbedFormControl;
            if (form != null)
            {
                return form.TabbedFormControlElement.CaptionFill;
            }

            return null;
        }

        internal override BorderPrimitive GetCaptionBorderElement()
        {
            RadTabbedFormControl form = this.GetCaptionControl() as RadTabbedFormControl;
            if (form != null)
            {
                return form.TabbedFormControlElement.CaptionBorder;
            }

            return null;
        }

        internal override RadElement GetCaptionElement()
        {
            RadTabbedFormControl form = this.GetCaptionControl() as RadTabbedFormControl;
            if (form != null)
            {
                return form.TabbedFormControlElement.TabbedFormCaption;
            }

            return null;
        }

        /// <summary>
        /// Repaints only when the caption height changes; other caption properties are ignored.
        /// </summary>
        protected virtual void OnCaptionElementRadPropertyChanged(object sender, RadPropertyChangedEventArgs e)
        {
            if (e.Property == RadTabbedFormControlCaption.CaptionHeightProperty)
            {
                this.Invalidate();
            }
        }

        /// <summary>
        /// Repaints only when the tab height changes.
        /// </summary>
        protected virtual void OnTabsElementRadPropertyChanged(object sender, RadPropertyChangedEventArgs e)
        {
            if (e.Property == RadTabbedFormControlTabsElement.TabHeightProperty)
            {
                this.Invalidate();
            }
        }

        protected override void DisposeManagedResources()
        {
            // Handlers are detached only when an owner was found and is neither disposing nor
            // disposed; otherwise this goes straight to the base cleanup.
            if (this.ownerControl != null && !this.ownerControl.Disposing && !this.ownerControl.IsDisposed)
            {
                RadTabbedFormControlCaption captionElement = this.GetCaptionElement() as RadTabbedFormControlCaption;
                if (captionElement != null)
                {
                    captionElement.RadPropertyChanged -= this.OnCaptionElementRadPropertyChanged;
                    if (captionElement.TabbedFormControlTabsElement != null)
                    {
                        captionElement.TabbedFormControlTabsElement.RadPropertyChanged -= this.OnTabsElementRadPropertyChanged;
                    }
                }
            }

            base.DisposeManagedResources();
        }

        #endregion
    }
}
