using Xamarin.Forms;

namespace Telstra.WebAppWrapper
{
    /// <summary>
    /// Web view shown on Android; on a phone its Android renderer lets the page use the device's location.
    /// </summary>
    public class GeoWebView : WebView
    {
        /// <summary>
        /// URL that the view shows; set, the view shows that URL.
        /// </summary>
        public string Uri
        {
            get { return ((UrlWebViewSource)Source).Url; }
            set { Source = value; }
        }

        /// <summary>
        /// Whether the view's work is stopped while the app is in the background.
        /// </summary>
        public bool IsPaused { get; private set; }

        /// <summary>
        /// Stops the view's work while the app is in the background.
        /// </summary>
        public void Pause()
        {
            IsPaused = true;
        }

        /// <summary>
        /// Restarts the view's work stopped by Pause.
        /// </summary>
        public void Resume()
        {
            IsPaused = false;
        }
    }
}
