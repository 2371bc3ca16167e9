using System;
using System.Globalization;
using System.Xml.Linq;

namespace Bing
{
	/// <summary>
	/// The <see cref="ApiHelper" /> class holds the XML namespaces of the service's replies, the
	/// options that requests send by name, and the helper that reads a child element's value.
	/// </summary>
	public static class ApiHelper
	{
		/// <summary>
		/// The namespace of the reply's root and of its Query and Errors elements.
		/// </summary>
		public const string BingNs = "http://schemas.microsoft.com/LiveSearch/2008/04/XML/element";
		public const string AdsNs = "http://schemas.microsoft.com/LiveSearch/2008/04/XML/ads";
		public const string EncartaNs = "http://schemas.microsoft.com/LiveSearch/2008/04/XML/encarta";
		public const string FlightStatusNs = "http://schemas.microsoft.com/LiveSearch/2008/04/XML/flightstatus";
		public const string ImageNs = "http://schemas.microsoft.com/LiveSearch/2008/04/XML/multimedia";
		public const string InstantAnswerNs = "http://schemas.microsoft.com/LiveSearch/2008/04/XML/instantanswer";
		public const string MobileWebNs = "http://schemas.microsoft.com/LiveSearch/2008/04/XML/mobileweb";
		public const string NewsNs = "http://schemas.microsoft.com/LiveSearch/2008/04/XML/news";
		public const string PhonebookNs = "http://schemas.microsoft.com/LiveSearch/2008/04/XML/phonebook";
		public const string RelatedSearch = "http://schemas.microsoft.com/LiveSearch/2008/04/XML/relatedsearch";
		public const string SpellNs = "http://schemas.microsoft.com/LiveSearch/2008/04/XML/spell";
		public const string TranslationNs = "http://schemas.microsoft.com/LiveSearch/2008/04/XML/translation";
		public const string VideoNs = "http://schemas.microsoft.com/LiveSearch/2008/04/XML/multimedia";
		public const string WebNs = "http://schemas.microsoft.com/LiveSearch/2008/04/XML/web";

		/// <summary>
		/// Options of a <see cref="WebRequest" />, sent by member name.
		/// </summary>
		public enum WebSearchOption
		{
			DisableHostCollapsing,
			DisableQueryAlterations
		}

		/// <summary>
		/// Sort orders of a <see cref="PhonebookRequest" />, sent by member name.
		/// </summary>
		public enum PhonebookSortOption
		{
			Default,
			Distance,
			Relevance
		}

		/// <summary>
		/// Sort orders of a <see cref="VideoRequest" />, sent by member name.
		/// </summary>
		public enum VideoSortOption
		{
			Date,
			Relevance
		}

		/// <summary>
		/// Sort orders of a <see cref="NewsRequest" />, sent by member name.
		/// </summary>
		public enum NewsSortOption
		{
			Date,
			Relevance
		}

		/// <summary>
		/// Reads the text of the node's child element {ns}name, converted to T with the invariant
		/// culture.
		/// </summary>
		/// <typeparam name="T">The type to convert the text to.</typeparam>
		/// <param name="node">The parent node, usually an XElement; may be null.</param>
		/// <param name="name">The child element's local name.</param>
		/// <param name="ns">The child element's namespace.</param>
		/// <returns>
		/// The converted value, or default(T) when the node is null, is not an element or has no
		/// such child.
		/// </returns>
		public static T GetElementValueOrDefault<T>(XNode node, string name, string ns)
		{
			XElement element = node as XElement;
			if (element == null)
				return default(T);

			XElement child = element.Element(XName.Get(name, ns));
			if (child == null)
				return default(T);

			return (T)Convert.ChangeType(child.Value, typeof(T), CultureInfo.InvariantCulture);
		}
	}
}
