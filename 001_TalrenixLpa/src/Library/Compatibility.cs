using System.Reflection;
using Talrenix.Lpa.Protocol;

namespace Talrenix.Lpa.Library
{
    /// <summary>
    /// Static methods to check old firmware and asm versions against current.
    /// </summary>
    public static class Compatibility
    {
        private static Version _version;

        /// <summary>
        /// Checks to see if log is compatible with the current application.
        /// </summary>
        /// <param name="reader">The log in question.</param>
        /// <returns>null if all is fine, or a version number if there is a dependency problem.</returns>
        public static string Check(ILpaLogReader reader)
        {
            // An empty log, or an empty first entry, is treated as compatible.
            if (reader.Entries.Count > 0 &&
                reader.Entries[0].Count > 0)
            {
				// Only the first package of the first entry decides the version of the whole log.
				ConvertedPackage p = reader.Entries[0][0];
                Version version = p.Measurements.Settings.Version;

                return CheckVersionCompatibility(version);
            }

            return null;
        }

        /// <summary>
        /// Checks to see if loaded model is compatible with the current application.
        /// </summary>
        /// <param name="model">The model in question.</param>
        /// <returns>null if all is fine, or a version number if there is a dependency problem.</returns>
        public static string Check(LpaModel model)
        {
            // Only the first set is checked; a set with no measurements counts as compatible.
            if (model.Sets[0].MemoryPeek.Measurements != null)
            {
                Version version = model.Sets[0].MemoryPeek.Measurements.Settings.Version;

                return CheckVersionCompatibility(version);
            }

            return null;
        }

        private static string CheckVersionCompatibility(Version version)
        {
            string appversionstring = Assembly.GetEntryAssembly().GetName().Version.ToString().Replace(".", "");
            int appversion = int.Parse(appversionstring);

            switch (version)
            {
                case Version._10Feb06:
                    // Older versions need an exact application version; later groups compare
                    // against a threshold instead.
                    if (appversion != 1500)
                        return "1.5";
                    break;
                case Version._30Nov06:
                    if (appversion != 1600)
                        return "1.6";
                    break;
                case Version._09Jan07:
                case Version._16Jan07:
                case Version._29Jan07:
                    if (appversion != 1700)
                        return "1.7";
                    break;
                case Version._14Feb07:
                case Version._10Apr07:
                case Version._16May07:
                    if (appversion < 1808)
                        return "1.8.0.8";
                    break;
                case Version._19Oct07:
                case Version._08Jan08:
                case Version._04Apr08:
                    // Data from these versions is refused from 2240 upward, while the last case
                    // below needs at least 2240.
                    if (appversion >= 2240)
                        return "2.1k";
                    break;

                case Version._09Apr13:
                    if(appversion < 2240)
                        return "2.2a";
                    break;
            }

            // Versions not listed here are always treated as compatible.
            return null;
        }
    }
}
