/*
 * Holds one voice token found by RegistryVoiceOperations.GetCalvaniaVoices, with read-only
 * properties set once by the constructor, and derives a short name from the display name according
 * to the voice type. The two enums give the language and voice-type values used across the
 * program.
 */
using System;
using Microsoft.Win32;
using System.Security.AccessControl;
using System.Security.Principal;
namespace VoicePackageUninstaller
{
    class Voice
    {
        /// <summary>
        /// Defaults to "" so the properties never return null for a Voice built through the
        /// constructor with non-null arguments.
        /// </summary>
        string name = "", langCode = "", clsid = "",  regKeyName="";

        public String Name
        {
            get { return name;}
        }
        public String LangCode
        {
            get { return langCode; }
        }
        public String CLSID
        {
            get { return clsid; }
        }

        RegistryKey regKey;
        public RegistryKey RegKey
        {
            get { return regKey; }
        }
        
        public String RegKeyName
        {
            get { return regKeyName; }
        }

        VoiceType voiceType;
        public VoiceType VoiceType
        {
            get { return voiceType; }
        }
         public Voice(String Name, String LangCode, String CLSID, RegistryKey RegKey, String RegKeyName, VoiceType VoiceType)
        {
            this.name = Name;
            this.langCode = LangCode;
            this.clsid = CLSID;
            this.regKey = RegKey;
            this.regKeyName = RegKeyName;
            this.voiceType = VoiceType;
        }

        public override string ToString()
        {
            return name;
        }

        /// <summary>
        /// Returns the word after a type-specific marker in the name, the full name for
        /// VoiceType.ReadSpeaker, or "" for any other type.
        /// </summary>
        public String GetShortName()
        {
            String result = "";
            if (this.voiceType == VoiceType.Nuance)
            {
                int i = this.name.ToLower().IndexOf("expressive");
                // Skips the 10-letter marker and the space after it, so "Voice Expressive Anna
                // 22kHz" gives index 6 + 11 = 17 and afterMarker "Anna 22kHz", from which the
                // result is "Anna". The word must be followed by a space, or Substring throws
                // ArgumentOutOfRangeException.
                i += 11;
                String afterMarker = name.Substring(i);
                int j = afterMarker.ToLower().IndexOf(" ");

                result = afterMarker.Substring(0, j);

            }
            else if (this.voiceType == VoiceType.Ivona)
            {
                int i = this.name.ToLower().IndexOf("ivona 2");
                // Skips the 7-character marker and one space, so a name with the marker at index 0
                // followed by "Jan OEM" yields "Jan".
                i += 8;
                String afterMarker = name.Substring(i);
                int j = afterMarker.ToLower().IndexOf(" ");
                result = afterMarker.Substring(0, j);
            }
            else if (this.voiceType == VoiceType.ReadSpeaker)
            {
                result = this.name;
            }
            return result;
        }
    }

    enum Language { POL , ENG };

    enum VoiceType {Nuance, Ivona, ReadSpeaker};
}
