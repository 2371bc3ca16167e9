/*
 * Unit tests for the response parsers: each test wraps a source fragment with Reply, passes the
 * whole root element to a response type's static ParseElement, and checks the values read back.
 * Reply supplies the root, the prefix declarations and a Query block shared by every test, so a
 * test only writes the XML for its own source. Three fragments are kept as constants so that the
 * single-source tests, the multi-source test and the error test parse identical XML. The last two
 * tests check how MultipleSourceResponse gives each source its own response and how an Errors
 * block is read.
 */
using System;
using System.Xml.Linq;
using Xunit;

namespace Bing.Tests
{
	/// <summary>
	/// Each test parses its own freshly built element and shares no mutable state, so xUnit may run
	/// them in any order.
	/// </summary>
	public class ResponseTests
	{
		/// <summary>
		/// Wraps the given sources in a SearchResponse root that declares a prefix for every
		/// namespace the parsers read.
		/// </summary>
		internal static XElement Reply(string sources)
		{
			// The default namespace is BingNs, so unprefixed children such as Query, SearchTerms
			// and the Errors block in the last test fall into it. A fragment that uses a prefix
			// not declared here makes XElement.Parse throw, because XML requires every prefix to
			// be declared. The sources text is inserted without escaping, so it must be
			// well-formed markup. The fixed SearchTerms text "terms" is what the spell test reads
			// back through AlteredQuery.
			return XElement.Parse("<SearchResponse xmlns='" + ApiHelper.BingNs + "'"
				+ " xmlns:ads='" + ApiHelper.AdsNs + "' xmlns:enc='" + ApiHelper.EncartaNs + "'"
				+ " xmlns:fs='" + ApiHelper.FlightStatusNs + "' xmlns:mm='" + ApiHelper.ImageNs + "'"
				+ " xmlns:ia='" + ApiHelper.InstantAnswerNs + "' xmlns:mw='" + ApiHelper.MobileWebNs + "'"
				+ " xmlns:news='" + ApiHelper.NewsNs + "' xmlns:pb='" + ApiHelper.PhonebookNs + "'"
				+ " xmlns:rs='" + ApiHelper.RelatedSearch + "' xmlns:spl='" + ApiHelper.SpellNs + "'"
				+ " xmlns:tra='" + ApiHelper.TranslationNs + "' xmlns:web='" + ApiHelper.WebNs + "'>"
				+ "<Query><SearchTerms>terms</SearchTerms></Query>" + sources + "</SearchResponse>");
		}

		/// <summary>
		/// Total 7 and Offset 2 are distinct values, so the test can tell which element each
		/// property reads. The ad test expects Offset to come back as PageNumber.
		/// </summary>
		const string Ads = "<ads:Ad><ads:Total>7</ads:Total><ads:Offset>2</ads:Offset><ads:AdApiVersion>2.0</ads:AdApiVersion>"
			+ "<ads:Results><ads:AdResult><ads:Rank>1</ads:Rank><ads:Position>Top</ads:Position><ads:Title>Ad</ads:Title>"
			+ "<ads:Description>Buy</ads:Description><ads:DisplayUrl>ad.example</ads:DisplayUrl><ads:AdlinkUrl>http://ad.example/</ads:AdlinkUrl>"
			+ "</ads:AdResult></ads:Results></ads:Ad>";

		/// <summary>
		/// Holds a single suggestion with Total 1. The spell test, the multi-source test and the
		/// error test all reuse it, and the error test relies on this Total to show that it is not
		/// read.
		/// </summary>
		const string Spell = "<spl:Spell><spl:Total>1</spl:Total><spl:Results><spl:SpellResult><spl:Value>house</spl:Value>"
			+ "</spl:SpellResult></spl:Results></spl:Spell>";

		/// <summary>
		/// Has no Total or Offset elements. Only the translated term is present and checked.
		/// </summary>
		const string Translation = "<tra:Translation><tra:Results><tra:TranslationResult><tra:TranslatedTerm>la casa</tra:TranslatedTerm>"
			+ "</tra:TranslationResult></tra:Results></tra:Translation>";

