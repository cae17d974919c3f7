/*
 * Holds one flight's departure and arrival city, airport and date-time as mutable values. The
 * constructor fills all six fields and each property reads or replaces one field with no checks.
 */
namespace Telerik.WinControls.UI
{
	public class FlightInfo
	{
		private string departureCity;
		private string departureAirport;
		private System.DateTime departureDateTime;
		private string arrivalCity;
		private string arrivalAirport;
		private System.DateTime arrivalDateTime;

		/// <summary>
		/// Arguments are stored exactly as given, so null strings or an arrival before the
		/// departure are kept as they are.
		/// </summary>
		public FlightInfo(string departureCity, string departureAirport, System.DateTime departureDateTime, string arrivalCity, string arrivalAirport, System.DateTime arrivalDateTime)
		{
			this.departureCity = departureCity;
			this.departureAirport = departureAirport;
			this.departureDateTime = departureDateTime;
			this.arrivalCity = arrivalCity;
			this.arrivalAirport = arrivalAirport;
			this.arrivalDateTime = arrivalDateTime;
		}

		public string DepartureCity
		{
			get { return departureCity; }
			set { this.departureCity = value; }
		}

		public string DepartureAirport
		{
			get { return departureAirport; }
			set { this.departureAirport = value; }
		}

		/// <summary>
		/// Setting either date-time alone is never compared with the other.
		/// </summary>
		public System.DateTime DepartureDateTime
		{
			get { return departureDateTime; }
			set { this.departureDateTime = value; }
		}

		public string ArrivalCity
		{
			get { return arrivalCity; }
			set { this.arrivalCity = value; }
		}

		public string ArrivalAirport
		{
			get { return arrivalAirport; }
			set { this.arrivalAirport = value; }
		}

		public System.DateTime ArrivalDateTime
		{
			get { return arrivalDateTime; }
			set { this.arrivalDateTime = value; }
		}
	}
}
