using System.Diagnostics;

namespace Bing
{
	/// <summary>
	/// The <see cref="SpellResult" /> class represents a single suggestion in a <see cref="SpellResponse" />.
	/// </summary>
	[DebuggerDisplay("{Value}")]
	public class SpellResult
	{
		/// <summary>
		/// Gets or sets the suggested spelling.
		/// </summary>
		public string Value { get; set; }
	}
}