		[Fact]
		public void AdResponseReadsHeaderAndResults()
		{
			// ParseElement receives the SearchResponse root, not the ads:Ad element, which sits
			// one level below it.
			var response = AdResponse.ParseElement(Reply(Ads));

			Assert.Equal(7u, response.Total);
			// Every other source in these tests exposes the offset as Offset. Ads is the one that
			// names it PageNumber.
			Assert.Equal(2u, response.PageNumber);
			Assert.Equal("2.0", response.AdAPIVersion);
			// Assert.Single fails unless exactly one result was read, and it returns that result
			// for the field checks that follow.
			var ad = Assert.Single(response.Results);
			Assert.Equal(1u, ad.Rank);
			Assert.Equal("Top", ad.Position);
			Assert.Equal("Ad", ad.Title);
			Assert.Equal("Buy", ad.Description);
			Assert.Equal("ad.example", ad.DisplayURL);
			Assert.Equal("http://ad.example/", ad.AdlinkURL);
		}

		[Fact]
		public void ImageResponseReadsResults()
		{
			// Width, Height and FileSize carry distinct numbers, so swapping any two of them
			// during parsing would fail a check.
			var response = ImageResponse.ParseElement(Reply("<mm:Image><mm:Total>100</mm:Total><mm:Offset>10</mm:Offset><mm:Results>"
				+ "<mm:ImageResult><mm:Title>Cat</mm:Title><mm:MediaUrl>http://i.example/cat.jpg</mm:MediaUrl><mm:Url>http://i.example/</mm:Url>"
				+ "<mm:DisplayUrl>i.example</mm:DisplayUrl><mm:Width>640</mm:Width><mm:Height>480</mm:Height><mm:FileSize>12345</mm:FileSize>"
				+ "<mm:ContentType>image/jpeg</mm:ContentType></mm:ImageResult></mm:Results></mm:Image>"));

			Assert.Equal(100u, response.Total);
			Assert.Equal(10u, response.Offset);
			var image = Assert.Single(response.Results);
			Assert.Equal("Cat", image.Title);
			Assert.Equal("http://i.example/cat.jpg", image.MediaUrl);
			Assert.Equal("http://i.example/", image.Url);
			Assert.Equal("i.example", image.DisplayUrl);
			// The u suffixes make the expected values uint, so these lines only compile against
			// unsigned properties.
			Assert.Equal(640u, image.Width);
			Assert.Equal(480u, image.Height);
			Assert.Equal(12345u, image.FileSize);
			Assert.Equal("image/jpeg", image.ContentType);
		}

