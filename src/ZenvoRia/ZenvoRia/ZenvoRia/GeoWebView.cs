using Xamarin.Forms;

namespace Telstra.WebAppWrapper
{
    /// <summary>
    /// Web view shown on Android; on a phone it lets the page use the device's location.
    /// </summary>
    public class GeoWebView : WebView
    {
        /// <summary>
        /// URL that the view shows.
        /// </summary>
        public string Uri
        {
            // Throws when Source is null or is not a URL source, such as HTML content.
            get { return ((UrlWebViewSource)Source).Url; }
            // A string becomes a UrlWebViewSource through WebViewSource's implicit conversion.
            set { Source = value; }
        }

        /// <summary>
        /// Whether the view is paused.
        /// </summary>
        public bool IsPaused { get; private set; }

        /// <summary>
        /// Stops the view's work in the background.
        /// </summary>
        public void Pause()
        {
            IsPaused = true;
        }

        /// <summary>
        /// Restarts the view's work.
        /// </summary>
        public void Resume()
        {
            IsPaused = false;
        }
    }
}
