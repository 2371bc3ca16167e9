/*
 * Turns an XML response container into an InstantAnswerResponse with one InstantAnswerResult per
 * InstantAnswerResult element found under InstantAnswer/Results. The base constructor receives the
 * same element first, and its Errors collection decides whether any results are read at all. Each
 * result gets its plain text fields and, when specific data is present, either a flight status or
 * an Encarta entry, chosen by its ContentType. The static ParseElement is the entry point, and it
 * builds the instance itself.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace Bing
{
    /// <summary>
    /// Instant answer response: this is a strongly-typed representation of the 
    /// instant answer response.
    /// </summary>
    [DebuggerDisplay("Total={Total}, Results={Results.Count}, Errors={Errors.Count}")]
    public class InstantAnswerResponse : SearchResponseBase
    {
        /// <summary>
        /// A collection of instant answer results.
        /// </summary>
        private List<InstantAnswerResult> results;

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="element">Element to parse.</param>
        public InstantAnswerResponse(System.Xml.Linq.XContainer element)
            : base(element)
        {
            // Results is created here so ParseElement can add each parsed result without a null
            // check, and a response returned early still has an empty list rather than null.
            Results = new List<InstantAnswerResult>();
        }

        /// <summary> 
        /// Gets or sets instant answer results
        /// </summary>
        public List<InstantAnswerResult> Results
        {
            get { return results; }
            set { this.results = value; }
        }

        /// <summary>
        /// Parses instant answer response element.
        /// </summary>
        /// <param name="element">Instant answer response element.</param>
        /// <returns>An <see cref="InstantAnswerResponse"/> instance.</returns>
        public static InstantAnswerResponse ParseElement(System.Xml.Linq.XContainer element)
        {
            InstantAnswerResponse result = new InstantAnswerResponse(element);
            // When the base constructor has recorded any errors, parsing stops and the caller gets
            // those errors with an empty Results list.
            if (result.Errors.Count > 0)
            {
                return result;
            }

            // Elements are matched by local name and the instant answer namespace together, so an
            // InstantAnswer element in any other namespace is treated as absent and Results stays
            // empty.
            System.Xml.Linq.XElement instantAnswerElement = element.Element(System.Xml.Linq.XName.Get(@"InstantAnswer", ApiHelper.InstantAnswerNs));
            if (instantAnswerElement == null)
            {
                return result;
            }

            System.Xml.Linq.XElement resultsElement = instantAnswerElement.Element(System.Xml.Linq.XName.Get(@"Results", ApiHelper.InstantAnswerNs));
            if (resultsElement == null)
            {
                return result;
            }

            // Each direct InstantAnswerResult child becomes one result, added in document order;
            // children with other names or namespaces are skipped.
            foreach (System.Xml.Linq.XElement instantAnswerResultElement in resultsElement.Elements(System.Xml.Linq.XName.Get(@"InstantAnswerResult", ApiHelper.InstantAnswerNs)))
            {
                InstantAnswerResult instantAnswerResult = new InstantAnswerResult();
                instantAnswerResult.Title = ApiHelper.GetElementValueOrDefault<string>(instantAnswerResultElement, "Title", ApiHelper.InstantAnswerNs);
                instantAnswerResult.Url = ApiHelper.GetElementValueOrDefault<string>(instantAnswerResultElement, "Url", ApiHelper.InstantAnswerNs);
                instantAnswerResult.ContentType = ApiHelper.GetElementValueOrDefault<string>(instantAnswerResultElement, "ContentType", ApiHelper.InstantAnswerNs);
                instantAnswerResult.ClickThroughUrl = ApiHelper.GetElementValueOrDefault<string>(instantAnswerResultElement, "ClickThroughUrl", ApiHelper.InstantAnswerNs);
                instantAnswerResult.Attribution = ApiHelper.GetElementValueOrDefault<string>(instantAnswerResultElement, "Attribution", ApiHelper.InstantAnswerNs);
                var instantAnswerSpecificDataElement = instantAnswerResultElement.Element(System.Xml.Linq.XName.Get(@"InstantAnswerSpecificData", ApiHelper.InstantAnswerNs));
                if (instantAnswerSpecificDataElement != null)
                {
                    // The comparison is exact and case-sensitive, so any other ContentType,
                    // including a missing one, takes the Encarta branch; each branch looks for its
                    // child in its own namespace.
                    if (instantAnswerResult.ContentType == "FlightStatus")
                    {
                        var flightStatusElement = instantAnswerSpecificDataElement.Element(System.Xml.Linq.XName.Get(@"FlightStatus", ApiHelper.FlightStatusNs));
                        // A result gets at most one of FlightStatus or Encarta, and neither when
                        // the InstantAnswerSpecificData element is missing.
                        instantAnswerResult.FlightStatus = FlightStatus.ParseFlightStatus(flightStatusElement);
                    }
                    else
                    {
                        var encartaElement = instantAnswerSpecificDataElement.Element(System.Xml.Linq.XName.Get(@"Encarta", ApiHelper.EncartaNs));
                        instantAnswerResult.Encarta = Encarta.ParseEncarta(encartaElement);
                    }
                }

                result.Results.Add(instantAnswerResult);
            }

            return result;
        }
    }
}
