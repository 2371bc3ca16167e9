using System;
using System.Xml.Linq;

namespace Bing
{
	/// <summary>
	/// The <see cref="FlightStatus"/> class represents information about a flight. Currently
	/// only used in quick answers.
	/// </summary>
	public class FlightStatus
	{
		/// <summary>
		/// Gets or sets the airline code of the flight.
		/// </summary>
		public string AirlineCode { get; set; }
		/// <summary>
		/// Gets or sets the airline name for the flight that corresponds to the <see cref="AirlineCode" />.
		/// </summary>
		public string AirlineName { get; set; }
		/// <summary>
		/// Gets or sets the ID of the flight.
		/// </summary>
		public string FlightNumber { get; set; }
		/// <summary>
		/// Gets or sets the flight name (airline code + flight id).
		/// </summary>
		public string FlightName { get; set; }
		/// <summary>
		/// Gets or sets the flight history id.
		/// </summary>
		public uint FlightHistoryId { get; set; }
		/// <summary>
		/// Gets or sets the flight status as a string.
		/// </summary>
		public string StatusString { get; set; }
		/// <summary>
		/// Gets or sets the status code of the flight.
		/// </summary>
		public uint StatusCode { get; set; }
		/// <summary>
		/// Gets or sets the "on-time" string of the flight.
		/// </summary>
		public string OnTimeString { get; set; }
		/// <summary>
		/// Gets or sets the scheduled departure date.
		/// </summary>
		public DateTime ScheduledDeparture { get; set; }
		/// <summary>
		/// Gets or sets the updated departure date.
		/// </summary>
		public DateTime UpdatedDeparture { get; set; }
		/// <summary>
		/// Gets or sets the scheduled arrival date.
		/// </summary>
		public DateTime ScheduledArrival { get; set; }
		/// <summary>
		/// Gets or sets the updated arrival date.
		/// </summary>
		public DateTime UpdatedArrival { get; set; }
		/// <summary>
		/// Gets or sets the origin airport.
		/// </summary>
		public Airport OriginAirport { get; set; }
		/// <summary>
		/// Gets or sets the destination airport.
		/// </summary>
		public Airport DestinationAirport { get; set; }
		/// <summary>
		/// Gets or sets the departure gate string.
		/// </summary>
		public string DepartureGate { get; set; }
		/// <summary>
		/// Gets or sets the departure terminal string.
		/// </summary>
		public string DepartureTerminal { get; set; }
		/// <summary>
		/// Gets or sets the arrival gate string.
		/// </summary>
		public string ArrivalGate { get; set; }
		/// <summary>
		/// Gets or sets the arrival terminal string.
		/// </summary>
		public string ArrivalTerminal { get; set; }
		/// <summary>
		/// Gets or sets the previous flight segment, if there was one.
		/// </summary>
		public FlightSegment PreviousSegment { get; set; }
		/// <summary>
		/// Gets or sets the next flight segment, if there is one.
		/// </summary>
		public FlightSegment NextSegment { get; set; }
		/// <summary>
		/// Gets or sets the data freshness value.
		/// </summary>
		public int DataFreshness { get; set; }