		[Fact]
		public void InstantAnswerResponseReadsFlightStatusAndEncarta()
		{
			// The two results carry different ContentType values, and each one holds only its own
			// kind of specific data. This checks that a result exposes one of FlightStatus or
			// Encarta and leaves the other null.
			var response = InstantAnswerResponse.ParseElement(Reply("<ia:InstantAnswer><ia:Results>"
				+ "<ia:InstantAnswerResult><ia:ContentType>FlightStatus</ia:ContentType><ia:Title>AA 100</ia:Title><ia:InstantAnswerSpecificData>"
				+ "<fs:FlightStatus><fs:AirlineCode>AA</fs:AirlineCode><fs:AirlineName>American Airlines</fs:AirlineName>"
				+ "<fs:FlightNumber>100</fs:FlightNumber><fs:StatusCode>3</fs:StatusCode><fs:DataFreshness>-5</fs:DataFreshness>"
				+ "<fs:ScheduledDeparture>2009-06-15T13:45:30</fs:ScheduledDeparture>"
				+ "<fs:OriginAirport><fs:Code>JFK</fs:Code><fs:Name>John F. Kennedy</fs:Name><fs:TimeZoneOffset>-300</fs:TimeZoneOffset></fs:OriginAirport>"
				+ "<fs:NextSegment><fs:FlightHistoryId>9</fs:FlightHistoryId><fs:OriginAirport>LHR</fs:OriginAirport></fs:NextSegment>"
				+ "</fs:FlightStatus></ia:InstantAnswerSpecificData></ia:InstantAnswerResult>"
				+ "<ia:InstantAnswerResult><ia:ContentType>Encarta</ia:ContentType><ia:InstantAnswerSpecificData>"
				+ "<enc:Encarta><enc:Indicator>Population</enc:Indicator><enc:Year>2008</enc:Year><enc:Value>8 million</enc:Value></enc:Encarta>"
				+ "</ia:InstantAnswerSpecificData></ia:InstantAnswerResult></ia:Results></ia:InstantAnswer>"));

			Assert.Equal(2, response.Results.Count);
			// The checks index Results by position, so the parsed list must keep the document
			// order: the flight result first, the encyclopedia result second.
			var flight = response.Results[0].FlightStatus;
			Assert.Equal("AA 100", response.Results[0].Title);
			Assert.Null(response.Results[0].Encarta);
			Assert.Equal("AA", flight.AirlineCode);
			Assert.Equal("American Airlines", flight.AirlineName);
			Assert.Equal("100", flight.FlightNumber);
			Assert.Equal(3u, flight.StatusCode);
			// DataFreshness and TimeZoneOffset are negative in the XML, so these checks fail if
			// either value is read into an unsigned type.
			Assert.Equal(-5, flight.DataFreshness);
			// The XML time has no offset. DateTime equality compares ticks and ignores Kind, so
			// only the parsed clock value matters here.
			Assert.Equal(new DateTime(2009, 6, 15, 13, 45, 30), flight.ScheduledDeparture);
			Assert.Equal("JFK", flight.OriginAirport.Code);
			Assert.Equal("John F. Kennedy", flight.OriginAirport.Name);
			Assert.Equal(-300, flight.OriginAirport.TimeZoneOffset);
			// A missing airport or segment is passed on as null and gives an empty object.
			Assert.Null(flight.DestinationAirport.Code);
			Assert.Equal(0u, flight.PreviousSegment.FlightHistoryId);
			// Inside a segment, OriginAirport is plain text read as a string. This differs from
			// the FlightStatus-level OriginAirport above, which has Code, Name and TimeZoneOffset
			// children.
			Assert.Equal(9u, flight.NextSegment.FlightHistoryId);
			Assert.Equal("LHR", flight.NextSegment.OriginAirport);

			var encarta = response.Results[1].Encarta;
			Assert.Null(response.Results[1].FlightStatus);
			Assert.Equal("Population", encarta.Indicator);
			// Year is compared as text, so it is kept as a string rather than a number.
			Assert.Equal("2008", encarta.Year);
			Assert.Equal("8 million", encarta.Value);
		}

		[Fact]
		public void MobileWebResponseReadsResults()
		{
			// Same layout as the web source, with Total, Offset and a DateTime per result, but
			// there are no deep links.
			var response = MobileWebResponse.ParseElement(Reply("<mw:MobileWeb><mw:Total>50</mw:Total><mw:Offset>5</mw:Offset><mw:Results>"
				+ "<mw:MobileWebResult><mw:Title>Page</mw:Title><mw:Description>About</mw:Description><mw:Url>http://m.example/</mw:Url>"
				+ "<mw:DisplayUrl>m.example</mw:DisplayUrl><mw:DateTime>2009-01-02T03:04:05</mw:DateTime></mw:MobileWebResult>"
				+ "</mw:Results></mw:MobileWeb>"));

			Assert.Equal(50u, response.Total);
			Assert.Equal(5u, response.Offset);
			var page = Assert.Single(response.Results);
			Assert.Equal("Page", page.Title);
			Assert.Equal("About", page.Description);
			Assert.Equal("http://m.example/", page.Url);
			Assert.Equal("m.example", page.DisplayUrl);
			Assert.Equal(new DateTime(2009, 1, 2, 3, 4, 5), page.DateTime);
		}

