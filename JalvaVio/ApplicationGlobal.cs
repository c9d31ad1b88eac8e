/*
 * Works out once, in the static constructor, whether the process runs on Unix. That result sets
 * the default dock container mode and chooses between a per-user folder and a shared
 * application-data folder for ConfigFileDirectory.
 */
using System;
using System.IO;
namespace JalvaVio
{
    internal static class ApplicationGlobal
    {
        public static bool IsUnix { get; }
        public static bool UseUnixDockContainer { get; set; }

        public static string ConfigFileDirectory { get; }


        static ApplicationGlobal()
        {
            IsUnix = Environment.OSVersion.Platform == PlatformID.Unix;
            // Has a public setter, so code elsewhere may replace the Unix-based default after this
            // runs.
            UseUnixDockContainer = IsUnix;

            if (IsUnix)
            {
                ConfigFileDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".SeeSharp", "ZALBERIO", "RenbeTec");
            }
            else
            {
                ConfigFileDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ZALBERIO", "RenbeTec");
            }
        }
    }
}
