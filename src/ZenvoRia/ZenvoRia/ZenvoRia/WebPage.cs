using System;
using Telstra.WebAppWrapper;
using Xamarin.Forms;

namespace ZenvoRia
{
    /// <summary>
    /// Page that displays the wrapped site.
    /// </summary>
    public class WebPage : ContentPage
    {
        /// <summary>
        /// WebView Instance only used on Android for handling the back button.
        /// </summary>
        private GeoWebView geoWebView;

        /// <summary>
        /// Application Title only used on Android when handling the back button.
        /// </summary>
        private readonly string appTitle;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="url">URL of site to display.</param>
        /// <param name="title">Title of the Application.</param>
        public WebPage(string title, string url)
        {
            // appTitle is readonly, so it gets its empty default here and is overwritten only by
            // the Android branch.
            appTitle = string.Empty;
            // Only iOS and Android build any content; on other platforms the page stays empty and
            // geoWebView stays null, so the lifecycle and back-button methods touch no webview.
            if (Device.iOS == Device.RuntimePlatform)
            {
                // Wrapped site url. 
                // iOS fires a handler for the entry link, and checks the entry link against this wrapped uri.
                // We don't want this event to fire when we're navigating internally around the site,
                // so this uri is compared with the entry link in ensure the event only fires
                // when a new site has been navigated to.
                string baseURL = url;

                // This extra bit at the end of the url is used by the wrapped web server, for device detection and tracking purposes.
                url = url + "?os=ios";

                // A WebView instance which loads the wrapped site.
                WebView wv = new WebView
                {
                    Source = url,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };

                // A handler is used to handle when the site sends the app to another url,
                // such as when a menu item needs to open a mail or phone program. 
                // These uris are excluded so that the menu can still do those tasks in the app.
                // Any other navigation will be done in a browser (such as a social media link).
                wv.Navigating += (sender, e) => {
                    if (!e.Url.StartsWith(baseURL) && !e.Url.StartsWith("mailto:") && !e.Url.StartsWith("tel:"))
                    {
                        Device.OpenUri(new Uri(e.Url));
                        // Cancelling stops the webview from also loading a link that has already
                        // been handed to the system.
                        e.Cancel = true;
                    }
                };

                // The layout for iOS. Add a Padding so the WebView doesn't run
                // beneath the status bar on devices running iOS 7+.
                StackLayout sl = new StackLayout
                {
                    Padding = new Thickness(0, 20, 0, 0)
                };

                // Set teh WebView as the content for the page.
                sl.Children.Add(wv);
                Content = sl;
            }
            else if (Device.Android == Device.RuntimePlatform)
            {
                // This extra bit at the end of the url is used by the wrapped web server, for device detection and tracking purposes.
                // This is because the GeoWebView doesn't auto-detect as a phone or tablet.
                url += "?autoDetectDevice=false";

                // This app title is used if the back button is pressed while
                // the  webview is displaying the first page.
                // A dialog box will pop up allowing you to exit the app.
                appTitle = title;

                // Create an instance of GeoWebView which loads the wrapped url.
                geoWebView = new GeoWebView()
                {
                    Uri = url,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };

                // The layout for Android. Add a Padding to remove the space on 
                // the left and right mandated by the standard layouts.
                StackLayout sl = new StackLayout
                {
                    Padding = new Thickness(0, -1, 0, 0)
                };

                // Set teh WebView as the content for the page.
                sl.Children.Add(geoWebView);
                Content = sl;
            }
        }

        /// <summary>
        /// Raises the back button pressed event. Only used on Android.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            //Only supported on Android
            if (geoWebView != null)
            {
                // If the webview was used to navigate away from the first page,
                // go back using the webview history.
                if (geoWebView.CanGoBack)
                {
                    geoWebView.GoBack();
                    // Returning true marks the press as handled, so the default back action does
                    // not also run.
                    return true;
                }

                // If the webview is displaying the first page, give the user the option
                // of exiting the app.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    // The alert runs asynchronously, after this method has already returned true.
                    bool answer = await DisplayAlert(appTitle, "Are you sure you want to exit?", "Yes", "No");
                    if (Device.Android == Device.RuntimePlatform && answer)
                    {
                        // This needs an IWrapperNativeMethods implementation registered with
                        // DependencyService on Android.
                        DependencyService.Get<IWrapperNativeMethods>().CloseApp();
                    }
                });
            }
            // Every path returns true, so the default back action never runs, whether or not a
            // GeoWebView exists.
            return true;
        }

        /// <summary>
        /// Raises the start event. 
        /// </summary>
        public void OnStart()
        {
            // Not all applications will need to do something here. In our example we do
            // nothing.
        }

        /// <summary>
        /// Raises the sleep event.
        /// </summary>
        public void OnSleep()
        {
            // Pause the webview in order to stop extensive unecessary background processing
            // and save battery if the application goes to the background for long periods.
            geoWebView?.Pause();
        }

        /// <summary>
        /// Raises the resume event.
        /// </summary>
        public void OnResume()
        {
            // Resume the webview previously paused by OnSleep.
            geoWebView?.Resume();
        }

        /// <summary>
        /// The webview is also paused whenever the page is hidden; Resume is called from OnResume.
        /// </summary>
        protected override void OnDisappearing()
        {
            geoWebView?.Pause();
            base.OnDisappearing();
        }

    }
}
