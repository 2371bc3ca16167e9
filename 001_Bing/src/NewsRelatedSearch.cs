using System.Linq;
using System.Diagnostics;

namespace Bing
{
    /// <summary>
    /// Related search result
    /// </summary>
    [DebuggerDisplay("Title: {Title} - {Url}")]
    public class NewsRelatedSearch
    {
        /// <summary>
        /// Gets or sets title of the related search suggestion
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the URL of the Bing News page for the query named in the Title element
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public NewsRelatedSearch() { }

        /// <summary>
        /// Initializes an instance of <see cref="NewsRelatedSearch"/> from an XML node.
        /// </summary>
        /// <param name="element">the element containing the related search. This is typically
        /// an XElement.</param>
        public NewsRelatedSearch(System.Xml.Linq.XNode element)
        {
            // A null node leaves Title and Url null, matching what the parameterless constructor
            // produces.
            if (element == null)
                return;

            // Both values are read from the news namespace, not the one RelatedSearchResponse
            // uses.
            Title = ApiHelper.GetElementValueOrDefault<string>(element, "Title", ApiHelper.NewsNs);
            Url = ApiHelper.GetElementValueOrDefault<string>(element, "Url", ApiHelper.NewsNs);
        }
    }
}
