using System;
using System.Diagnostics;

namespace Bing
{
	/// <summary>
	/// The <see cref="PhonebookRequest" /> class is used when you want to search for directory listings, such as
	/// businesses or residences.
	/// </summary>
	[DebuggerDisplay("FileType={FileType}, SortBy={SortBy}")]
	public class PhonebookRequest : IBingRequest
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
		/// Gets or sets the type of file to search.
		/// </summary>
		/// <value>
		/// The type of the file.
		/// <seealso cref="ApiHelper.PhonebookFileType"/>
		/// </value>
		public string FileType { get; set; }
		/// <summary>
		/// Gets or sets how Bing will sort the results.
		/// </summary>
		/// <value>
		/// The sort by.
		/// </value>
		public ApiHelper.PhonebookSortOption SortBy { get; set; }
		/// <summary>
		/// Gets or sets the location's unique identifier to filter results.
		/// </summary>
		/// <value>
		/// The loc ID.
		/// </value>
		public string LocID { get; set; }

		/// <summary>
		/// Converts this instance to a query string which can then be combined with a
		/// Bing search query.
		/// </summary>
		/// <returns>
		/// The query string.
		/// </returns>
		public string ToQueryString()
		{
			// Every parameter is always emitted. With Count 10 and Offset 20, the string starts
			// "&Phonebook.Count=10&Phonebook.Offset=20".
			string qs = string.Format("&Phonebook.Count={0}", Count);
			qs += string.Format("&Phonebook.Offset={0}", Offset);
			// A null FileType or LocID formats as an empty value, such as "&Phonebook.FileType=".
			qs += string.Format("&Phonebook.FileType={0}", FileType);
			qs += string.Format("&Phonebook.LocId={0}", LocID);
			// SortBy is sent as the enum member's name, so renaming a PhonebookSortOption member
			// changes the request.
			qs += string.Format("&Phonebook.SortBy={0}", Enum.GetName(typeof(ApiHelper.PhonebookSortOption), SortBy));

			return qs;
		}
	}
}
