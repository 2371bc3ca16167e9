/*
 * Turns an XML response container into a PhonebookResponse: the count and offset of matches from
 * the Phonebook element, plus one PhonebookResult per PhonebookResult element under
 * Phonebook/Results. The base constructor is given the element first, and its Errors collection
 * decides whether anything else is read. ParseElement walks the tree step by step and returns
 * early with whatever it has filled so far whenever a required element is missing. Every field of
 * a result is read through ApiHelper.GetElementValueOrDefault in the phonebook namespace, typed as
 * string, uint or double to match the property it sets.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace Bing
{
    /// <summary>
    /// Phonebook response: this is a strongly-typed representation of the 
    /// Phonebook response.
    /// </summary>
    [DebuggerDisplay("Total={Total}, Results={Results.Count}, Errors={Errors.Count}")]
    public class PhonebookResponse : SearchResponseBase
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="element">Element to parse.</param>
        public PhonebookResponse(System.Xml.Linq.XContainer element)
            : base(element)
        {
            // Results is created here so ParseElement can add to it directly, and every early
            // return still hands back an empty list rather than null.
            Results = new List<PhonebookResult>();
        }

        /// <summary>
        /// Gets or sets the number of phone book matches that Bing was able to identify
        /// </summary>
        public uint Total
        {
            get { return this.total; }
            set { this.total = value; }
        }

        private uint total;

        /// <summary>
        /// Gets or sets the offset from the first result to start returning results
        /// </summary>
        public uint Offset
        {
            get { return this.offset; }
            set { this.offset = value; }
        }

        private uint offset;

        /// <summary>
        /// Gets or sets the URL to a Bing web page where you can get more phone book matches
        /// </summary>
        public string LocalSerpUrl
        {
            get { return this.localSerpUrl; }
            set { this.localSerpUrl = value; }
        }

        private string localSerpUrl;

        /// <summary>
        /// Gets or sets the title of the search result
        /// </summary>
        public string Title
        {
            get { return this.title; }
            set { this.title = value; }
        }

        private string title;

        /// <summary>
        /// Gets or sets a collection of phone book results
        /// </summary>
        public List<PhonebookResult> Results
        {
            get { return this.results; }
            set { this.results = value; }
        }

        private List<PhonebookResult> results;

        /// <summary>
        /// Parses the element.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>Phonebook response</returns>
        public static PhonebookResponse ParseElement(System.Xml.Linq.XContainer element)
        {
            PhonebookResponse result = new PhonebookResponse(element);
            // When the base constructor has recorded any errors, Total, Offset and Results are
            // left at zero and empty.
            if (result.Errors.Count > 0)
            {
                return result;
            }

            // The Phonebook element must be a direct child in the phonebook namespace; if it is
            // absent the response carries no counts and no results.
            System.Xml.Linq.XElement phonebookElement = element.Element(System.Xml.Linq.XName.Get(@"Phonebook", ApiHelper.PhonebookNs));
            if (phonebookElement == null)
            {
                return result;
            }

            // Total and Offset are read before the Results check, so they are kept even when there
            // is no Results element; for example, Total 12 and Offset 10 with two PhonebookResult
            // children give Total=12, Offset=10 and Results.Count=2.
            result.Total = ApiHelper.GetElementValueOrDefault<uint>(phonebookElement, "Total", ApiHelper.PhonebookNs);
            result.Offset = ApiHelper.GetElementValueOrDefault<uint>(phonebookElement, "Offset", ApiHelper.PhonebookNs);

            System.Xml.Linq.XElement resultsElement = phonebookElement.Element(System.Xml.Linq.XName.Get(@"Results", ApiHelper.PhonebookNs));
            if (resultsElement == null)
            {
                return result;
            }

            // Only direct children named PhonebookResult in the phonebook namespace are read, one
            // result each, in document order.
            foreach (System.Xml.Linq.XElement phonebookResultElement in resultsElement.Elements(System.Xml.Linq.XName.Get(@"PhonebookResult", ApiHelper.PhonebookNs)))
            {
                PhonebookResult phonebookResult = new PhonebookResult();
                phonebookResult.Title = ApiHelper.GetElementValueOrDefault<string>(phonebookResultElement, "Title", ApiHelper.PhonebookNs);
                phonebookResult.Url = ApiHelper.GetElementValueOrDefault<string>(phonebookResultElement, "Url", ApiHelper.PhonebookNs);
                phonebookResult.BusinessUrl = ApiHelper.GetElementValueOrDefault<string>(phonebookResultElement, "BusinessUrl", ApiHelper.PhonebookNs);
                phonebookResult.City = ApiHelper.GetElementValueOrDefault<string>(phonebookResultElement, "City", ApiHelper.PhonebookNs);
                phonebookResult.CountryOrRegion = ApiHelper.GetElementValueOrDefault<string>(phonebookResultElement, "CountryOrRegion", ApiHelper.PhonebookNs);
                phonebookResult.DisplayUrl = ApiHelper.GetElementValueOrDefault<string>(phonebookResultElement, "DisplayUrl", ApiHelper.PhonebookNs);
                // Coordinates are read as double and ReviewCount as uint, so the element text must
                // parse into those types.
                phonebookResult.Latitude = ApiHelper.GetElementValueOrDefault<double>(phonebookResultElement, "Latitude", ApiHelper.PhonebookNs);
                phonebookResult.Longitude = ApiHelper.GetElementValueOrDefault<double>(phonebookResultElement, "Longitude", ApiHelper.PhonebookNs);
                phonebookResult.PhoneNumber = ApiHelper.GetElementValueOrDefault<string>(phonebookResultElement, "PhoneNumber", ApiHelper.PhonebookNs);
                phonebookResult.PostalCode = ApiHelper.GetElementValueOrDefault<string>(phonebookResultElement, "PostalCode", ApiHelper.PhonebookNs);
                phonebookResult.ReviewCount = ApiHelper.GetElementValueOrDefault<uint>(phonebookResultElement, "ReviewCount", ApiHelper.PhonebookNs);
                phonebookResult.StateOrProvince = ApiHelper.GetElementValueOrDefault<string>(phonebookResultElement, "StateOrProvince", ApiHelper.PhonebookNs);
                phonebookResult.UniqueId = ApiHelper.GetElementValueOrDefault<string>(phonebookResultElement, "UniqueId", ApiHelper.PhonebookNs);
                phonebookResult.UserRating = ApiHelper.GetElementValueOrDefault<double>(phonebookResultElement, "UserRating", ApiHelper.PhonebookNs);
                phonebookResult.Business = ApiHelper.GetElementValueOrDefault<string>(phonebookResultElement, "Business", ApiHelper.PhonebookNs);
                phonebookResult.Address = ApiHelper.GetElementValueOrDefault<string>(phonebookResultElement, "Address", ApiHelper.PhonebookNs);

                // Results are appended, so their order matches the order of the elements in the
                // response.
                result.Results.Add(phonebookResult);
            }

            return result;
        }
    }
}
