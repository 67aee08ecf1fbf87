/*
 * Finds a voice vendor's install directory. It maps the voice type to a registry key name under
 * local-machine SOFTWARE and reads that key's IPath value. When the type is unmapped or the read
 * fails, it logs and returns an empty string.
 */
using System;
using Microsoft.Win32;

namespace VoicePackageUninstaller
{
    class Paths
    {
        public static string getVoiceDirPathFor(VoiceType voiceType)
        {
            string voiceRegN = "";
            switch (voiceType)
            {
                case VoiceType.Nuance:
                    voiceRegN = "S2Gve";
                    break;
                case VoiceType.Ivona:
                    voiceRegN = "S2Gvcl";
                    break;
                case VoiceType.ReadSpeaker:
                    voiceRegN = "S2Grs";
                    break;
            }

            // Reached for any VoiceType not listed in the switch.
            if (string.IsNullOrEmpty(voiceRegN))
            {
                Logger.getInstance().Write("P/gIVDP voice type is null or empty", true);
                return "";
            }

            string vendorKeyPath = $"SOFTWARE\\{voiceRegN}\\";

            try
            {
                RegistryKey localMachine = Registry.LocalMachine;
                RegistryKey vendorKey = localMachine.OpenSubKey(vendorKeyPath, false);
                // A missing key leaves vendorKey null, so this throws; a missing value throws at
                // ToString below; both end in the catch.
                object IPath = vendorKey.GetValue("IPath");
                localMachine.Close();
                vendorKey.Close();
                return IPath.ToString();
            }
            catch (Exception e)
            {
                Logger.getInstance().Write($"P/gIVDP No key in regitry: {vendorKeyPath}IPath \r\n{e.Message}", true);
                return "";
            }
        }
    }
}
