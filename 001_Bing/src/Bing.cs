namespace Bing
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Xml.Linq;

    /// <summary>
    /// Web request
    /// </summary>
    [DebuggerDisplay("Count={Count}, FileType: {FileType}")]
    public class WebRequest : IBingRequest
    {
        /// <summary>
        /// Gets or sets the count.
        /// </summary>
        /// <value>The count.</value>
        public uint Count { get; set; }

        /// <summary>
        /// Gets or sets the offset.
        /// </summary>
        /// <value>The offset.</value>
        public uint Offset { get; set; }

        /// <summary>
        /// Gets or sets the type of the file.
        /// </summary>
        /// <value>The type of the file.</value>
        public string FileType { get; set; }

        /// <summary>
        /// Gets or sets the options.
        /// </summary>
        /// <value>The options.</value>
        public ApiHelper.WebSearchOption[] Options { get; set; }

        /// <summary>
        /// Gets or sets the search tags.
        /// </summary>
        /// <value>The search tags.</value>
        public WebSearchTag[] SearchTags { get; set; }

        /// <summary>
        /// To the query string.
        /// </summary>
        /// <returns>System.String.</returns>
        public string ToQueryString()
        {
            // Every parameter starts with "&", so the result is meant to be appended to an
            // existing query string. Count and Offset are always sent, even when 0.
            string s = string.Format("&Web.Count={0}", Count);
            s += string.Format("&Web.Offset={0}", Offset);
            // A null FileType omits the parameter; an empty string still sends "&Web.FileType=".
            if (FileType != null)
                s += string.Format("&Web.FileType={0}", FileType);
            // A null Options array sends nothing; an empty array does the same.
            if (Options != null)
            {
                foreach (var option in Options)
                {
                    // Enum.GetName yields the member name, such as "DisableHostCollapsing", not
                    // its number. For a value outside the enum it returns null, which
                    // string.Format renders as empty, giving "&Web.Options=".
                    s += string.Format("&Web.Options={0}", Enum.GetName(typeof(ApiHelper.WebSearchOption), option));
                }
            }

            if (SearchTags != null)
            {
                foreach (var searchTag in SearchTags)
                {
                    // Each tag adds a Name and a Value parameter next to each other, so the
                    // service can pair them by position. With two tags the keys repeat:
                    // "&Web.SearchTag.Name=a&Web.SearchTag.Value=1&Web.SearchTag.Name=b&Web.SearchTag.Value=2".
                    s += string.Format("&Web.SearchTag.Name={0}&Web.SearchTag.Value={1}", System.Net.WebUtility.UrlEncode(searchTag.Name), System.Net.WebUtility.UrlEncode(searchTag.Value));
                }
            }
            return s;
        }
    }

    /// <summary>
    /// News result. It can be built from a news XML node or left empty and filled by hand.
    /// </summary>
    [DebuggerDisplay("Title: {Title} - {Url}")]
    public class NewsResult
    {
        /// <summary>
        /// Gets or sets a value indicating whether [breaking news].
        /// </summary>
        /// <value><c>true</c> if [breaking news]; otherwise, <c>false</c>.</value>
        public bool BreakingNews { get; set; }

        /// <summary>
        /// Gets or sets the date.
        /// </summary>
        /// <value>The date.</value>
        public DateTime Date { get; set; }

        /// <summary>
        /// Gets or sets the news collections.
        /// </summary>
        /// <value>The news collections.</value>
        public NewsCollection[] NewsCollections { get; set; }

        /// <summary>
        /// Gets or sets the snippet.
        /// </summary>
        /// <value>The snippet.</value>
        public string Snippet { get; set; }

        /// <summary>
        /// Gets or sets the source.
        /// </summary>
        /// <value>The source.</value>
        public string Source { get; set; }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the URL.
        /// </summary>
        /// <value>The URL.</value>
        public string Url { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="NewsResult" /> class.
        /// </summary>
        /// <param name="element">The element.</param>
        public NewsResult(XNode element)
        {
            // A null element leaves every property at its default: Date is DateTime.MinValue and
            // the strings are null.
            if (element == null)
                return;

            // Source and NewsCollections are never set by this constructor, even when the element
            // is present.
            Title = ApiHelper.GetElementValueOrDefault<string>(element, "Title", ApiHelper.NewsNs);
            Url = ApiHelper.GetElementValueOrDefault<string>(element, "Url", ApiHelper.NewsNs);
            Date = ApiHelper.GetElementValueOrDefault<DateTime>(element, "Date", ApiHelper.NewsNs);
            Snippet = ApiHelper.GetElementValueOrDefault<string>(element, "Snippet", ApiHelper.NewsNs);
            string s = ApiHelper.GetElementValueOrDefault<string>(element, "BreakingNews", ApiHelper.NewsNs);
            // Only the exact text "1" marks breaking news. "true", "0", an empty value or a
            // missing element all leave BreakingNews false.
            BreakingNews = s == "1";
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NewsResult" /> class.
        /// </summary>
        public NewsResult()
        {
        }
    }

    /// <summary>
    /// Plain holder for one article inside a NewsCollection; no parsing is done here.
    /// </summary>
    [DebuggerDisplay("Title: {Title} - {Url}")]
    public class NewsArticle
    {
        public DateTime Date { get; set; }
        public string Snippet { get; set; }
        public string Source { get; set; }
        public string Title { get; set; }
        public string Url { get; set; }
    }

    /// <summary>
    /// Instant-answer data read from the Encarta namespace.
    /// </summary>
    public class Encarta
    {
        public string Indicator { get; set; }
        public string Year { get; set; }
        public string Value { get; set; }

        /// <summary>
        /// Builds a new object on each call. All three values are read as strings in the Encarta
        /// namespace, so Year is not converted to a number.
        /// </summary>
        public static Encarta ParseEncarta(XNode element)
        {
            // Unlike NewsResult, this does not check for a null element before reading.
            var result = new Encarta()
            {
                Indicator =ApiHelper.GetElementValueOrDefault<string>(element, "Indicator", ApiHelper.EncartaNs),
                Year =ApiHelper.GetElementValueOrDefault<string>(element, "Year", ApiHelper.EncartaNs),
                Value = ApiHelper.GetElementValueOrDefault<string>(element, "Value", ApiHelper.EncartaNs),
            };
            return result;
        }
    }

    /// <summary>
    /// One name/value pair. WebRequest sends each one as a pair of query parameters.
    /// </summary>
    [DebuggerDisplay("{Name}={Value}")]
    public class WebSearchTag
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        public string Value { get; set; }
    }

    /// <summary>
    /// One video result, filled by VideoResponse.ParseElement.
    /// </summary>
    [DebuggerDisplay("Title: {Title}, PlayUrl: {PlayUrl}")]
    public class VideoResult
    {
        public string Title { get; set; }
        public string SourceTitle { get; set; }
        /// <summary>
        /// RunTime is read as int, while the thumbnail sizes are read as uint.
        /// </summary>
        public int RunTime { get; set; }
        public string PlayUrl { get; set; }
        public string ClickThroughPageUrl { get; set; }
        public Thumbnail StaticThumbnail { get; set; }
    }

    /// <summary>
    /// Video search response. ParseElement fills it from the Video element under the given
    /// container.
    /// </summary>
    [DebuggerDisplay("Total={Total}, Results={Results.Count}, Errors={Errors.Count}")]
    public class VideoResponse : SearchResponseBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VideoResponse" /> class.
        /// </summary>
        /// <param name="element">The element.</param>
        public VideoResponse(XContainer element)
            : base(element)
        {
            // Results is created here so it is never null, even when parsing stops early.
            Results = new List<VideoResult>();
        }

        public uint Total { get; set; }
        public uint Offset { get; set; }
        public List<VideoResult> Results { get; set; }

        public static VideoResponse ParseElement(XContainer element)
        {
            var response = new VideoResponse(element);
            // When the base reports any error, the response is returned before any data is read.
            // Total and Offset then stay 0 and Results stays empty, so callers must check Errors
            // first.
            if (response.Errors.Count > 0)
                return response;

            // A missing Video element is not treated as an error. The response comes back with no
            // errors, zero totals and an empty list.
            var videoElement = element.Element(XName.Get("Video", ApiHelper.VideoNs));
            if (videoElement == null)
                return response;

            // Total and Offset are read before Results, so they keep their values even when there
            // are no results.
            response.Total = ApiHelper.GetElementValueOrDefault<uint>(videoElement, "Total", ApiHelper.VideoNs);
            response.Offset = ApiHelper.GetElementValueOrDefault<uint>(videoElement, "Offset", ApiHelper.VideoNs);
            var resultsElement = videoElement.Element(XName.Get("Results", ApiHelper.VideoNs));
            if (resultsElement == null)
                return response;

            // Only VideoResult children in the Video namespace are read; other children are
            // skipped. Results keep document order.
            foreach (var node in resultsElement.Elements(XName.Get("VideoResult", ApiHelper.VideoNs)))
            {
                var result = new VideoResult();
                result.Title = ApiHelper.GetElementValueOrDefault<string>(node, "Title", ApiHelper.VideoNs);
                result.SourceTitle = ApiHelper.GetElementValueOrDefault<string>(node, "SourceTitle", ApiHelper.VideoNs);
                result.RunTime = ApiHelper.GetElementValueOrDefault<int>(node, "RunTime", ApiHelper.VideoNs);
                result.PlayUrl = ApiHelper.GetElementValueOrDefault<string>(node, "PlayUrl", ApiHelper.VideoNs);
                result.ClickThroughPageUrl = ApiHelper.GetElementValueOrDefault<string>(node, "ClickThroughPageUrl", ApiHelper.VideoNs);
                // StaticThumbnail stays null when the element is absent, so callers must check it
                // before use.
                var thumbNailElement = node.Element(XName.Get("StaticThumbnail", ApiHelper.VideoNs));
                if (thumbNailElement != null)
                {
                    var thumb = new Thumbnail();
                    // The thumbnail's children are read in the Video namespace, the same as the
                    // result itself.
                    thumb.ContentType = ApiHelper.GetElementValueOrDefault<string>(thumbNailElement, "ContentType", ApiHelper.VideoNs);
                    thumb.Url = ApiHelper.GetElementValueOrDefault<string>(thumbNailElement, "Url", ApiHelper.VideoNs);
                    thumb.Width = ApiHelper.GetElementValueOrDefault<uint>(thumbNailElement, "Width", ApiHelper.VideoNs);
                    thumb.Height = ApiHelper.GetElementValueOrDefault<uint>(thumbNailElement, "Height", ApiHelper.VideoNs);
                    thumb.FileSize = ApiHelper.GetElementValueOrDefault<uint>(thumbNailElement, "FileSize", ApiHelper.VideoNs);
                    result.StaticThumbnail = thumb;
                }

                // Each result is added even if all its fields are empty.
                response.Results.Add(result);
            }

            return response;
        }
    }

    /// <summary>
    /// Request type for instant answers; it adds no parameters of its own.
    /// </summary>
    public class InstantAnswerRequest : IBingRequest
    {
        public string ToQueryString()
        {
            // Returns an empty string, so appending it adds no parameters to the query.
            return "";
        }
    }

    /// <summary>
    /// Named group of news articles, referenced from NewsResult.NewsCollections.
    /// </summary>
    [DebuggerDisplay("{Name} , Count:{NewsArticles.Count}")]
    public class NewsCollection
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the news articles.
        /// </summary>
        /// <value>The news articles.</value>
        public NewsArticle[] NewsArticles { get; set; }
    }

    /// <summary>
    /// Represents flight segments
    /// </summary>
    public class FlightSegment
    {
        /// <summary>
        /// Gets or sets the flight history id.
        /// </summary>
        /// <value>The flight history id.</value>
        public uint FlightHistoryId { get; set; }
        /// <summary>
        /// Gets or sets the origin airport.
        /// </summary>
        /// <value>The origin airport.</value>
        public string OriginAirport { get; set; }
        /// <summary>
        /// Gets or sets the destination airport.
        /// </summary>
        /// <value>The destination airport.</value>
        public string DestinationAirport { get; set; }
    }

    /// <summary>
    /// Describes a general ad response.
    /// </summary>
    [DebuggerDisplay("Total: {Total}, Version:{AdAPIVersion}, Count={Results.Count}, Errors={Errors.Count}")]
    public class AdResponse : SearchResponseBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AdResponse"/> class.
        /// </summary>
        /// <param name="element">The element.</param>
        public AdResponse(XContainer element) : base(element)
        {
            Results = new List<AdResult>();
        }

        /// <summary>
        /// Gets or sets the total number of results that matched the search criteria.
        /// </summary>
        /// <value>The total.</value>
        public uint Total { get; set; }

        /// <summary>
        /// Gets or sets the page number of the results.
        /// </summary>
        /// <value>The page number.</value>
        public uint PageNumber { get; set; }

        /// <summary>
        /// Gets or sets the ad API version.
        /// </summary>
        /// <value>The ad API version.</value>
        public string AdAPIVersion { get; set; }

        /// <summary>
        /// Gets the results.
        /// </summary>
        /// <value>The results.</value>
        public List<AdResult> Results { get; set; }

        /// <summary>
        /// Parses the element.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>AdResponse.</returns>
        public static AdResponse ParseElement(XContainer element)
        {
            var response = new AdResponse(element);
            if (response.Errors.Count > 0)
                return response;

            var adElement = element.Element(XName.Get("Ad", ApiHelper.AdsNs));
            if (adElement == null)
                return response;

            response.Total = ApiHelper.GetElementValueOrDefault<uint>(adElement, "Total", ApiHelper.AdsNs);
            // PageNumber is filled from the element named "Offset"; no element named PageNumber is
            // read.
            response.PageNumber = ApiHelper.GetElementValueOrDefault<uint>(adElement, "Offset", ApiHelper.AdsNs);
            // XML names are case sensitive. The element name "AdApiVersion" must keep this exact
            // casing even though the property is spelled AdAPIVersion.
            response.AdAPIVersion = ApiHelper.GetElementValueOrDefault<string>(adElement, "AdApiVersion", ApiHelper.AdsNs);

            // Total, PageNumber and AdAPIVersion are already set when a missing Results element
            // ends parsing here.
            var resultsElement = adElement.Element(XName.Get("Results", ApiHelper.AdsNs));
            if (resultsElement == null)
                return response;

            // Only AdResult children in the Ads namespace become results, in document order.
            foreach (var node in resultsElement.Elements(XName.Get("AdResult", ApiHelper.AdsNs)))
            {
                var result = new AdResult();
                // The element is "AdlinkUrl", the property AdlinkURL; the casing of each string
                // must match the feed, not the property.
                result.AdlinkURL = ApiHelper.GetElementValueOrDefault<string>(node, "AdlinkUrl", ApiHelper.AdsNs);
                result.Rank = ApiHelper.GetElementValueOrDefault<uint>(node, "Rank", ApiHelper.AdsNs);
                result.Position = ApiHelper.GetElementValueOrDefault<string>(node, "Position", ApiHelper.AdsNs);
                result.Title = ApiHelper.GetElementValueOrDefault<string>(node, "Title", ApiHelper.AdsNs);
                result.Description = ApiHelper.GetElementValueOrDefault<string>(node, "Description", ApiHelper.AdsNs);
                result.DisplayURL = ApiHelper.GetElementValueOrDefault<string>(node, "DisplayUrl", ApiHelper.AdsNs);
                response.Results.Add(result);
            }

            return response;
        }
    }

    /// <summary>
    /// Translation request
    /// </summary>
    public class TranslationRequest : IBingRequest
    {
        /// <summary>
        /// Gets or sets the source language.
        /// </summary>
        /// <value>The source language.</value>
        public string SourceLanguage { get; set; }

        /// <summary>
        /// Gets or sets the target language.
        /// </summary>
        /// <value>The target language.</value>
        public string TargetLanguage { get; set; }

        /// <summary>
        /// To the query string.
        /// </summary>
        /// <returns>System.String.</returns>
        public string ToQueryString()
        {
            // Both languages are always sent. A null language gives an empty value, as in
            // "&Translation.SourceLanguage=".
            string s = string.Format("&Translation.SourceLanguage={0}", SourceLanguage);
            s += string.Format("&Translation.TargetLanguage={0}", TargetLanguage);
            return s;
        }
    }

    /// <summary>
    /// Thumbnail details. VideoResponse fills these from a StaticThumbnail element.
    /// </summary>
    [DebuggerDisplay("({ContentType}): {Url}")]
    public class Thumbnail
    {
        /// <summary>
        /// Gets or sets the size of the file.
        /// </summary>
        /// <value>The size of the file.</value>
        public uint FileSize { get; set; }

        /// <summary>
        /// Gets or sets the URL.
        /// </summary>
        /// <value>The URL.</value>
        public string Url { get; set; }

        /// <summary>
        /// Gets or sets the width.
        /// </summary>
        /// <value>The width.</value>
        public uint Width { get; set; }

        /// <summary>
        /// Gets or sets the height.
        /// </summary>
        /// <value>The height.</value>
        public uint Height { get; set; }
        /// <summary>
        /// ContentType is read as text, not parsed into a media type.
        /// </summary>
        public string ContentType { get; set; }
    }

    /// <summary>
    /// Holds the terms that were searched and any altered form of them; nothing here fills it.
    /// </summary>
    [DebuggerDisplay("SearchTerms:{SearchTerms}, AlterationQueryOverride:{AlterationQueryOverride}, AlteredQuery:{AlteredQuery}")]
    public class Query
    {
        public string AlterationQueryOverride { get; set; }
        public string SearchTerms { get; set; }
        public string AlteredQuery { get; set; }
    }

    /// <summary>
    /// Mobile web search response. ParseElement fills it from the MobileWeb element under the given
    /// container.
    /// </summary>
    [DebuggerDisplay("Total={Total}, Results={Results.Count}, Errors={Errors.Count}")]
    public class MobileWebResponse : SearchResponseBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MobileWebResponse"/> class.
        /// </summary>
        /// <param name="element">The element.</param>
        public MobileWebResponse(XContainer element) : base(element)
        {
            Results = new List<MobileSearchResult>();
        }

        /// <summary>
        /// Gets or sets the total.
        /// </summary>
        /// <value>The total.</value>
        public uint Total { get; set; }

        /// <summary>
        /// Gets or sets the offset.
        /// </summary>
        /// <value>The offset.</value>
        public uint Offset { get; set; }

        /// <summary>
        /// Gets or sets the results.
        /// </summary>
        /// <value>The results.</value>
        public List<MobileSearchResult> Results { get; set; }

        /// <summary>
        /// Parses the element.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>MobileWebResponse.</returns>
        public static MobileWebResponse ParseElement(XContainer element)
        {
            // Error checking and the early returns follow the same order as the other response
            // parsers.
            var response = new MobileWebResponse(element);
            if (response.Errors.Count > 0)
                return response;

            var mobileWebElement = element.Element(XName.Get("MobileWeb", ApiHelper.MobileWebNs));
            if (mobileWebElement == null)
                return response;

            // Total and Offset are read before Results, so they are set even when the Results
            // element is missing.
            response.Total = ApiHelper.GetElementValueOrDefault<uint>(mobileWebElement, "Total", ApiHelper.MobileWebNs);
            response.Offset = ApiHelper.GetElementValueOrDefault<uint>(mobileWebElement, "Offset", ApiHelper.MobileWebNs);
            var resultsElement = mobileWebElement.Element(XName.Get("Results", ApiHelper.MobileWebNs));
            if (resultsElement == null)
                return response;

            // Elements named MobileWebResult are turned into MobileSearchResult objects; other
            // children are skipped.
            foreach (var node in resultsElement.Elements(XName.Get("MobileWebResult", ApiHelper.MobileWebNs)))
            {
                var result = new MobileSearchResult();
                result.Title = ApiHelper.GetElementValueOrDefault<string>(node, "Title", ApiHelper.MobileWebNs);
                result.Url = ApiHelper.GetElementValueOrDefault<string>(node, "Url", ApiHelper.MobileWebNs);
                result.DisplayUrl = ApiHelper.GetElementValueOrDefault<string>(node, "DisplayUrl", ApiHelper.MobileWebNs);
                result.Description = ApiHelper.GetElementValueOrDefault<string>(node, "Description", ApiHelper.MobileWebNs);
                // Reads DateTime as a DateTime value, not as text.
                result.DateTime = ApiHelper.GetElementValueOrDefault<DateTime>(node, "DateTime", ApiHelper.MobileWebNs);
                response.Results.Add(result);
            }

            return response;
        }
    }

    [DebuggerDisplay("{ContentType}: {Title}={InstantAnswerSpecificData}")]
    public class InstantAnswerResult
    {
        /// <summary>
        /// Gets or sets the type of the content.
        /// </summary>
        /// <value>The type of the content.</value>
        public string ContentType { get; set; }
        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        public string Title { get; set; }
        /// <summary>
        /// Gets or sets the URL.
        /// </summary>
        /// <value>The URL.</value>
        public string Url { get; set; }
        /// <summary>
        /// Gets or sets the click through URL.
        /// </summary>
        /// <value>The click through URL.</value>
        public string ClickThroughUrl { get; set; }
        /// <summary>
        /// Gets or sets the attribution.
        /// </summary>
        /// <value>The attribution.</value>
        public string Attribution { get; set; }
        /// <summary>
        /// Gets or sets the instant answer specific data.
        /// </summary>
        /// <value>The instant answer specific data.</value>
        public string InstantAnswerSpecificData { get; set; }

        /// <summary>
        /// Gets or sets the encarta.
        /// </summary>
        /// <value>The encarta.</value>
        public Encarta Encarta { get; set; }

        /// <summary>
        /// Gets or sets the flight status.
        /// </summary>
        /// <value>The flight status.</value>
        public FlightStatus FlightStatus { get; set; }
    }

    /// <summary>
    /// Image search request that builds query parameters in the same way as WebRequest.
    /// </summary>
    public class ImageRequest : IBingRequest
    {
        /// <summary>
        /// Gets or sets the count.
        /// </summary>
        /// <value>The count.</value>
        public uint Count { get; set; }

        /// <summary>
        /// Gets or sets the offset.
        /// </summary>
        /// <value>The offset.</value>
        public uint Offset { get; set; }

        /// <summary>
        /// Gets or sets the filters.
        /// </summary>
        /// <value>The filters.</value>
        public string[] Filters { get; set; }

        /// <summary>
        /// To the query string.
        /// </summary>
        /// <returns>System.String.</returns>
        public string ToQueryString()
        {
            // Count and Offset are always sent, even when 0.
            string s = string.Format("&Image.Count={0}", Count);
            s += string.Format("&Image.Offset={0}", Offset);
            if (Filters != null)
            {
                foreach (string filter in Filters)
                {
                    // Each filter repeats the same key, for example
                    // "&Image.Filters=Size:Small&Image.Filters=Color:Color". A null entry adds
                    // "&Image.Filters=".
                    s += string.Format("&Image.Filters={0}", filter);
                }
            }

            return s;
        }
    }
}
