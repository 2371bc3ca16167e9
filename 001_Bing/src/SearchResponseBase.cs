using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Diagnostics;

namespace Bing
{
	/// <summary>
	/// The <see cref="SearchResponseBase" /> class holds the data common to all search responses,
	/// such as the version, the altered query and any errors.
	/// </summary>
	[DebuggerDisplay("Version:{Version}")]
	public class SearchResponseBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SearchResponseBase" /> class.
		/// </summary>
		/// <param name="element">The element.</param>
		public SearchResponseBase(XContainer element)
		{
			// This runs during construction, so derived constructors see Version, AlteredQuery and
			// Errors already filled.
			fillProperties(element);
		}

		/// <summary>
		/// Gets or sets the version of the response.
		/// </summary>
		/// <value>
		/// The version.
		/// </value>
		public string Version { get; set; }
		/// <summary>
		/// Gets or sets the altered query.
		/// </summary>
		/// <value>
		/// The altered query.
		/// </value>
		public Query AlteredQuery { get; set; }
		/// <summary>
		/// Gets or sets the errors returned with the response.
		/// </summary>
		/// <value>
		/// The errors.
		/// </value>
		public List<Error> Errors { get; set; }

		private void fillProperties(XContainer element)
		{
			// The cast requires an XElement, and passing an XDocument throws InvalidCastException
			// here. Version stays null when the attribute is absent.
			XAttribute version = ((XElement)element).Attribute(XName.Get("Version", ApiHelper.BingNs));

			if(version != null)
				Version = version.Value;

			AlteredQuery = getAlteredQuery(element);
			Errors = getApiErrors(element);
		}

		private static Query getAlteredQuery(XContainer document)
		{
			XElement query = document.Element(XName.Get("Query", ApiHelper.BingNs));

			// A missing Query element yields an empty Query rather than null, so AlteredQuery is
			// never null.
			if(query == null)
				return new Query();

			return new Query
			{
				AlterationQueryOverride = ApiHelper.GetElementValueOrDefault<string>(query, "AlterationOverrideQuery", ApiHelper.BingNs),
				SearchTerms = ApiHelper.GetElementValueOrDefault<string>(query, "SearchTerms", ApiHelper.BingNs),
				AlteredQuery = ApiHelper.GetElementValueOrDefault<string>(query, "AlteredQuery", ApiHelper.BingNs)
			};
		}

		private static List<Error> getApiErrors(XContainer document)
		{
			if(document == null)
				return new List<Error>();

			// Every child node of every Errors element, at any depth, becomes one Error.
			IEnumerable<XNode> errorNodes = document.Descendants(XName.Get("Errors", ApiHelper.BingNs)).Nodes();

			if(errorNodes.Count() > 0)
			{
				IEnumerable<Error> errors = errorNodes.Select(error => new Error
				{
					Code = ApiHelper.GetElementValueOrDefault<uint>(error, "Code", ApiHelper.BingNs),
					Message = ApiHelper.GetElementValueOrDefault<string>(error, "Message", ApiHelper.BingNs),
					HelpUrl = ApiHelper.GetElementValueOrDefault<string>(error, "HelpUrl", ApiHelper.BingNs),
					Parameter = ApiHelper.GetElementValueOrDefault<string>(error, "Parameter", ApiHelper.BingNs),
					Value = ApiHelper.GetElementValueOrDefault<string>(error, "Value", ApiHelper.BingNs),
					SourceType = ApiHelper.GetElementValueOrDefault<string>(error, "SourceType", ApiHelper.BingNs),
					SourceTypeErrorCode = ApiHelper.GetElementValueOrDefault<uint>(error, "SourceTypeErrorCode", ApiHelper.BingNs)
				});

				// ToList builds the errors once instead of re-running the lazy Select. Errors is
				// never null; it is empty when none are reported.
				return errors.ToList();
			}

			return new List<Error>();
		}
	}
}
