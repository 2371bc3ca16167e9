using System.Diagnostics;

namespace Bing
{
	/// <summary>
	/// The <see cref="VideoRequest" /> class is used to set additional parameters about a specific video request.
	/// <seealso cref="ApiHelper.VideoSortOption" />
	/// </summary>
	[DebuggerDisplay("Filters: {Filters.ToString()}, SortBy: {SortBy}")]
	public class VideoRequest : IBingRequest
	{
		/// <summary>
		/// Gets or sets the count.
		/// </summary>
		/// <value>
		/// The count.
		/// </value>
		public uint Count { get; set; }
		/// <summary>
		/// Gets or sets the offset.
		/// </summary>
		/// <value>
		/// The offset.
		/// </value>
		public uint Offset { get; set; }
		/// <summary>
		/// Gets or sets the filters, which are applied to the search results.
		/// </summary>
		/// <value>
		/// The filters.
		/// </value>
		public string[] Filters { get; set; }
		/// <summary>
		/// Gets or sets how Bing will order its search results.
		/// </summary>
		/// <value>
		/// The sorting.
		/// </value>
		public ApiHelper.VideoSortOption SortBy { get; set; }

		/// <summary>
		/// Converts this instance to a query string which can then be combined with a
		/// Bing search query.
		/// </summary>
		/// <returns>
		/// The query string.
		/// </returns>
		public string ToQueryString()
		{
			// Each parameter begins with '&', so the result is meant to be appended after an
			// existing query. Count and Offset are always written, even when zero.
			string qs = string.Format("&Video.Count={0}", Count);
			qs += string.Format("&Video.Offset={0}", Offset);
			
			if(Filters != null)
			{
				// One Video.Filters pair is written per filter, so {"a","b"} yields
				// "&Video.Filters=a&Video.Filters=b". A null or empty Filters adds nothing.
				foreach(string filter in Filters)
					qs += string.Format("&Video.Filters={0}", filter);
			}

			qs += string.Format("&Video.SortBy={0}", SortBy);

			return qs;
		}
	}
}
