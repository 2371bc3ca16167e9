using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Linq;

namespace Bing
{
	/// <summary>
	/// The <see cref="SpellResponse" /> class represents the spelling suggestions for a query.
	/// </summary>
	/// <seealso cref="SpellRequest" />
	[DebuggerDisplay("Total={Total}, Results={Results.Count}, Errors={Errors.Count}")]
	public class SpellResponse : SearchResponseBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SpellResponse" /> class.
		/// </summary>
		/// <param name="element">The element.</param>
		public SpellResponse(XContainer element) : base(element)
		{
			Results = new List<SpellResult>();
		}

		/// <summary>
		/// Gets or sets the number of suggestions.
		/// </summary>
		/// <value>
		/// The total.
		/// </value>
		public uint Total { get; set; }
		/// <summary>
		/// Gets or sets the suggestions.
		/// </summary>
		/// <value>
		/// The results.
		/// </value>
		public List<SpellResult> Results { get; set; }

		/// <summary>
		/// Parses the specified element into a <see cref="SpellResponse" /> instance.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns>The <see cref="SpellResponse" /> instance.</returns>
		public static SpellResponse ParseElement(XContainer element)
		{
			SpellResponse response = new SpellResponse(element);

			if(response.Errors.Count > 0)
				return response;

			XElement container = element.Element(XName.Get("Spell", ApiHelper.SpellNs));

			if(container == null)
				return response;

			response.Total = ApiHelper.GetElementValueOrDefault<uint>(container, "Total", ApiHelper.SpellNs);

			XElement results = container.Element(XName.Get("Results", ApiHelper.SpellNs));

			if(results == null)
				return response;

			foreach(XElement item in results.Elements(XName.Get("SpellResult", ApiHelper.SpellNs)))
			{
				SpellResult result = new SpellResult();
				result.Value = ApiHelper.GetElementValueOrDefault<string>(item, "Value", ApiHelper.SpellNs);
				response.Results.Add(result);
			}
			return response;
		}
	}
}
