using System;
using System.Diagnostics;

namespace Bing
{
	/// <summary>
	/// The <see cref="MobileSearchResult" /> class represents a single item in a <see cref="MobileWebResponse" />.
	/// </summary>
	[DebuggerDisplay("Title: {Title} - {Url}")]
	public class MobileSearchResult
	{
		/// <summary>
		/// Gets or sets the title.
		/// </summary>
		public string Title { get; set; }
		/// <summary>
		/// Gets or sets the URL.
		/// </summary>
		public string Url { get; set; }
		/// <summary>
		/// Gets or sets the display URL.
		/// </summary>
		public string DisplayUrl { get; set; }
		/// <summary>
		/// Gets or sets the description.
		/// </summary>
		public string Description { get; set; }
		/// <summary>
		/// Gets or sets the date of the page.
		/// </summary>
		public DateTime DateTime { get; set; }
	}
}
