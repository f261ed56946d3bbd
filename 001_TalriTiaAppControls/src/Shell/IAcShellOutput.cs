namespace TalriTiaAppControls.Shell
{
    /// <summary>
    /// Where shell commands write their results; callable from any thread.
    /// </summary>
    public interface IAcShellOutput
    {
        void PrintLine(string text);

        /// <summary>
        /// Prints the text as an error line (in red).
        /// </summary>
        void PrintError(string error);
    }
}
