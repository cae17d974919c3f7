/*
 * A StackLayoutPanel subclass with no added behavior; its empty constructor only runs the base
 * constructor.
 */
using Telerik.WinControls.Layouts;

namespace Telerik.WinControls.UI
{
	public class FlightStackLayoutPanel : StackLayoutPanel
	{
		public FlightStackLayoutPanel()
		{
		}
	}
}
