/*
 * Returns the built-in English text for each tab menu string id. The ids are the constants in
 * RadTabbedFormControlStringId, and any other id gets an empty string.
 */
using Telerik.WinControls.Localization;
namespace Telerik.WinControls.UI.Localization
{
    /// <summary>
    /// The base type is generic over this class itself.
    /// </summary>
    public class RadTabbedFormControlLocalizationProvider : LocalizationProvider<RadTabbedFormControlLocalizationProvider>
    {
        public override string GetLocalizedString(string id)
        {
            // Matching a C# string switch is ordinal and case-sensitive, and a null id falls
            // through to the default branch.
            switch (id)
            {
                case RadTabbedFormControlStringId.NewTabMenuTtem:
                    return "New tab";
                case RadTabbedFormControlStringId.PinTabMenuTtem:
                    return "Pin tab";
                case RadTabbedFormControlStringId.CloseTabMenuTtem:
                    return "Close tab";
                case RadTabbedFormControlStringId.CloseOtherTabsMenuTtem:
                    return "Close other tabs";
                case RadTabbedFormControlStringId.CloseRightTabsMenuTtem:
                    return "Close tabs to the right";
                case RadTabbedFormControlStringId.UnpinTabMenuTtem:
                    return "Unpin tab";
                // Unknown ids return empty text instead of throwing.
                default:
                    return string.Empty;
            }
        }
    }
    /// <summary>
    /// Each constant's value equals its own identifier. As const fields, the values are compiled
    /// into calling code, so changing one requires those callers to be rebuilt.
    /// </summary>
    public class RadTabbedFormControlStringId
    {
        public const string NewTabMenuTtem = "NewTabMenuTtem";
        public const string PinTabMenuTtem = "PinTabMenuTtem";
        public const string CloseTabMenuTtem = "CloseTabMenuTtem";
        public const string CloseOtherTabsMenuTtem = "CloseOtherTabsMenuTtem";
        public const string CloseRightTabsMenuTtem = "CloseRightTabsMenuTtem";
        public const string UnpinTabMenuTtem = "UnpinTabMenuTtem";
    }
}
