/*
 * Builds a local application data subfolder path once, when the type is first used, by joining
 * fixed folder names; it creates no folder.
 */
using System;
using System.IO;
using NeverTranslateNS;

namespace WPFSharedFiles.Paths
{
    public static class CamtasiaPathProvider
    {
        public static string LocalAppData { get; } =
            Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                "ObsaDex",
                "Camtasia Studio",
                "22.0".NeverTranslate()
            );
    }
}
