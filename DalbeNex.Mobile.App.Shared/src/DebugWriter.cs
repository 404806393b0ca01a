namespace DalbeNex.Mobile.App.Shared
{
    /// <summary>
    /// Holds a single error-output entry point; its body is empty, so calls to it produce no
    /// output.
    /// </summary>
    public class DebugWriter
    {
        /// <summary>
        /// Writes an error message.
        /// </summary>
        /// <param name="format">Format.</param>
        /// <param name="args">Arguments.</param>
        public static void WriteError(string format, params object[] args)
        {
        }
    }
}
