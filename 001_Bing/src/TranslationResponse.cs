using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Linq;

namespace Bing
{
	/// <summary>
	/// The <see cref="TranslationResponse" /> class represents the translations of a query.
	/// </summary>
	/// <seealso cref="TranslationRequest" />
	[DebuggerDisplay("Results={TranslationResults.Count}, Errors={Errors.Count}")]
	public class TranslationResponse : SearchResponseBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="TranslationResponse" /> class.
		/// </summary>
		/// <param name="element">The element.</param>
		public TranslationResponse(XContainer element) : base(element)
		{
			TranslationResults = new List<TranslationResult>();
		}

		/// <summary>
		/// Gets or sets the translations.
		/// </summary>
		/// <value>
		/// The translation results.
		/// </value>
		public List<TranslationResult> TranslationResults { get; set; }

		/// <summary>
		/// Parses the specified element into a <see cref="TranslationResponse" /> instance.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns>The <see cref="TranslationResponse" /> instance.</returns>
		public static TranslationResponse ParseElement(XContainer element)
		{
			TranslationResponse response = new TranslationResponse(element);

			if(response.Errors.Count > 0)
				return response;

			XElement container = element.Element(XName.Get("Translation", ApiHelper.TranslationNs));

			if(container == null)
				return response;

			XElement results = container.Element(XName.Get("Results", ApiHelper.TranslationNs));

			if(results == null)
				return response;

			foreach(XElement item in results.Elements(XName.Get("TranslationResult", ApiHelper.TranslationNs)))
			{
				TranslationResult result = new TranslationResult();
				result.TranslatedTerm = ApiHelper.GetElementValueOrDefault<string>(item, "TranslatedTerm", ApiHelper.TranslationNs);
				response.TranslationResults.Add(result);
			}
			return response;
		}
	}
}
