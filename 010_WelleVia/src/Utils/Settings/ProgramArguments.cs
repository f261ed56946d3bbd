/*
 * Singleton that reads the command line once, when the type initialises, and reports whether any
 * argument equals "/experimental", ignoring case.
 */
using System;
using System.Linq;

namespace WelleVia.Utils.Settings
{
    public class ProgramArguments
    {
        private static readonly ProgramArguments instance = new ProgramArguments();
        private readonly bool experimentalFeaturesEnabled;

        public static ProgramArguments Instance => instance;

        public bool ExperimentalFeaturesEnabled => experimentalFeaturesEnabled;

        private ProgramArguments()
        {
            var args = Environment.GetCommandLineArgs();
            // Only a whole argument matches: "/Experimental" counts, "/experimental:1" does not.
            experimentalFeaturesEnabled = args.Any(arg => string.Compare(arg, "/experimental", true) == 0);
        }
    }
}
