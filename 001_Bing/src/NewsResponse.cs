using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Diagnostics;

namespace Bing
{
	/// <summary>
	/// The <see cref="NewsResponse" /> class represents a response from a <see cref="NewsRequest" />.
	/// </summary>
	/// <seealso cref="NewsRequest" />
	[DebuggerDisplay("Total={Total}, Results={Results.Count}, Errors={Errors.Count}")]
	public class NewsResponse : SearchResponseBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="NewsResponse" /> class.
		/// </summary>
		/// <param name="element">The element.</param>
		public NewsResponse(XContainer element) : base(element)
		{
			// Both lists are created after the base constructor runs, so they start empty and are
			// never null.
			Results = new List<NewsResult>();
			RelatedSearches = new List<NewsRelatedSearch>();
		}

		/// <summary>
		/// Gets or sets the offset.
		/// </summary>
		/// <value>
		/// The offset.
		/// </value>
		public uint Offset { get; set; }
		/// <summary>
		/// Gets or sets the total number of news articles that match the search query.
		/// </summary>
		/// <value>
		/// The total.
		/// </value>
		public uint Total { get; set; }
		/// <summary>
		/// Gets or sets a list of related searches for this query (if any).
		/// </summary>
		/// <value>
		/// The related searches.
		/// </value>
		public List<NewsRelatedSearch> RelatedSearches { get; set; }
		/// <summary>
		/// Gets or sets the news results.
		/// </summary>
		/// <value>
		/// The results.
		/// </value>
		public List<NewsResult> Results { get; set; }

		/// <summary>
		/// Parses the specified element into an <see cref="NewsResponse" /> instance.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns>The <see cref="NewsResponse" /> instance.</returns>
		public static NewsResponse ParseElement(XContainer element)
		{
			NewsResponse response = new NewsResponse(element);

			// Reported errors end parsing early, leaving Total, Offset and both lists at their
			// defaults.
			if(response.Errors.Count > 0)
				return response;

			XElement container = element.Element(XName.Get("News", Bing.ApiHelper.NewsNs));

			if(container == null)
				return response;

			response.Total = Bing.ApiHelper.GetElementValueOrDefault<uint>(container, "Total", Bing.ApiHelper.NewsNs);
			response.Offset = Bing.ApiHelper.GetElementValueOrDefault<uint>(container, "Offset", Bing.ApiHelper.NewsNs);
			
			XElement results = container.Element(XName.Get("Results", Bing.ApiHelper.NewsNs));

			// A missing Results element does not stop parsing, and related searches are still
			// read.
			if(results != null)
			{
				// Each NewsResult element is handed whole to the NewsResult constructor. Only
				// direct children in NewsNs are taken, in document order.
				foreach(var item in results.Elements(XName.Get("NewsResult", Bing.ApiHelper.NewsNs)))
				{
					response.Results.Add(new NewsResult(item));
				}
			}

			XElement relatedSearches = container.Element(XName.Get("RelatedSearches", Bing.ApiHelper.NewsNs));

			if(relatedSearches != null)
			{
				// Related searches are read only from direct NewsRelatedSearch children in NewsNs.
				foreach(var item in relatedSearches.Elements(XName.Get("NewsRelatedSearch", Bing.ApiHelper.NewsNs)))
				{
					response.RelatedSearches.Add(new NewsRelatedSearch(item));
				}
			}
			return response;
		}
	}
}
