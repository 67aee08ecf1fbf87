/*
 * Picks the interface language from a value stored in the local-machine registry and translates
 * English captions into Polish when that language is chosen. GetSavedLang falls back to English on
 * any failure. GetText sends captions through the Polish lookup only for POL, so callers pass the
 * English text itself as the key.
 */
using System;
using Microsoft.Win32;

namespace VoicePackageUninstaller
{
    class LangSettings
    {
        public static Language GetSavedLang()
        {
            string savedLang = "";
            try
            {
                RegistryKey localMachine = Registry.LocalMachine;
                RegistryKey langKey = localMachine.OpenSubKey("SOFTWARE\\S2Gvcl\\", false);
                // If the key or the value is absent this throws, which the catch logs, and
                // savedLang stays empty. The value is read before the keys are closed and turned
                // into text after, so a missing value leaves no key open.
                object data5 = langKey.GetValue("Data5");
                localMachine.Close();
                langKey.Close();
                savedLang = data5.ToString();
            }
            catch (Exception e)
            {
                Logger.getInstance().Write($"LS//GSL \r\n {e.Message}", true);
            }
            // The comparison ignores letter case, so "IJ" also selects POL; an empty string left
            // by a failed read, or any other value, gives ENG.
            if (savedLang.ToLower().Equals("ij"))
                return Language.POL;

            return Language.ENG;
        }

        /// <summary>
        /// English is the base text: for any language other than POL the caption comes back
        /// unchanged.
        /// </summary>
        public static string GetText(Language lang, string cap)
        {
            if (lang == Language.POL)
                return plCap(cap);
            else
                return cap;
        }

        /// <summary>
        /// Matching is exact and case-sensitive on the English caption; a caption with no case here
        /// falls through and is returned as is, so a missing translation shows English instead of
        /// failing.
        /// </summary>
        private static string plCap(string cap)
        {
            switch (cap)
            {
                case "Uninstall": return "Odinstaluj";
                case "Deselect All": return "Odznacz wszystkie";
                case "Select All": return "Zaznacz wszystkie";
                case "Exit": return "Wyjście";
                case "No voices detected.": return "Nie znaleziono głosów.";
                case "Found ": return "Znaleziono ";
                case " voice.": return " głos.";
                // " voices." and " voices. " differ only by the trailing space and map to
                // different Polish forms, so the caller picks the form by the exact string it
                // passes.
                case " voices.": return " głosy.";
                case " voices. ": return " głosów.";
                case "Unable to access file.": return "Nie można uzyskać dostępu do pliku.";
                case "Make sure software that using SAPI voices are shutdown.": return "Upewnij się,że oprogramowanie korzystające z głosów SAPI jest wyłączone.";
                case "Error": return "Błąd";
                case "No item selected.": return "Nie wybrano głosów.";
                case "Before continue please shutdown any software that is using SAPI voices.": return "Przed kontynuacją proszę wyłączyć oprogramowanie korzystające z głosów SAPI.";
                case "Are you sure you want to continue?": return "Kontynuować?";
                case "Uninstallation completed successfully.": return "Deinstalacja zakończona pomyślnie.";
                case " uninstallation error.": return " błąd deinstalacji.";
                case "Uninstalling": return "Deinstalacja";
                case "Not found": return "Nie znaleziono";
                // This caption translates to an empty string, so it vanishes from Polish text.
                case "file.": return "";
            }
            return cap;
        }
    }
}