		/// <summary>
		/// Parses an <see cref="XElement" /> into a <see cref="FlightStatus"/> instance.
		/// </summary>
		/// <param name="element">The element to parse.</param>
		/// <returns>
		/// The FlightStatus instance.
		/// </returns>
		public static FlightStatus ParseFlightStatus(XElement element)
		{
			// Every name below is resolved in ApiHelper.FlightStatusNs, so an element in any other
			// namespace will not match.
			var result = new FlightStatus();

			result.AirlineCode = ApiHelper.GetElementValueOrDefault<string>(element, "AirlineCode", ApiHelper.FlightStatusNs);
			result.AirlineName = ApiHelper.GetElementValueOrDefault<string>(element, "AirlineName", ApiHelper.FlightStatusNs);
			result.FlightNumber = ApiHelper.GetElementValueOrDefault<string>(element, "FlightNumber", ApiHelper.FlightStatusNs);
			result.FlightName = ApiHelper.GetElementValueOrDefault<string>(element, "FlightName", ApiHelper.FlightStatusNs);
			result.FlightHistoryId = ApiHelper.GetElementValueOrDefault<uint>(element, "FlightHistoryId", ApiHelper.FlightStatusNs);
			result.StatusString = ApiHelper.GetElementValueOrDefault<string>(element, "StatusString", ApiHelper.FlightStatusNs);
			result.StatusCode = ApiHelper.GetElementValueOrDefault<uint>(element, "StatusCode", ApiHelper.FlightStatusNs);
			result.OnTimeString = ApiHelper.GetElementValueOrDefault<string>(element, "OnTimeString", ApiHelper.FlightStatusNs);
			// The four times are read as DateTime exactly as the reply gives them. No airport time
			// zone offset is applied here.
			result.ScheduledDeparture = ApiHelper.GetElementValueOrDefault<DateTime>(element, "ScheduledDeparture", ApiHelper.FlightStatusNs);
			result.UpdatedDeparture = ApiHelper.GetElementValueOrDefault<DateTime>(element, "UpdatedDeparture", ApiHelper.FlightStatusNs);
			result.ScheduledArrival = ApiHelper.GetElementValueOrDefault<DateTime>(element, "ScheduledArrival", ApiHelper.FlightStatusNs);
			result.UpdatedArrival = ApiHelper.GetElementValueOrDefault<DateTime>(element, "UpdatedArrival", ApiHelper.FlightStatusNs);
			result.DepartureGate = ApiHelper.GetElementValueOrDefault<string>(element, "DepartureGate", ApiHelper.FlightStatusNs);
			result.DepartureTerminal = ApiHelper.GetElementValueOrDefault<string>(element, "DepartureTerminal", ApiHelper.FlightStatusNs);
			result.ArrivalGate = ApiHelper.GetElementValueOrDefault<string>(element, "ArrivalGate", ApiHelper.FlightStatusNs);
			result.ArrivalTerminal = ApiHelper.GetElementValueOrDefault<string>(element, "ArrivalTerminal", ApiHelper.FlightStatusNs);
			result.DataFreshness = ApiHelper.GetElementValueOrDefault<int>(element, "DataFreshness", ApiHelper.FlightStatusNs);
			
			// Element returns null when OriginAirport is missing, and that null is passed straight
			// to the helper.
			XElement origin = element.Element(XName.Get("OriginAirport", ApiHelper.FlightStatusNs));
			// An Airport is always created, so OriginAirport and DestinationAirport are never null
			// after parsing, even when the reply omits them.
			Airport originAirport = new Airport();

			originAirport.Code = ApiHelper.GetElementValueOrDefault<string>(origin, "Code", ApiHelper.FlightStatusNs);
			originAirport.Name = ApiHelper.GetElementValueOrDefault<string>(origin, "Name", ApiHelper.FlightStatusNs);
			originAirport.TimeZoneOffset = ApiHelper.GetElementValueOrDefault<int>(origin, "TimeZoneOffset", ApiHelper.FlightStatusNs);

			result.OriginAirport = originAirport;

			// The destination fills the same three fields as the origin, read from the
			// DestinationAirport element.
			XElement dest = element.Element(XName.Get("DestinationAirport", ApiHelper.FlightStatusNs));
			Airport destAirport = new Airport();

			destAirport.Code = ApiHelper.GetElementValueOrDefault<string>(dest, "Code", ApiHelper.FlightStatusNs);
			destAirport.Name = ApiHelper.GetElementValueOrDefault<string>(dest, "Name", ApiHelper.FlightStatusNs);
			destAirport.TimeZoneOffset = ApiHelper.GetElementValueOrDefault<int>(dest, "TimeZoneOffset", ApiHelper.FlightStatusNs);

			result.DestinationAirport = destAirport;

			// Segments are built the same way, so PreviousSegment and NextSegment are always
			// non-null objects. A missing segment cannot be detected with a null check.
			XElement prev = element.Element(XName.Get("PreviousSegment", ApiHelper.FlightStatusNs));
			FlightSegment previousSegment = new FlightSegment();
			
			previousSegment.FlightHistoryId = ApiHelper.GetElementValueOrDefault<uint>(prev, "FlightHistoryId", ApiHelper.FlightStatusNs);
			// In a segment, OriginAirport and DestinationAirport are plain strings read from child
			// text, unlike the Airport objects parsed above.
			previousSegment.OriginAirport = ApiHelper.GetElementValueOrDefault<string>(prev, "OriginAirport", ApiHelper.FlightStatusNs);
			previousSegment.DestinationAirport = ApiHelper.GetElementValueOrDefault<string>(prev, "DestinationAirport", ApiHelper.FlightStatusNs);

			result.PreviousSegment = previousSegment;

			XElement next = element.Element(XName.Get("NextSegment", ApiHelper.FlightStatusNs));
			FlightSegment nextSegment = new FlightSegment();

			nextSegment.FlightHistoryId = ApiHelper.GetElementValueOrDefault<uint>(next, "FlightHistoryId", ApiHelper.FlightStatusNs);
			nextSegment.OriginAirport = ApiHelper.GetElementValueOrDefault<string>(next, "OriginAirport", ApiHelper.FlightStatusNs);
			nextSegment.DestinationAirport = ApiHelper.GetElementValueOrDefault<string>(next, "DestinationAirport", ApiHelper.FlightStatusNs);

			result.NextSegment = nextSegment;

			return result;
		}
	}
}
