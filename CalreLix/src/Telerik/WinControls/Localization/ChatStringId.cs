/*
 * Holds string identifiers for chat texts, each constant equal to its own name, used as keys for
 * the message prompt, overlay buttons and flight card labels.
 */
namespace Telerik.WinControls.Localization
{
    public static class ChatStringId
    {
        public const string TypeAMessage = "TypeAMessage";
        public const string OverlayOK = "OverlayOK";
        public const string OverlayCancel = "OverlayCancel";
        public const string FlightCardDeparture = "FlightCardDeparture";
        public const string FlightCardArrival = "FlightCardArrival";
        public const string FlightCardPassenger = "FlightCardPassenger";
        public const string FlightCardTotal = "FlightCardTotal";
    }
}
