using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Bing
{
	/// <summary>
	/// The <see cref="WebResult" /> class represents a single item in a <see cref="WebResponse" />.
	/// </summary>
	[DebuggerDisplay("Title: {Title} - {Url}")]
	public class WebResult
	{
		/// <summary>
		/// Gets or sets the title.
		/// </summary>
		public string Title { get; set; }
		/// <summary>
		/// Gets or sets the description.
		/// </summary>
		public string Description { get; set; }
		/// <summary>
		/// Gets or sets the URL.
		/// </summary>
		public string Url { get; set; }
		/// <summary>
		/// Gets or sets the display URL.
		/// </summary>
		public string DisplayUrl { get; set; }
		/// <summary>
		/// Gets or sets the date of the page.
		/// </summary>
		public DateTime DateTime { get; set; }
		/// <summary>
		/// Gets or sets the deep links into the page's site.
		/// </summary>
		public List<DeepLink> DeepLinks { get; set; }
	}
}
