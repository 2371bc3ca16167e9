using System.Diagnostics;

namespace Bing
{
	/// <summary>
	/// The <see cref="TranslationResult" /> class represents a single item in a <see cref="TranslationResponse" />.
	/// </summary>
	[DebuggerDisplay("{TranslatedTerm}")]
	public class TranslationResult
	{
		/// <summary>
		/// Gets or sets the translated text.
		/// </summary>
		public string TranslatedTerm { get; set; }
	}
}
