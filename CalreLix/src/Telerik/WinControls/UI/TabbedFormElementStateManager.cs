using Telerik.WinControls.Styles;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// Provides a factory implementation of the old RadItem.Class property semantics.
    /// </summary>
    public class TabbedFormElementStateManager : ItemStateManagerFactory
    {
        /// <summary>
        /// Adds a single state, IsTabbedFormActive, which holds while
        /// TabbedFormElement.IsFormActiveProperty is true. Themes can style it separately from the
        /// inactive form.
        /// </summary>
        protected override StateNodeBase CreateSpecificStates()
        {
            var tabbedFormActiveState = new StateNodeWithCondition("IsTabbedFormActive",
                new SimpleCondition(TabbedFormElement.IsFormActiveProperty, true));

            return tabbedFormActiveState;
        }
    }
}
