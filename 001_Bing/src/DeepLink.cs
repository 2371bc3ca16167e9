using System.Diagnostics;

namespace Bing {
	/// <summary>
	/// Represents a deep link in a response to a web <see cref="SearchRequest" />.
	/// </summary>
	[DebuggerDisplay("{Title}: {Url}")]
	public class DeepLink {
		/// <summary>
		/// Gets or sets the deep link title.
        /// </summary>
        /// <value>
		/// The title.
		/// </value>
		public string Title { get; set; }

		/// <summary>
		/// Gets or sets the deep link URL.
		/// </summary>
		/// <value>
		/// The URL.
		/// </value>
		public string Url { get; set; }
	}
}