		[Fact]
		public void NewsResponseReadsResultsAndRelatedSearches()
		{
			// The second result holds only a Title and a BreakingNews value other than "1". That
			// makes it a check on both the boolean rule and on results with missing fields.
			var response = NewsResponse.ParseElement(Reply("<news:News><news:Total>30</news:Total><news:Offset>0</news:Offset><news:Results>"
				+ "<news:NewsResult><news:Title>Storm</news:Title><news:Url>http://n.example/1</news:Url><news:Snippet>Rain</news:Snippet>"
				+ "<news:Date>2009-03-04T05:06:07</news:Date><news:BreakingNews>1</news:BreakingNews></news:NewsResult>"
				+ "<news:NewsResult><news:Title>Calm</news:Title><news:BreakingNews>true</news:BreakingNews></news:NewsResult></news:Results>"
				+ "<news:RelatedSearches><news:NewsRelatedSearch><news:Title>weather</news:Title><news:Url>http://n.example/w</news:Url>"
				+ "</news:NewsRelatedSearch></news:RelatedSearches></news:News>"));

			Assert.Equal(30u, response.Total);
			// Both results are counted even though the second has no Url, Snippet or Date.
			Assert.Equal(2, response.Results.Count);
			var storm = response.Results[0];
			Assert.Equal("Storm", storm.Title);
			Assert.Equal("http://n.example/1", storm.Url);
			Assert.Equal("Rain", storm.Snippet);
			Assert.Equal(new DateTime(2009, 3, 4, 5, 6, 7), storm.Date);
			Assert.True(storm.BreakingNews);
			// Only the text "1" marks breaking news.
			Assert.False(response.Results[1].BreakingNews);
			// RelatedSearches is nested inside news:News and comes back as part of NewsResponse.
			// It is separate from the rs:RelatedSearch source tested below.
			var related = Assert.Single(response.RelatedSearches);
			Assert.Equal("weather", related.Title);
			Assert.Equal("http://n.example/w", related.Url);
		}

		[Fact]
		public void PhonebookResponseReadsResults()
		{
			var response = PhonebookResponse.ParseElement(Reply("<pb:Phonebook><pb:Total>3</pb:Total><pb:Offset>1</pb:Offset><pb:Results>"
				+ "<pb:PhonebookResult><pb:Title>Cafe</pb:Title><pb:Business>Coffee</pb:Business><pb:Address>1 Main St</pb:Address>"
				+ "<pb:City>Seattle</pb:City><pb:StateOrProvince>WA</pb:StateOrProvince><pb:PostalCode>09810</pb:PostalCode>"
				+ "<pb:CountryOrRegion>US</pb:CountryOrRegion><pb:PhoneNumber>+1 555 0100</pb:PhoneNumber><pb:Latitude>47.61</pb:Latitude>"
				+ "<pb:Longitude>-122.33</pb:Longitude><pb:UserRating>4.5</pb:UserRating><pb:ReviewCount>12</pb:ReviewCount>"
				+ "<pb:UniqueId>YN1</pb:UniqueId><pb:Url>http://p.example/</pb:Url><pb:BusinessUrl>http://cafe.example/</pb:BusinessUrl>"
				+ "<pb:DisplayUrl>cafe.example</pb:DisplayUrl></pb:PhonebookResult></pb:Results></pb:Phonebook>"));

			Assert.Equal(3u, response.Total);
			Assert.Equal(1u, response.Offset);
			var entry = Assert.Single(response.Results);
			Assert.Equal("Cafe", entry.Title);
			Assert.Equal("Coffee", entry.Business);
			Assert.Equal("1 Main St", entry.Address);
			Assert.Equal("Seattle", entry.City);
			Assert.Equal("WA", entry.StateOrProvince);
			// Compared as a string, so the leading zero in the postal code must survive parsing.
			Assert.Equal("09810", entry.PostalCode);
			Assert.Equal("US", entry.CountryOrRegion);
			Assert.Equal("+1 555 0100", entry.PhoneNumber);
			// Exact double equality holds because the XML text and the literal name the same
			// decimal, which rounds to the same double.
			Assert.Equal(47.61, entry.Latitude);
			Assert.Equal(-122.33, entry.Longitude);
			Assert.Equal(4.5, entry.UserRating);
			// ReviewCount is unsigned, while the coordinates and the rating above are doubles.
			Assert.Equal(12u, entry.ReviewCount);
			Assert.Equal("YN1", entry.UniqueId);
			Assert.Equal("http://p.example/", entry.Url);
			Assert.Equal("http://cafe.example/", entry.BusinessUrl);
			Assert.Equal("cafe.example", entry.DisplayUrl);
		}

