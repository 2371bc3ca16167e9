using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Linq;

namespace Bing
{
	/// <summary>
	/// The <see cref="WebResponse" /> class represents a response from a <see cref="WebRequest" />.
	/// </summary>
	/// <seealso cref="WebRequest" />
	[DebuggerDisplay("Total={Total}, Results={Results.Count}, Errors={Errors.Count}")]
	public class WebResponse : SearchResponseBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="WebResponse" /> class.
		/// </summary>
		/// <param name="element">The element.</param>
		public WebResponse(XContainer element) : base(element)
		{
			Results = new List<WebResult>();
		}

		/// <summary>
		/// Gets or sets the total number of web results that match the query.
		/// </summary>
		/// <value>
		/// The total.
		/// </value>
		public uint Total { get; set; }
		/// <summary>
		/// Gets or sets the offset of the web results.
		/// </summary>
		/// <value>
		/// The offset.
		/// </value>
		public uint Offset { get; set; }
		/// <summary>
		/// Gets or sets the web results.
		/// </summary>
		/// <value>
		/// The results.
		/// </value>
		public List<WebResult> Results { get; set; }

		/// <summary>
		/// Parses the specified element into a <see cref="WebResponse" /> instance.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns>The <see cref="WebResponse" /> instance.</returns>
		public static WebResponse ParseElement(XContainer element)
		{
			WebResponse response = new WebResponse(element);

			if(response.Errors.Count > 0)
				return response;

			XElement container = element.Element(XName.Get("Web", ApiHelper.WebNs));

			if(container == null)
				return response;

			response.Total = ApiHelper.GetElementValueOrDefault<uint>(container, "Total", ApiHelper.WebNs);
			response.Offset = ApiHelper.GetElementValueOrDefault<uint>(container, "Offset", ApiHelper.WebNs);

			XElement results = container.Element(XName.Get("Results", ApiHelper.WebNs));

			if(results == null)
				return response;

			foreach(XElement item in results.Elements(XName.Get("WebResult", ApiHelper.WebNs)))
			{
				WebResult result = new WebResult();
				result.Title = ApiHelper.GetElementValueOrDefault<string>(item, "Title", ApiHelper.WebNs);
				result.Description = ApiHelper.GetElementValueOrDefault<string>(item, "Description", ApiHelper.WebNs);
				result.Url = ApiHelper.GetElementValueOrDefault<string>(item, "Url", ApiHelper.WebNs);
				result.DisplayUrl = ApiHelper.GetElementValueOrDefault<string>(item, "DisplayUrl", ApiHelper.WebNs);
				result.DateTime = ApiHelper.GetElementValueOrDefault<DateTime>(item, "DateTime", ApiHelper.WebNs);
				result.DeepLinks = new List<DeepLink>();

				XElement deepLinks = item.Element(XName.Get("DeepLinks", ApiHelper.WebNs));

				if(deepLinks != null)
				{
					foreach(XElement link in deepLinks.Elements(XName.Get("DeepLink", ApiHelper.WebNs)))
					{
						DeepLink deepLink = new DeepLink();
						deepLink.Title = ApiHelper.GetElementValueOrDefault<string>(link, "Title", ApiHelper.WebNs);
						deepLink.Url = ApiHelper.GetElementValueOrDefault<string>(link, "Url", ApiHelper.WebNs);
						result.DeepLinks.Add(deepLink);
					}
				}

				response.Results.Add(result);
			}
			return response;
		}
	}
}
