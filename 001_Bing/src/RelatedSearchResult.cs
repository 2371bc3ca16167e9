using System.Diagnostics;

namespace Bing
{
	/// <summary>
	/// The <see cref="RelatedSearchResult" /> class represents a single item in a <see cref="RelatedSearchResponse" />.
	/// <seealso cref="RelatedSearchResponse" />
	/// </summary>
	[DebuggerDisplay("Title: {Title} - {Url}")]
	public class RelatedSearchResult
	{
		/// <summary>
		/// Gets or sets the title of the related search item.
		/// </summary>
		/// <value>
		/// The title.
		/// </value>
		public string Title { get; set; }
		/// <summary>
		/// Gets or sets the URL of the related search item.
		/// </summary>
		/// <value>
		/// The URL.
		/// </value>
		public string Url { get; set; }
	}
}
