namespace Telstra.WebAppWrapper
{
    /// <summary>
    /// Methods that each platform implements and registers with the DependencyService.
    /// </summary>
    public interface IWrapperNativeMethods
    {
        /// <summary>
        /// Closes the app.
        /// </summary>
        void CloseApp();
    }
}
