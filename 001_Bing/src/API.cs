using System;
using System.IO;
using System.Net;
using System.Xml.Linq;

namespace Bing
{
	/// <summary>
	/// The <see cref="API" /> class sends requests to the service's XML endpoint and parses its
	/// replies.
	/// </summary>
	public static class API
	{
		/// <summary>
		/// The service's public address, used when the environment variable BING_API_URL is not set.
		/// </summary>
		private const string DefaultAddress = "http://api.bing.net/xml.aspx";

		/// <summary>
		/// Translates the query's text.
		/// </summary>
		/// <param name="searchRequest">The search request: application ID, text and market.</param>
		/// <param name="translationRequest">The translation request: source and target language.</param>
		/// <returns>The parsed reply.</returns>
		public static TranslationResponse Translation(SearchRequest searchRequest, TranslationRequest translationRequest)
		{
			return TranslationResponse.ParseElement(send(searchRequest, "Translation", translationRequest));
		}

		/// <summary>
		/// Asks for spelling suggestions for the query.
		/// </summary>
		/// <param name="searchRequest">The search request: application ID, text and market.</param>
		/// <param name="spellRequest">The spell request.</param>
		/// <returns>The parsed reply.</returns>
		public static SpellResponse Spell(SearchRequest searchRequest, SpellRequest spellRequest)
		{
			return SpellResponse.ParseElement(send(searchRequest, "Spell", spellRequest));
		}

		/// <summary>
		/// Sends one GET request for the given source and loads the reply's root element.
		/// </summary>
		private static XElement send(SearchRequest searchRequest, string source, IBingRequest request)
		{
			// Read at each call, so the address can be changed while the program runs.
			string address = Environment.GetEnvironmentVariable("BING_API_URL");
			if (string.IsNullOrEmpty(address))
				address = DefaultAddress;

			// The request's own parameters each begin with "&"; a null query string adds nothing.
			string url = string.Format("{0}?AppId={1}&Query={2}&Market={3}&Sources={4}{5}",
				address,
				Uri.EscapeDataString(searchRequest.AppId),
				Uri.EscapeDataString(searchRequest.Query),
				Uri.EscapeDataString(searchRequest.Market),
				source,
				request.ToQueryString());

			using (WebClient client = new WebClient())
			using (Stream reply = client.OpenRead(url))
			{
				return XElement.Load(reply);
			}
		}
	}
}