		[Fact]
		public void RelatedSearchResponseReadsResults()
		{
			// Has no Total or Offset, only Title and Url pairs.
			var response = RelatedSearchResponse.ParseElement(Reply("<rs:RelatedSearch><rs:Results><rs:RelatedSearchResult>"
				+ "<rs:Title>red house</rs:Title><rs:Url>http://r.example/</rs:Url></rs:RelatedSearchResult></rs:Results></rs:RelatedSearch>"));

			var related = Assert.Single(response.Results);
			Assert.Equal("red house", related.Title);
			Assert.Equal("http://r.example/", related.Url);
		}

		[Fact]
		public void SpellResponseReadsSuggestions()
		{
			var response = SpellResponse.ParseElement(Reply(Spell));

			Assert.Equal(1u, response.Total);
			Assert.Equal("house", Assert.Single(response.Results).Value);
			// AlteredQuery comes from the Query block that Reply adds, not from the spl fragment,
			// so it holds "terms".
			Assert.Equal("terms", response.AlteredQuery.SearchTerms);
		}

		[Fact]
		public void TranslationResponseReadsTranslatedTerms()
		{
			var response = TranslationResponse.ParseElement(Reply(Translation));

			// This source's list is named TranslationResults rather than Results.
			Assert.Equal("la casa", Assert.Single(response.TranslationResults).TranslatedTerm);
		}

		[Fact]
		public void VideoResponseReadsResultsAndThumbnail()
		{
			// The second result has only a Title, so the test can check what a result without a
			// StaticThumbnail looks like.
			var response = VideoResponse.ParseElement(Reply("<mm:Video><mm:Total>4</mm:Total><mm:Offset>2</mm:Offset><mm:Results>"
				+ "<mm:VideoResult><mm:Title>Clip</mm:Title><mm:SourceTitle>Tube</mm:SourceTitle><mm:RunTime>61000</mm:RunTime>"
				+ "<mm:PlayUrl>http://v.example/play</mm:PlayUrl><mm:ClickThroughPageUrl>http://v.example/</mm:ClickThroughPageUrl>"
				+ "<mm:StaticThumbnail><mm:Url>http://v.example/t.jpg</mm:Url><mm:ContentType>image/jpeg</mm:ContentType>"
				+ "<mm:Width>160</mm:Width><mm:Height>120</mm:Height><mm:FileSize>4096</mm:FileSize></mm:StaticThumbnail></mm:VideoResult>"
				+ "<mm:VideoResult><mm:Title>Bare</mm:Title></mm:VideoResult></mm:Results></mm:Video>"));

			Assert.Equal(4u, response.Total);
			Assert.Equal(2u, response.Offset);
			Assert.Equal(2, response.Results.Count);
			var clip = response.Results[0];
			Assert.Equal("Clip", clip.Title);
			Assert.Equal("Tube", clip.SourceTitle);
			// Compared with an int literal without the u suffix, so RunTime is signed, unlike the
			// thumbnail sizes below.
			Assert.Equal(61000, clip.RunTime);
			Assert.Equal("http://v.example/play", clip.PlayUrl);
			Assert.Equal("http://v.example/", clip.ClickThroughPageUrl);
			Assert.Equal("http://v.example/t.jpg", clip.StaticThumbnail.Url);
			Assert.Equal("image/jpeg", clip.StaticThumbnail.ContentType);
			Assert.Equal(160u, clip.StaticThumbnail.Width);
			Assert.Equal(120u, clip.StaticThumbnail.Height);
			Assert.Equal(4096u, clip.StaticThumbnail.FileSize);
			// A missing thumbnail stays null here. The flight test, by contrast, shows missing
			// airports and segments coming back as empty objects.
			Assert.Null(response.Results[1].StaticThumbnail);
		}

