namespace Bing
{
	/// <summary>
	/// The <see cref="RelatedSearchRequest" /> class is used to search for related search terms to search queries.
	/// </summary>
	public class RelatedSearchRequest : IBingRequest
	{
		/// <summary>
		/// Converts this instance to a query string which can then be combined with a
		/// Bing search query.
		/// </summary>
		/// <returns>
		/// The query string.
		/// </returns>
		public string ToQueryString()
		{
			// Returns null, not an empty string, because this request adds no query parameters of
			// its own.
			return null;
		}
	}
}
