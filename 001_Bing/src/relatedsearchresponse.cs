using System.Collections.Generic;
using System.Diagnostics;

namespace Bing
{
    /// <summary>
    /// RelatedSearch response: this is a strongly-typed representation of the 
    /// RelatedSearch response.
    /// </summary>
    [DebuggerDisplay("Results: {Results.Count}, Errors: {Errors.Count}")]
    public class RelatedSearchResponse : SearchResponseBase
    {
        /// <summary>
        /// A collection of related search results.
        /// </summary>
        private List<RelatedSearchResult> results;

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="element">Element to parse.</param>
        public RelatedSearchResponse(System.Xml.Linq.XContainer element)
            : base(element)
        {
            // Results is never null after construction, so early returns below hand back an empty
            // list.
            Results = new List<RelatedSearchResult>();
        }

        /// <summary> 
        /// Gets or sets related search results
        /// </summary>
        public List<RelatedSearchResult> Results
        {
            get { return results; }
            set { this.results = value; }
        }

        /// <summary>
        /// Parses related search response element.
        /// </summary>
        /// <param name="element">Related search response element.</param>
        /// <returns>An <see cref="RelatedSearchResponse"/> instance.</returns>
        public static RelatedSearchResponse ParseElement(System.Xml.Linq.XContainer element)
        {
            RelatedSearchResponse result = new RelatedSearchResponse(element);
            // When the base constructor has recorded errors for this element, related searches are
            // not read.
            if (result.Errors.Count > 0)
            {
                return result;
            }

            // The same namespace is used at every level: RelatedSearch, Results and each
            // RelatedSearchResult.
            System.Xml.Linq.XElement relatedSearchElement = element.Element(System.Xml.Linq.XName.Get(@"RelatedSearch", ApiHelper.RelatedSearch));
            if (relatedSearchElement == null)
            {
                return result;
            }

            System.Xml.Linq.XElement resultsElement = relatedSearchElement.Element(System.Xml.Linq.XName.Get(@"Results", ApiHelper.RelatedSearch));
            // A missing Results element skips the loop, which has the same effect as an early
            // return: the list stays empty.
            if (resultsElement != null)
            {
                // Results keep document order, and duplicate titles or URLs are all kept.
                foreach (System.Xml.Linq.XElement relatedResultElement in resultsElement.Elements(System.Xml.Linq.XName.Get(@"RelatedSearchResult", ApiHelper.RelatedSearch)))
                {
                    RelatedSearchResult searchResult = new RelatedSearchResult();
                    searchResult.Title = ApiHelper.GetElementValueOrDefault<string>(relatedResultElement, "Title", ApiHelper.RelatedSearch);
                    searchResult.Url = ApiHelper.GetElementValueOrDefault<string>(relatedResultElement, "Url", ApiHelper.RelatedSearch);
                    result.Results.Add(searchResult);
                }
            }
            return result;
        }

    }
}
