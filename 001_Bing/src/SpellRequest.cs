namespace Bing
{
	/// <summary>
	/// The <see cref="SpellRequest" /> class is used to request spelling suggestions for search queries.
	/// </summary>
	public class SpellRequest : IBingRequest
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
			return null;
		}
	}
}
