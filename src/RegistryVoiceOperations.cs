/*
 * Scans the machine-wide speech voice Tokens key for voice tokens whose attribute values contain
 * particular marker strings, and returns each match as a Voice with its CLSID, token key and
 * language code. The scan opens LocalMachine through Registry.LocalMachine, which uses the
 * registry view matching the process. DeleteSubKeyTree and SetPathsIfDiff instead open an explicit
 * RegistryView. getLangCode serves only the scan, and keyExists serves only DeleteSubKeyTree. All
 * members are static and share no state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using System.Security.AccessControl;
using System.Security.Principal;
namespace VoicePackageUninstaller
{
    class RegistryVoiceOperations
    {
        /// <summary>
        /// Returns the matching voices in the order GetSubKeyNames lists the tokens, or an empty
        /// list when no token matches.
        /// </summary>
        public static List<Voice> GetCalvaniaVoices()
        {
            List<Voice> lResult = new List<Voice>();
            RegistryKey regKeyLocalMachine;

            using (regKeyLocalMachine = Registry.LocalMachine)
            {
                RegistryKey regKeyLocalMachineTokens;

                // Opened read-only. If the Tokens key is absent, the call returns null and
                // GetSubKeyNames throws.
                using (regKeyLocalMachineTokens = regKeyLocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Speech\\Voices\\Tokens", false))
                {
                    // Each child of Tokens is one installed voice token, and its key name is kept
                    // as the Voice's RegKeyName.
                    foreach (string regKeyName in regKeyLocalMachineTokens.GetSubKeyNames())
                    {
                        RegistryKey regKey;
                        RegistryKey regKeyAttrs;
                        string clsid;
                        string langCode = "";
                        // Each token is reopened by its full path from the LocalMachine root
                        // rather than relative to the Tokens key.
                        regKey = regKeyLocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Speech\\Voices\\Tokens\\" + regKeyName, false);
                        // A token without a CLSID value, or without Vendor or Name attributes
                        // below, makes ToString throw NullReferenceException, which ends the whole
                        // scan.
                        clsid = regKey.GetValue("CLSID").ToString();

                        regKeyAttrs = regKeyLocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Speech\\Voices\\Tokens\\" + regKeyName + "\\Attributes\\",false);
                        string vendor = regKeyAttrs.GetValue("Vendor").ToString();
                        string name = regKeyAttrs.GetValue("Name").ToString();

                        // Matching ignores case through ToLower, and the branches are tested in
                        // order, so a token that fits several is classified by the first. The
                        // third branch tests the token's key name instead of its Name attribute.
                        if (vendor.ToLower().Contains("nuance") && name.ToLower().Contains("calvania"))
                        {
                            // getLangCode only reads from the key, so passing it by ref leaves
                            // regKey unchanged.
                            langCode = getLangCode(ref regKey, name, VoiceType.Nuance);
                            lResult.Add(new Voice(name, langCode, clsid, regKey, regKeyName, VoiceType.Nuance));
                        }
                        else  if (vendor.ToLower().Contains("ivona") && name.ToLower().Contains("oem"))
                        {
                            langCode = getLangCode(ref regKey, name, VoiceType.Ivona);
                            lResult.Add(new Voice(name, langCode, clsid, regKey, regKeyName, VoiceType.Ivona));
                        }
                        else if (vendor.ToLower().Contains("rspeak") && regKeyName.ToLower().Contains("calvania"))
                        {
                            langCode = getLangCode(ref regKey, name, VoiceType.ReadSpeaker);
                            lResult.Add(new Voice(name, langCode, clsid, regKey, regKeyName, VoiceType.ReadSpeaker));
                        }

                        // Both keys opened for this token are closed before the next token is
                        // read.
                        regKey.Close();
                        regKeyAttrs.Close();
                    }
                }
            }
            return lResult;
        }

        /// <summary>
        /// Reads the rSpeakLanguage value for VoiceType.ReadSpeaker and LangCode for the other
        /// types, returning "" when the read throws, for example when the value is missing and
        /// ToString is called on null.
        /// </summary>
        private static String getLangCode(ref RegistryKey registryKey, string name, VoiceType vt)
        {
            try
            {
                if (vt == VoiceType.ReadSpeaker)
                {
                    return registryKey.GetValue("rSpeakLanguage").ToString();
                }
                else
                {
                    return registryKey.GetValue("LangCode").ToString();
                }
            }
            catch (Exception exc)
            {
                // Failures are logged unless the voice name contains "ivona".
                if (!name.ToLower().Contains("ivona"))
                {
                    Logger.getInstance().Write("RVO//gLC(" + registryKey.ToString() + "," + name + ")\r\n" + exc.Message, true);
                }
                return "";
            }
            
        }

        /// <summary>
        /// Removes keyName and everything below it from regPath in the given hive and view, and
        /// does nothing when keyName is absent.
        /// </summary>
        public static void DeleteSubKeyTree(RegistryHive registryHive, string regPath, string keyName, RegistryView registryView)
        {
            Logger.getInstance().Write("RVO/DSKT(" + registryHive.ToString() + "," + regPath + "," + keyName + "," +
                registryView.ToString() + ")", false);
            using (RegistryKey baseKey = RegistryKey.OpenBaseKey(registryHive, registryView))
            {
                // The parent is opened with Delete rights because deleting a child goes through
                // the parent key. If regPath is absent, OpenSubKey returns null and keyExists
                // throws.
                using (RegistryKey regKey = baseKey.OpenSubKey(regPath, RegistryKeyPermissionCheck.ReadWriteSubTree, RegistryRights.Delete))
                {
                    if (keyExists(regKey, keyName))
                    {
                        // Passing false means a key that disappears between the check and this
                        // call does not raise an exception.
                        regKey.DeleteSubKeyTree(keyName, false);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the child read-only only to test whether it exists, and disposes it at once.
        /// </summary>
        static bool keyExists(RegistryKey baseKey, string subKeyName)
        {
            using (RegistryKey regkey = baseKey.OpenSubKey(subKeyName))
            {
                if (regkey == null)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Writes vePath under S2Gve and vclPath under S2Gvcl, as the "IPath" value, when each
        /// is given and differs case-insensitively from the path Paths currently reports. A null
        /// or empty vePath or vclPath leaves the stored path as it is.
        /// </summary>
        public  static void SetPathsIfDiff(string vePath, string vclPath)
        {
            // Both paths are read before any write, so each comparison uses the value from before
            // this call.
            String iPath = Paths.getVoiceDirPathFor(VoiceType.Ivona);
            String nPath = Paths.getVoiceDirPathFor(VoiceType.Nuance);

            if (!String.IsNullOrEmpty(vePath))
            {
                // The comparison ignores case, so "C:\Voices" and "c:\voices" count as equal and
                // nothing is written.
                if (!vePath.ToLower().Equals(nPath.ToLower()))
                {
                    Logger.getInstance().Write("Diff Path N: '" + vePath + "' != '" + nPath + "'", false);
                    // The 32-bit view is always written, and the 64-bit view is added below only
                    // on a 64-bit OS. This keeps both redirected copies of SOFTWARE holding the
                    // same IPath. If the key is absent, OpenSubKey returns null and SetValue
                    // throws.
                    using (RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
                    {
                        using (RegistryKey regKey = baseKey.OpenSubKey("SOFTWARE\\S2Gve\\", RegistryKeyPermissionCheck.ReadWriteSubTree, RegistryRights.FullControl))
                        {
                            regKey.SetValue("IPath", vePath);
                        }
                    }
                    if (Environment.Is64BitOperatingSystem)
                    {

                        using (RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
                        {
                            using (RegistryKey regKey = baseKey.OpenSubKey("SOFTWARE\\S2Gve\\", RegistryKeyPermissionCheck.ReadWriteSubTree, RegistryRights.FullControl))
                            {
                                regKey.SetValue("IPath", vePath);
                            }
                        }
                    }
                    // Paths is queried again so that the log shows what it reports after the
                    // write.
                    Logger.getInstance().Write("Set on: " + Paths.getVoiceDirPathFor(VoiceType.Nuance), false);

                }
            }

            if (!String.IsNullOrEmpty(vclPath))
            {
                // vclPath is compared with the VoiceType.Ivona path, while vePath was compared
                // with the VoiceType.Nuance path.
                if (!vclPath.ToLower().Equals(iPath.ToLower()))
                {
                    Logger.getInstance().Write("Diff Path I: " + vclPath + "!=" + iPath, false);

                    using (RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
                    {
                        using (RegistryKey regKey = baseKey.OpenSubKey("SOFTWARE\\S2Gvcl\\", RegistryKeyPermissionCheck.ReadWriteSubTree, RegistryRights.FullControl))
                        {
                            regKey.SetValue("IPath", vclPath); 
                        
                        }
                    }
                    if (Environment.Is64BitOperatingSystem)
                    {

                        using (RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
                        {
                            using (RegistryKey regKey = baseKey.OpenSubKey("SOFTWARE\\S2Gvcl\\", RegistryKeyPermissionCheck.ReadWriteSubTree, RegistryRights.FullControl))
                            {
                                regKey.SetValue("IPath", vclPath); 
                            }
                        }
                    }
                    Logger.getInstance().Write("Set on: " + Paths.getVoiceDirPathFor(VoiceType.Ivona), false);
                }
            }
        }
    }
}
