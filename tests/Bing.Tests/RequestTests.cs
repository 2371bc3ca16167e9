/*
 * Pins the exact query-string fragment that each request type's ToQueryString produces: every
 * parameter starts with "&" and carries its source's prefix, enum values go by member name, and
 * list values repeat their key once per item, in list order.
 */
using Xunit;

namespace Bing.Tests
{
	public class RequestTests
	{
		[Fact]
		public void WebRequestSendsOptionsByNameAndTagsInPairs()
		{
			var request = new WebRequest
			{
				Count = 10,
				Offset = 20,
				FileType = "pdf",
				Options = new[] { ApiHelper.WebSearchOption.DisableHostCollapsing, ApiHelper.WebSearchOption.DisableQueryAlterations },
				SearchTags = new[] { new WebSearchTag { Name = "a", Value = "1" }, new WebSearchTag { Name = "b", Value = "2" } },
			};

			// Each tag sends its Name and then its Value, so two tags give four pairs in the order
			// a, 1, b, 2.
			Assert.Equal("&Web.Count=10&Web.Offset=20&Web.FileType=pdf"
				+ "&Web.Options=DisableHostCollapsing&Web.Options=DisableQueryAlterations"
				+ "&Web.SearchTag.Name=a&Web.SearchTag.Value=1&Web.SearchTag.Name=b&Web.SearchTag.Value=2",
				request.ToQueryString());
		}

		[Fact]
		public void WebRequestLeavesOutNullFileTypeOptionsAndTags()
		{
			// A fresh WebRequest still sends Count and Offset as 0, while its null FileType,
			// Options and SearchTags are left out entirely.
			Assert.Equal("&Web.Count=0&Web.Offset=0", new WebRequest().ToQueryString());
		}

		[Fact]
		public void ImageRequestRepeatsTheFiltersKey()
		{
			var request = new ImageRequest { Count = 5, Offset = 1, Filters = new[] { "Size:Small", "Color:Color" } };

			// Filter strings go out as given, with the colon not escaped.
			Assert.Equal("&Image.Count=5&Image.Offset=1&Image.Filters=Size:Small&Image.Filters=Color:Color", request.ToQueryString());
		}

		[Fact]
		public void NewsRequestSendsEveryParameter()
		{
			var request = new NewsRequest { Category = "rt_Sports", SortBy = ApiHelper.NewsSortOption.Date, LocationOverride = "US.WA", Offset = 20 };

			Assert.Equal("&News.Category=rt_Sports&News.SortBy=Date&News.LocationOverride=US.WA&News.Offset=20", request.ToQueryString());
		}

		[Fact]
		public void PhonebookRequestSendsEveryParameter()
		{
			var request = new PhonebookRequest { Count = 10, Offset = 20, FileType = "YP", LocID = "42", SortBy = ApiHelper.PhonebookSortOption.Distance };

			// The key is spelled LocId, while the property is LocID.
			Assert.Equal("&Phonebook.Count=10&Phonebook.Offset=20&Phonebook.FileType=YP&Phonebook.LocId=42&Phonebook.SortBy=Distance", request.ToQueryString());
		}

		[Fact]
		public void VideoRequestSendsCountOffsetFiltersAndSortOrder()
		{
			var request = new VideoRequest { Count = 3, Offset = 6, Filters = new[] { "Duration:Short", "Resolution:High" }, SortBy = ApiHelper.VideoSortOption.Relevance };

			// SortBy comes after the filters.
			Assert.Equal("&Video.Count=3&Video.Offset=6&Video.Filters=Duration:Short&Video.Filters=Resolution:High&Video.SortBy=Relevance", request.ToQueryString());
		}

		[Fact]
		public void TranslationRequestSendsBothLanguages()
		{
			var request = new TranslationRequest { SourceLanguage = "En", TargetLanguage = "Es" };

			Assert.Equal("&Translation.SourceLanguage=En&Translation.TargetLanguage=Es", request.ToQueryString());
		}
	}
}
