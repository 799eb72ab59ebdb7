using Xamarin.Forms;

namespace ZenvoRia
{
	/// <summary>
	/// Main app class.
	/// </summary>
	public class App : Application
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public App()
		{
            // set the title and URL for the wrapped site
            string title = "Harbor Works";
            // On iOS this string is the prefix that keeps navigation inside the app, and each
            // platform appends its own query starting with "?", so it must carry no query of its
            // own.
            string uri = "https://www.harborworks.example";

            // add the wrapped site as the only page, since it is the only page the app has.
            MainPage = new WebPage(title, uri);
		}

		/// <summary>
		/// Raises the start event.
		/// </summary>
		protected override void OnStart ()
		{
            // this event can be safely called if the webview exists
            ((WebPage)MainPage).OnStart();
		}

		/// <summary>
		/// Raises the sleep event.
		/// </summary>
		protected override void OnSleep ()
		{
            // this event can be safely called if the webview exists
            ((WebPage)MainPage).OnSleep();
		}

		/// <summary>
		/// Raises the resume event.
		/// </summary>
		protected override void OnResume ()
		{
            // this event can be safely called if the webview exists
            ((WebPage)MainPage).OnResume();
		}
	}
}
