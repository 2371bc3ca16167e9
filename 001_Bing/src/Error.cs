using System.Diagnostics;

namespace Bing
{
	/// <summary>
	/// The <see cref="Error" /> class represents one error that the service returned in place of
	/// results.
	/// <seealso cref="SearchResponseBase.Errors" />
	/// </summary>
	[DebuggerDisplay("{Code}: {Message}")]
	public class Error
	{
		/// <summary>
		/// Gets or sets the error code.
		/// </summary>
		public uint Code { get; set; }
		/// <summary>
		/// Gets or sets the error message.
		/// </summary>
		public string Message { get; set; }
		/// <summary>
		/// Gets or sets the URL of a page that explains the error.
		/// </summary>
		public string HelpUrl { get; set; }
		/// <summary>
		/// Gets or sets the request parameter that caused the error.
		/// </summary>
		public string Parameter { get; set; }
		/// <summary>
		/// Gets or sets the value of that parameter.
		/// </summary>
		public string Value { get; set; }
		/// <summary>
		/// Gets or sets the source type that reported the error.
		/// </summary>
		public string SourceType { get; set; }
		/// <summary>
		/// Gets or sets the source type's own error code.
		/// </summary>
		public uint SourceTypeErrorCode { get; set; }
	}
}
