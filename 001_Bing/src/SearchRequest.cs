using System.Diagnostics;

namespace Bing
{
	/// <summary>
	/// The <see cref="SearchRequest" /> class holds the parameters that every request to the
	/// service carries, whatever its source.
	/// <seealso cref="API" />
	/// </summary>
	[DebuggerDisplay("Query: {Query}, Market: {Market}")]
	public class SearchRequest
	{
		/// <summary>
		/// Gets or sets the application ID that identifies the caller to the service.
		/// </summary>
		/// <value>
		/// The application ID.
		/// </value>
		public string AppId { get; set; }
		/// <summary>
		/// Gets or sets the text to search for.
		/// </summary>
		/// <value>
		/// The query.
		/// </value>
		public string Query { get; set; }
		/// <summary>
		/// Gets or sets the market, such as en-US.
		/// </summary>
		/// <value>
		/// The market.
		/// </value>
		public string Market { get; set; }
	}
}
