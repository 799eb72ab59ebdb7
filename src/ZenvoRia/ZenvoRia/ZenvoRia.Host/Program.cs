using Telstra.WebAppWrapper;
using Xamarin.Forms;

namespace ZenvoRia.Host
{
    /// <summary>
    /// Platform head that starts the app.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Starts Forms on the platform, registers its native methods and runs the app.
        /// </summary>
        /// <param name="args">The platform: Android or iOS.</param>
        public static void Main(string[] args)
        {
            // args[0] must name the platform; with no argument this throws before anything starts.
            Forms.Init(args[0]);
            DependencyService.Register<IWrapperNativeMethods, WrapperNativeMethods>();
            Forms.LoadApplication(new App());
        }
    }
}
