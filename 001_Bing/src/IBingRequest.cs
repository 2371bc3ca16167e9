namespace Bing
{
    /// <summary>
    /// Bing request
    /// </summary>
    public interface IBingRequest
    {
        /// <summary>
        /// Format request as a query string
        /// </summary>
        /// <returns>Query string</returns>
        string ToQueryString();
    }
}
