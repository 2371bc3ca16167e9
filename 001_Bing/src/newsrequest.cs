using System.Linq;
using System.Diagnostics;

namespace Bing
{
    /// <summary>
    /// Give Bing more information about what type of search result you want to get back. 
    /// You can also use News-specific parameters to set the category and sort-order of the News results.
    /// </summary>
    [DebuggerDisplay("Category:{Category}, SortBy:{SortBy}")]
    public class NewsRequest : IBingRequest
    {
        private string category;

        /// <summary>
        /// Gets or sets indicates the category of news to return
        /// </summary>
        public string Category
        {
            get { return this.category; }
            set { this.category = value; }
        }

        private string locationOverride;

        /// <summary>
        /// Gets or sets forces Bing to return News relevant to a specific geographical region
        /// </summary>
        public string LocationOverride
        {
            get { return this.locationOverride; }
            set { this.locationOverride = value; }
        }

        private uint offset;

        /// <summary>
        /// Gets or sets offset from the first result to return
        /// </summary>
        public uint Offset
        {
            get { return this.offset; }
            set { this.offset = value; }
        }

        private ApiHelper.NewsSortOption sortBy;

        /// <summary>
        /// Gets or sets the sort order for the results
        /// </summary>
        public ApiHelper.NewsSortOption SortBy
        {
            get { return this.sortBy; }
            set { this.sortBy = value; }
        }

        /// <summary>
        /// Concatenates news request params separated by "&"
        /// </summary>
        /// <returns>News request string</returns>
        public string ToQueryString()
        {
            // Every parameter begins with "&", so the result is appended to an existing query and
            // never starts with "?".
            string requestParams = string.Format("&News.Category={0}", Category);           
            // An enum formats as its member name, not its number.
            requestParams += string.Format("&News.SortBy={0}", SortBy);         
            // A null string argument is written as empty by string.Format, so the parameter is
            // still sent, for example "&News.LocationOverride=".
            requestParams += string.Format("&News.LocationOverride={0}", LocationOverride);
            // Unsigned, so always a whole number of zero or more; Offset 20 gives
            // "&News.Offset=20".
            requestParams += string.Format("&News.Offset={0}", Offset);

            return requestParams;
        }
    }
}
