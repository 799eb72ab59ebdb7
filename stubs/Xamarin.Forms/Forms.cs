// Stand-in for Xamarin.Forms and the phone under it: only the members that ZenvoRia calls.
// The user's actions are lines on standard input; what the phone shows goes to standard output.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Xamarin.Forms
{
    /// <summary>The platform.</summary>
    public static class Forms
    {
        /// <summary>Starts Forms on Android or iOS.</summary>
        public static void Init(string platform) => Device.RuntimePlatform = platform;

        /// <summary>Runs the app: each input line is a user's action.</summary>
        public static void LoadApplication(Application app)
        {
            Page page = app.MainPage;
            WebView webView = (WebView)((StackLayout)((ContentPage)page).Content).Children[0];
            app.SendStart();
            for (string line = string.Empty; line != null; line = Console.ReadLine())
            {
                if (line.StartsWith("tap "))
                {
                    webView.SendNavigating(line.Substring(4));
                }
                else if (line == "back")
                {
                    // The result is dropped, so an unhandled back does nothing here; on Android,
                    // Xamarin then lets the platform handle back.
                    page.SendBackButtonPressed();
                }
                else if (line == "sleep")
                {
                    app.SendSleep();
                }
                else if (line == "resume")
                {
                    app.SendResume();
                }
                Console.WriteLine("showing " + ((UrlWebViewSource)webView.Source).Url);
            }
            page.SendDisappearing();
        }
    }

    /// <summary>The device.</summary>
    public static class Device
    {
        /// <summary>iOS.</summary>
        public const string iOS = "iOS";

        /// <summary>Android.</summary>
        public const string Android = "Android";

        /// <summary>The platform set by Forms.Init.</summary>
        public static string RuntimePlatform { get; internal set; }

        /// <summary>Opens the browser.</summary>
        public static void OpenUri(Uri uri) => Console.WriteLine("browser opens " + uri);

        /// <summary>Runs the action.</summary>
        public static void BeginInvokeOnMainThread(Action action) => action();
    }

    /// <summary>Implementations of interfaces.</summary>
    public static class DependencyService
    {
        /// <summary>Class of each interface.</summary>
        private static readonly Dictionary<Type, Type> implementations = new Dictionary<Type, Type>();

        /// <summary>Registers TImpl for T.</summary>
        public static void Register<T, TImpl>() where TImpl : T, new() => implementations[typeof(T)] = typeof(TImpl);

        /// <summary>Gives an instance for T.</summary>
        public static T Get<T>() => (T)Activator.CreateInstance(implementations[typeof(T)]);
    }

    /// <summary>An app.</summary>
    public class Application
    {
        /// <summary>The page shown.</summary>
        public Page MainPage { get; set; }

        /// <summary>At start.</summary>
        protected virtual void OnStart()
        {
        }

        /// <summary>Going to the background.</summary>
        protected virtual void OnSleep()
        {
        }

        /// <summary>Back from the background.</summary>
        protected virtual void OnResume()
        {
        }

        /// <summary>Sends start.</summary>
        public void SendStart() => OnStart();

        /// <summary>Sends sleep.</summary>
        public void SendSleep() => OnSleep();

        /// <summary>Sends resume.</summary>
        public void SendResume() => OnResume();
    }

    /// <summary>A page.</summary>
    public class Page
    {
        /// <summary>Back button; true when handled.</summary>
        protected virtual bool OnBackButtonPressed() => false;

        /// <summary>The page disappears.</summary>
        protected virtual void OnDisappearing()
        {
        }

        /// <summary>Presses back.</summary>
        public bool SendBackButtonPressed() => OnBackButtonPressed();

        /// <summary>Makes the page disappear.</summary>
        public void SendDisappearing() => OnDisappearing();

        /// <summary>A dialog; true when accepted.</summary>
        public Task<bool> DisplayAlert(string title, string message, string accept, string cancel)
        {
            Console.WriteLine($"{title}: {message} [{accept}/{cancel}]");
            // Takes the next input line as the answer, so that line is not read as an action.
            return Task.FromResult(Console.ReadLine() == accept);
        }
    }

    /// <summary>A page of one view.</summary>
    public class ContentPage : Page
    {
        /// <summary>The view.</summary>
        public View Content { get; set; }
    }

    /// <summary>A view.</summary>
    public class View
    {
        /// <summary>Vertical layout.</summary>
        public LayoutOptions VerticalOptions { get; set; }
    }

    /// <summary>Layout, with no renderer here.</summary>
    public struct LayoutOptions
    {
        /// <summary>Fill and expand.</summary>
        public static readonly LayoutOptions FillAndExpand = new LayoutOptions();
    }

    /// <summary>Padding, with no renderer here.</summary>
    public struct Thickness
    {
        /// <summary>Constructor.</summary>
        public Thickness(double left, double top, double right, double bottom)
        {
        }
    }

    /// <summary>A stack of views.</summary>
    public class StackLayout : View
    {
        /// <summary>Padding.</summary>
        public Thickness Padding { get; set; }

        /// <summary>The views.</summary>
        public IList<View> Children { get; } = new List<View>();
    }

    /// <summary>A web view's page.</summary>
    public abstract class WebViewSource
    {
        /// <summary>The page at the URL.</summary>
        public static implicit operator WebViewSource(string url) => new UrlWebViewSource { Url = url };
    }

    /// <summary>A page by URL.</summary>
    public class UrlWebViewSource : WebViewSource
    {
        /// <summary>The URL.</summary>
        public string Url { get; set; }
    }

    /// <summary>A web view that loads nothing but keeps its history.</summary>
    public class WebView : View
    {
        /// <summary>History, the page shown on top.</summary>
        private readonly Stack<WebViewSource> history = new Stack<WebViewSource>();

        /// <summary>Before a link is followed.</summary>
        public event EventHandler<WebNavigatingEventArgs> Navigating;

        /// <summary>The page shown; set, goes to it.</summary>
        public WebViewSource Source
        {
            // Gives the top of the history, so it changes after GoBack and throws when empty; in
            // Xamarin, Source is a plain property that is null until set.
            get { return history.Peek(); }
            set { history.Push(value); }
        }

        /// <summary>Whether there is a page before.</summary>
        public bool CanGoBack => history.Count > 1;

        /// <summary>Goes back.</summary>
        public void GoBack() => history.Pop();

        /// <summary>Follows a link unless Navigating cancels it.</summary>
        public void SendNavigating(string url)
        {
            WebNavigatingEventArgs args = new WebNavigatingEventArgs { Url = url };
            Navigating?.Invoke(this, args);
            if (!args.Cancel)
            {
                Source = url;
            }
        }
    }

    /// <summary>A link about to be followed.</summary>
    public class WebNavigatingEventArgs : EventArgs
    {
        /// <summary>The URL.</summary>
        public string Url { get; set; }

        /// <summary>Set to stay where it is.</summary>
        public bool Cancel { get; set; }
    }
}
