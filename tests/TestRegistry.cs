using System;
using System.IO;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VoicePackageUninstaller.Tests
{
    /// <summary>
    /// Points Mono's registry at a temp folder of the tests' own before the first registry call,
    /// and lays out the keys that the vendors' installers leave on Windows.
    /// </summary>
    static class TestRegistry
    {
        public const string Tokens = "SOFTWARE\\Microsoft\\Speech\\Voices\\Tokens";

        static TestRegistry()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", NewFolder());
        }

        public static string NewFolder()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "vpu-tests", Guid.NewGuid().ToString())).FullName;
        }

        /// <summary>
        /// Leaves no voices and no vendor keys, and stores lang as Data5 unless it is null.
        /// </summary>
        public static void Reset(string lang)
        {
            foreach (string key in new[] { "SOFTWARE\\Microsoft", "SOFTWARE\\S2Gve", "SOFTWARE\\S2Gvcl", "SOFTWARE\\S2Grs" })
            {
                Registry.LocalMachine.DeleteSubKeyTree(key, false);
            }
            Registry.LocalMachine.CreateSubKey(Tokens).Close();
            if (lang != null)
            {
                SetValue("S2Gvcl", "Data5", lang);
            }
        }

        public static void SetValue(string vendorKey, string name, string value)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey("SOFTWARE\\" + vendorKey))
            {
                key.SetValue(name, value);
            }
        }

        public static void AddVoice(string keyName, string vendor, string name)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Tokens + "\\" + keyName))
            using (RegistryKey attributes = key.CreateSubKey("Attributes"))
            {
                key.SetValue("CLSID", "{179F3D56-1B0B-42B2-A962-59B7EF59FE1B}");
                key.SetValue("LangCode", "415");
                attributes.SetValue("Vendor", vendor);
                attributes.SetValue("Name", name);
            }
        }

        public static bool HasVoice(string keyName)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(Tokens + "\\" + keyName))
            {
                return key != null;
            }
        }

        /// <summary>
        /// Makes a vendor folder holding the given files, stored as IPath under the vendor's key.
        /// </summary>
        public static string AddFolder(string vendorKey, params string[] files)
        {
            string folder = NewFolder();
            foreach (string file in files)
            {
                string path = Path.Combine(folder, file);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, "");
            }
            SetValue(vendorKey, "IPath", folder);
            return folder;
        }
    }
}
