using System;
using System.Diagnostics;
using Telstra.WebAppWrapper;
using Xamarin.Forms;
using Xunit;

namespace ZenvoRia.Tests
{
    /// <summary>Tests of the app's jobs, as its start joins it.</summary>
    public class AppTests
    {
        /// <summary>The wrapped site.</summary>
        private const string Site = "https://www.harborworks.example";

        /// <summary>Runs the start on the platform with the user's lines; gives its output once it exits with 0.</summary>
        private static string Run(string platform, string input)
        {
            ProcessStartInfo start = new ProcessStartInfo("dotnet", "ZenvoRia.Host.dll " + platform)
            {
                WorkingDirectory = AppContext.BaseDirectory,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            using (Process process = Process.Start(start))
            {
                process.StandardInput.Write(input);
                // Ending input makes the app's ReadLine give null, which ends its loop; without it
                // ReadToEnd never returns.
                process.StandardInput.Close();
                // Read before WaitForExit so a full output pipe cannot block the child process.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
                return output;
            }
        }

        /// <summary>Android: links are followed, back goes back, then asks before it closes the app.</summary>
        [Fact]
        public void AndroidFollowsLinksGoesBackAndAsksBeforeExit()
        {
            string home = $"showing {Site}?autoDetectDevice=false\n";
            string ask = "Harbor Works: Are you sure you want to exit? [Yes/No]\n";
            // First back returns home and the second asks; No is the answer line and stays home;
            // the next back asks again and Yes exits, so no last showing line follows.
            string output = Run("Android", $"tap {Site}/about\nback\nback\nNo\nback\nYes\n");
            Assert.Equal($"{home}showing {Site}/about\n{home}{ask}{home}{ask}", output);
        }

        /// <summary>iOS: the site and mailto: stay in the view, other sites open the browser; nothing else acts.</summary>
        [Fact]
        public void IosOpensOtherSitesInBrowser()
        {
            string mail = "showing mailto:info@harborworks.example\n";
            string output = Run("iOS",
                $"tap {Site}/about\ntap https://social.example/harborworks\ntap mailto:info@harborworks.example\nsleep\nresume\nback\n");
            // The other site's tap is cancelled and stays on /about; the mail page then shows four
            // times: its tap, sleep, resume and back.
            Assert.Equal($"showing {Site}?os=ios\nshowing {Site}/about\nbrowser opens https://social.example/harborworks\n" +
                $"showing {Site}/about\n{mail}{mail}{mail}{mail}", output);
        }

        /// <summary>Android: sleep pauses the web view, resume resumes it, and the page disappearing pauses it.</summary>
        [Fact]
        public void AndroidPausesInBackground()
        {
            // Built in-process without LoadApplication, so no input loop runs.
            Forms.Init("Android");
            App app = new App();
            WebPage page = (WebPage)app.MainPage;
            GeoWebView view = (GeoWebView)((StackLayout)page.Content).Children[0];
            app.SendSleep();
            Assert.True(view.IsPaused);
            app.SendResume();
            Assert.False(view.IsPaused);
            page.SendDisappearing();
            Assert.True(view.IsPaused);
        }
    }
}
