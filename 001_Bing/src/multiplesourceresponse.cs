using System.Diagnostics;
using System.Linq;

namespace Bing
{
    /// <summary>
    /// Multiple source response: holds the responses of every source type
    /// parsed from a single response element.
    /// </summary>
    [DebuggerDisplay("Error Count: {Errors.Count}")]
    public class MultipleSourceResponse : SearchResponseBase
    {
        /// <summary>
        /// One field per source type; each stays null until ParseElement assigns it.
        /// </summary>
        private AdResponse adResponse;
        private ImageResponse imageResponse;
        private InstantAnswerResponse instantAnswerResponse;
        private MobileWebResponse mobileWebResponse;
        private NewsResponse newsResponse;
        private PhonebookResponse phonebookResponse;
        private RelatedSearchResponse relatedSearchResponse;
        private SpellResponse spellResponse;
        private TranslationResponse translationResponse;
        private VideoResponse videoResponse;
        private WebResponse webResponse;

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="element">Element to parse.</param>
        public MultipleSourceResponse(System.Xml.Linq.XContainer element) : base(element)
        {
        }

        /// <summary>
        /// Gets or sets ad response
        /// </summary>
        public AdResponse AdResponse
        {
            get { return this.adResponse; }
            set { this.adResponse = value; }
        }

        /// <summary>
        /// Gets or sets image response
        /// </summary>
        public ImageResponse ImageResponse
        {
            get { return this.imageResponse; }
            set { this.imageResponse = value; }
        }

        /// <summary>
        /// Gets or sets instant answer response
        /// </summary>
        public InstantAnswerResponse InstantAnswerResponse
        {
            get { return this.instantAnswerResponse; }
            set { this.instantAnswerResponse = value; }
        }

        /// <summary>
        /// Gets or sets mobile web response
        /// </summary>
        public MobileWebResponse MobileWebResponse
        {
            get { return this.mobileWebResponse; }
            set { this.mobileWebResponse = value; }
        }

        /// <summary>
        /// Gets or sets news response
        /// </summary>
        public NewsResponse NewsResponse
        {
            get { return this.newsResponse; }
            set { this.newsResponse = value; }
        }

        /// <summary>
        /// Gets or sets phonebook response
        /// </summary>
        public PhonebookResponse PhonebookResponse
        {
            get { return this.phonebookResponse; }
            set { this.phonebookResponse = value; }
        }

        /// <summary>
        /// Gets or sets related search response
        /// </summary>
        public RelatedSearchResponse RelatedSearchResponse
        {
            get { return this.relatedSearchResponse; }
            set { this.relatedSearchResponse = value; }
        }

        /// <summary>
        /// Gets or sets 'Did you mean?' response
        /// </summary>
        public SpellResponse SpellResponse
        {
            get { return this.spellResponse; }
            set { this.spellResponse = value; }
        }

        /// <summary>
        /// Gets or sets translation response
        /// </summary>
        public TranslationResponse TranslationResponse
        {
            get { return this.translationResponse; }
            set { this.translationResponse = value; }
        }

        /// <summary>
        /// Gets or sets video response
        /// </summary>
        public VideoResponse VideoResponse
        {
            get { return this.videoResponse; }
            set { this.videoResponse = value; }
        }

        /// <summary>
        /// Gets or sets web response
        /// </summary>
        public WebResponse WebResponse
        {
            get { return this.webResponse; }
            set { this.webResponse = value; }
        }

        /// <summary>
        /// Parses response element
        /// </summary>
        /// <param name="element">Response element</param>
        /// <returns>Multiple source response</returns>
        public static MultipleSourceResponse ParseElement(System.Xml.Linq.XContainer element)
        {
            // Every source parser receives the same element and looks only for its own child, so
            // sources absent from the reply still produce a sub-response.
            MultipleSourceResponse result = new MultipleSourceResponse(element);
            // All sources are parsed whether or not the request asked for them; for the instant
            // answer, phonebook and related search parsers, an absent source gives an empty
            // Results list, not null.
            result.AdResponse = Bing.AdResponse.ParseElement(element);
            result.ImageResponse = Bing.ImageResponse.ParseElement(element);
            // These parsers build their own response from the same element, so if the base
            // constructor records errors for it, each one returns early at its own error check.
            result.InstantAnswerResponse = Bing.InstantAnswerResponse.ParseElement(element);
            result.MobileWebResponse = Bing.MobileWebResponse.ParseElement(element);
            result.NewsResponse = Bing.NewsResponse.ParseElement(element);
            result.PhonebookResponse = Bing.PhonebookResponse.ParseElement(element);
            result.RelatedSearchResponse = Bing.RelatedSearchResponse.ParseElement(element);
            result.SpellResponse = Bing.SpellResponse.ParseElement(element);
            result.TranslationResponse = Bing.TranslationResponse.ParseElement(element);
            result.VideoResponse = Bing.VideoResponse.ParseElement(element);
            result.WebResponse = Bing.WebResponse.ParseElement(element);
            // Every property has been assigned by this point; the instant answer, phonebook and
            // related search parsers never return null.
            return result;
        }

    }
}
