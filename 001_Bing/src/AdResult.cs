namespace Bing
{
	/// <summary>
	/// The <see cref="AdResult" /> class represents a single item in the <see cref="AdResponse" /> class.
	/// <seealso cref="AdResponse" />
	/// </summary>
	public class AdResult
	{
		/// <summary>
		/// Gets or sets the advertisement link URL.
		/// </summary>
		/// <value>
		/// The advertisement link URL.
		/// </value>
		public string AdlinkURL { get; set; }
		/// <summary>
		/// Gets or sets the rank.
		/// </summary>
		/// <value>
		/// The rank.
		/// </value>
		public uint Rank { get; set; }
		/// <summary>
		/// Gets or sets the position.
		/// </summary>
		/// <value>
		/// The position.
		/// </value>
		public string Position { get; set; }
		/// <summary>
		/// Gets or sets the title.
		/// </summary>
		/// <value>
		/// The title.
		/// </value>
		public string Title { get; set; }
		/// <summary>
		/// Gets or sets the description.
		/// </summary>
		/// <value>
		/// The description.
		/// </value>
		public string Description { get; set; }
		/// <summary>
		/// Gets or sets the display URL.
		/// </summary>
		/// <value>
		/// The display URL.
		/// </value>
		public string DisplayURL { get; set; }
	}
}
