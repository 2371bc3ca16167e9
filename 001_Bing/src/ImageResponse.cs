using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Diagnostics;

namespace Bing
{
	/// <summary>
	/// The <see cref="ImageResponse" /> class represents a response from a <see cref="SearchRequest" />.
	/// </summary>
	/// <seealso cref="SearchRequest" />
	[DebuggerDisplay("Total={Total}, Results={Results.Count}, Errors={Errors.Count}")]
	public class ImageResponse : SearchResponseBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ImageResponse" /> class.
		/// </summary>
		/// <param name="element">The element.</param>
		public ImageResponse(XContainer element) : base(element)
		{
			// This runs after the base constructor has parsed errors, so Results starts empty and
			// is filled only by ParseElement.
			Results = new List<ImageResult>();
		}

		/// <summary>
		/// Gets or sets the total count of image results that match the query regardless
		/// of the specified <see cref="ImageRequest.Count" />.
		/// </summary>
		/// <value>
		/// The total.
		/// </value>
		public uint Total { get; set; }
		/// <summary>
		/// Gets or sets the offset of the image results.
		/// </summary>
		/// <value>
		/// The offset.
		/// </value>
		public uint Offset { get; set; }
		/// <summary>
		/// Gets or sets the image results.
		/// </summary>
		/// <value>
		/// The results.
		/// </value>
		public List<ImageResult> Results { get; set; }

		/// <summary>
		/// Parses the specified element into an <see cref="ImageResponse" /> instance.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns>The <see cref="ImageResponse" /> instance.</returns>
		public static ImageResponse ParseElement(XContainer element)
		{
			ImageResponse response = new ImageResponse(element);

			// Any reported error stops parsing, and Total, Offset and Results then stay at 0, 0
			// and empty.
			if(response.Errors.Count > 0)
				return response;

			XElement container = element.Element(XName.Get("Image", Bing.ApiHelper.ImageNs));

			// A missing Image or Results element is not an error. The response is returned with
			// whatever was read so far.
			if(container == null)
				return response;

			response.Total = Bing.ApiHelper.GetElementValueOrDefault<uint>(container, "Total", Bing.ApiHelper.ImageNs);
			response.Offset = Bing.ApiHelper.GetElementValueOrDefault<uint>(container, "Offset", Bing.ApiHelper.ImageNs);

			XElement results = container.Element(XName.Get("Results", Bing.ApiHelper.ImageNs));

			if(results == null)
				return response;

			// Only ImageResult children in ImageNs are read, in document order. Other elements
			// under Results are ignored.
			foreach(XElement imageResultElement in results.Elements(XName.Get("ImageResult", Bing.ApiHelper.ImageNs)))
			{
				ImageResult result = new ImageResult();

				result.FileSize = Bing.ApiHelper.GetElementValueOrDefault<uint>(imageResultElement, "FileSize", Bing.ApiHelper.ImageNs);
				result.Title = Bing.ApiHelper.GetElementValueOrDefault<string>(imageResultElement, "Title", Bing.ApiHelper.ImageNs);
				result.MediaUrl = Bing.ApiHelper.GetElementValueOrDefault<string>(imageResultElement, "MediaUrl", Bing.ApiHelper.ImageNs);
				result.Url = Bing.ApiHelper.GetElementValueOrDefault<string>(imageResultElement, "Url", Bing.ApiHelper.ImageNs);
				result.DisplayUrl = Bing.ApiHelper.GetElementValueOrDefault<string>(imageResultElement, "DisplayUrl", Bing.ApiHelper.ImageNs);
				result.Width = Bing.ApiHelper.GetElementValueOrDefault<uint>(imageResultElement, "Width", Bing.ApiHelper.ImageNs);
				result.Height = Bing.ApiHelper.GetElementValueOrDefault<uint>(imageResultElement, "Height", Bing.ApiHelper.ImageNs);
				result.ContentType = Bing.ApiHelper.GetElementValueOrDefault<string>(imageResultElement, "ContentType", Bing.ApiHelper.ImageNs);

				response.Results.Add(result);
			}
			return response;
		}
	}
}
