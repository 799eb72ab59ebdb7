using System;
using Telstra.WebAppWrapper;

namespace ZenvoRia.Host
{
    /// <summary>
    /// The platform's native methods.
    /// </summary>
    public class WrapperNativeMethods : IWrapperNativeMethods
    {
        /// <summary>
        /// Closes the app by ending its process.
        /// </summary>
        public void CloseApp()
        {
            // Exit code 0 is what the tests' Run helper asserts, and the process ends here.
            Environment.Exit(0);
        }
    }
}
