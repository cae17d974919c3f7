/*
 * Drop-down list element for an AutoCompleteSuggestHelper that opens its popup directly under the
 * helper owner's bounding rectangle, converted to screen coordinates.
 */
using System.Drawing;

namespace Telerik.WinControls.UI
{
    public class AutoCompleteSuggestDropDownListElement : RadDropDownListElement
    {
        private AutoCompleteSuggestHelper owner;

        public AutoCompleteSuggestDropDownListElement(AutoCompleteSuggestHelper owner)
        {
            this.owner = owner;
            
        }

        protected override Point GetPopupLocation(RadPopupControlBase popup)
        {
            Rectangle clientRect = owner.Owner.ControlBoundingRectangle;
            Point popupLocation = clientRect.Location;
            // Adding the height moves the point from the top-left to the bottom-left corner;
            // bounds at (10, 40) with height 20 give (10, 60).
            popupLocation.Y = popupLocation.Y +
                owner.Owner.ControlBoundingRectangle.Height;
            return
                 owner.Owner.ElementTree.Control.PointToScreen(popupLocation);
        }

    }
}
