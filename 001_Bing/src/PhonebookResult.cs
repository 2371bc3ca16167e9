using System.Diagnostics;

namespace Bing
{
    /// <summary>
    /// Phonebook result representation.
    /// </summary>
    [DebuggerDisplay("Title: {Title}, {PhoneNumber} {DisplayUrl}")]
    public class PhonebookResult
    {
        /// <summary>
        /// Gets or sets gets the title
        /// </summary>
        public string Title
        {
            // Every property is a plain backing field with no validation;
            // PhonebookResponse.ParseElement fills them one by one, so a property added here also
            // needs a line there.
            get { return this.title; }
            set { this.title = value; }
        }

        private string title;

        /// <summary>
        /// Gets or sets gets the url that can be used to show more information about the result
        /// </summary>
        public string Url
        {
            get { return this.url; }
            set { this.url = value; }
        }

        private string url;

        /// <summary>
        /// Gets or sets gets the url to the website of the business that this result represents
        /// </summary>
        public string BusinessUrl
        {
            get { return this.businessUrl; }
            set { this.businessUrl = value; }
        }

        private string businessUrl;

        /// <summary>
        /// Gets or sets gets the city that this result represents
        /// </summary>
        public string City
        {
            get { return this.city; }
            set { this.city = value; }
        }

        private string city;

        /// <summary>
        /// Gets or sets gets the country or region that this result represents
        /// </summary>
        public string CountryOrRegion
        {
            get { return this.countryOrRegion; }
            set { this.countryOrRegion = value; }
        }

        private string countryOrRegion;

        /// <summary>
        /// Gets or sets gets the display URL
        /// </summary>
        public string DisplayUrl
        {
            get { return this.displayUrl; }
            set { this.displayUrl = value; }
        }

        private string displayUrl;

        /// <summary>
        /// Gets or sets gets the latitude coordinate in decimal degrees
        /// </summary>
        public double Latitude
        {
            // A new instance holds 0.0, which is also a valid coordinate, so a zero latitude or
            // longitude alone does not show that the value was absent.
            get { return this.latitude; }
            set { this.latitude = value; }
        }

        private double latitude;

        /// <summary>
        /// Gets or sets gets the longitude coordinate in decimal degrees
        /// </summary>
        public double Longitude
        {
            get { return this.longitude; }
            set { this.longitude = value; }
        }

        private double longitude;

        /// <summary>
        /// Gets or sets gets the phone number
        /// </summary>
        public string PhoneNumber
        {
            // Held as a string so formatting such as a leading plus sign or leading zeros survives
            // unchanged.
            get { return this.phoneNumber; }
            set { this.phoneNumber = value; }
        }

        private string phoneNumber;

        /// <summary>
        /// Gets or sets gets the postal code that this result represents
        /// </summary>
        public string PostalCode
        {
            // A string for the same reason: postal codes can start with zero or contain letters.
            get { return this.postalCode; }
            set { this.postalCode = value; }
        }

        private string postalCode;

        /// <summary>
        /// Gets or sets gets the number of reviews written by users
        /// </summary>
        public uint ReviewCount
        {
            // Zero is both the unset value and a real count of no reviews; the two cannot be told
            // apart.
            get { return this.reviewCount; }
            set { this.reviewCount = value; }
        }

        private uint reviewCount;

        /// <summary>
        /// Gets or sets gets the state or province that this result represents
        /// </summary>
        public string StateOrProvince
        {
            get { return this.stateOrProvince; }
            set { this.stateOrProvince = value; }
        }

        private string stateOrProvince;

        /// <summary>
        /// Gets or sets gets the unique identifier
        /// </summary>
        public string UniqueId
        {
            get { return this.uniqueId; }
            set { this.uniqueId = value; }
        }

        private string uniqueId;

        /// <summary>
        /// Gets or sets gets the average rating that users have given to the business
        /// </summary>
        public double UserRating
        {
            // A double with no range check; an unset rating reads as 0.0, the same as a real
            // rating of zero.
            get { return this.userRating; }
            set { this.userRating = value; }
        }

        private double userRating;

        /// <summary>
        /// Gets or sets gets the business summary of the result
        /// </summary>
        public string Business
        {
            get { return this.business; }
            set { this.business = value; }
        }

        private string business;

        /// <summary>
        /// Gets or sets gets the address summary of the result
        /// </summary>
        public string Address
        {
            get { return this.address; }
            set { this.address = value; }
        }

        private string address;
    }
}
