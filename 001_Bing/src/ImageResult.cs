using System.Diagnostics;

namespace Bing
{
    /// <summary>
    /// Image result representation.
    /// </summary>
    [DebuggerDisplay("Title: {Title}, DisplayUrl: {DisplayUrl}")]
    public class ImageResult
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ImageResult"/> class.
        /// </summary>
        public ImageResult()
        {
        }

        /// <summary>
        /// Unsigned, so a negative size cannot be stored; the largest value is uint.MaxValue,
        /// 4,294,967,295 bytes.
        /// </summary>
        private uint fileSize;

        /// <summary>
        /// Gets or sets size of the image file(in bytes)
        /// </summary>
        public uint FileSize
        {
            get { return this.fileSize; }
            set { this.fileSize = value; }
        }

        private string title;

        /// <summary>
        /// Gets or sets image title
        /// </summary>
        public string Title
        {
            get { return this.title; }
            set { this.title = value; }
        }

        private string mediaUrl;

        /// <summary>
        /// Gets or sets thumbnail or image URL
        /// </summary>
        public string MediaUrl
        {
            get { return this.mediaUrl; }
            set { this.mediaUrl = value; }
        }

        private string url;

        /// <summary>
        /// Gets or sets URL where the image is served from (the source URL of the image)
        /// </summary>
        public string Url
        {
            get { return this.url; }
            set { this.url = value; }
        }

        private string displayUrl;

        /// <summary>
        /// Gets or sets display URL (visible URL under the image on the page)
        /// </summary>
        public string DisplayUrl
        {
            get { return this.displayUrl; }
            set { this.displayUrl = value; }
        }

        /// <summary>
        /// Width and Height are unsigned too, so zero is both the smallest value and what a new
        /// instance holds.
        /// </summary>
        private uint width;

        /// <summary>
        /// Gets or sets width of the image
        /// </summary>
        public uint Width
        {
            get { return this.width; }
            set { this.width = value; }
        }

        private uint height;

        /// <summary>
        /// Gets or sets height of the image
        /// </summary>
        public uint Height
        {
            get { return this.height; }
            set { this.height = value; }
        }

        /// <summary>
        /// Kept as the raw string; nothing here checks it against a set of known content types.
        /// </summary>
        private string contentType;

        /// <summary>
        /// Gets or sets image content type
        /// </summary>
        public string ContentType
        {
            get { return this.contentType; }
            set { this.contentType = value; }
        }
    }
}