		[Fact]
		public void WebResponseReadsResultsWithDeepLinks()
		{
			// The one result carries two deep links, so the test can check both their count and
			// their order.
			var response = WebResponse.ParseElement(Reply("<web:Web><web:Total>1000</web:Total><web:Offset>10</web:Offset><web:Results>"
				+ "<web:WebResult><web:Title>Home</web:Title><web:Description>Welcome</web:Description><web:Url>http://w.example/</web:Url>"
				+ "<web:DisplayUrl>w.example</web:DisplayUrl><web:DateTime>2009-07-08T09:10:11</web:DateTime><web:DeepLinks>"
				+ "<web:DeepLink><web:Title>About</web:Title><web:Url>http://w.example/about</web:Url></web:DeepLink>"
				+ "<web:DeepLink><web:Title>Contact</web:Title><web:Url>http://w.example/contact</web:Url></web:DeepLink>"
				+ "</web:DeepLinks></web:WebResult></web:Results></web:Web>"));

			Assert.Equal(1000u, response.Total);
			Assert.Equal(10u, response.Offset);
			var page = Assert.Single(response.Results);
			Assert.Equal("Home", page.Title);
			Assert.Equal("Welcome", page.Description);
			Assert.Equal("http://w.example/", page.Url);
			Assert.Equal("w.example", page.DisplayUrl);
			Assert.Equal(new DateTime(2009, 7, 8, 9, 10, 11), page.DateTime);
			// Indexing [0] and [1] relies on the deep links keeping their document order.
			Assert.Equal(2, page.DeepLinks.Count);
			Assert.Equal("About", page.DeepLinks[0].Title);
			Assert.Equal("http://w.example/contact", page.DeepLinks[1].Url);
		}

		[Fact]
		public void MultipleSourceResponseGivesEachSourceItsOwnResponse()
		{
			// Three source fragments sit side by side under one root. Each one has to reach only
			// its own sub-response.
			var response = MultipleSourceResponse.ParseElement(Reply(Ads + Spell + Translation));

			// The ads, spell and translation results each land in their own sub-response, with no
			// crossover between them.
			Assert.Single(response.AdResponse.Results);
			Assert.Equal("house", Assert.Single(response.SpellResponse.Results).Value);
			Assert.Equal("la casa", Assert.Single(response.TranslationResponse.TranslationResults).TranslatedTerm);
			// Sources that the reply lacks still get an empty response.
			Assert.Empty(response.WebResponse.Results);
			Assert.Empty(response.NewsResponse.Results);
			Assert.Empty(response.InstantAnswerResponse.Results);
		}

		[Fact]
		public void ErrorsAreReadAndNoResultsAreParsed()
		{
			// The Errors block comes before the Spell fragment. Its fields use distinct values so
			// that each property can be matched to its element.
			var response = MultipleSourceResponse.ParseElement(Reply("<Errors><Error><Code>1002</Code><Message>Parameter has invalid value.</Message>"
				+ "<HelpUrl>http://help.example/</HelpUrl><Parameter>SearchRequest.AppId</Parameter><Value>bad</Value>"
				+ "<SourceType>Spell</SourceType><SourceTypeErrorCode>7</SourceTypeErrorCode></Error></Errors>" + Spell));

			// Errors is a list. This reply has one Error, so exactly one entry is expected.
			var error = Assert.Single(response.Errors);
			// Code and SourceTypeErrorCode are checked with u literals, so both are unsigned.
			Assert.Equal(1002u, error.Code);
			Assert.Equal("Parameter has invalid value.", error.Message);
			Assert.Equal("http://help.example/", error.HelpUrl);
			Assert.Equal("SearchRequest.AppId", error.Parameter);
			Assert.Equal("bad", error.Value);
			Assert.Equal("Spell", error.SourceType);
			Assert.Equal(7u, error.SourceTypeErrorCode);
			// The same error also shows up in SpellResponse.Errors, the sub-response named by its
			// SourceType.
			Assert.Single(response.SpellResponse.Errors);
			// The Spell fragment still holds one suggestion and Total 1, yet with the error
			// present neither is read. Results stays empty and Total stays 0.
			Assert.Empty(response.SpellResponse.Results);
			Assert.Equal(0u, response.SpellResponse.Total);
		}
	}
}
