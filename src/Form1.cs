/*
 * Scans the registry for the package's voices, shows them as checkable items, and uninstalls the
 * checked ones. The constructor localises the captions, may store the two voice folders, and runs
 * the first scan through loadVoices. An uninstall deletes each checked voice's matching files from
 * its vendor folder, then its token keys, and rescans so the list and count label show what is
 * left. Every user-facing string goes through LangSettings.GetText with the language read once at
 * startup.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace VoicePackageUninstaller
{
    /// <summary>
    /// The main window: lists the package's voices found in the registry and lets the user check
    /// the ones to uninstall.
    /// </summary>
    public partial class Form1 : Form
    {
        /// <summary>
        /// Read once in the constructor and reused for every caption, label and message box.
        /// </summary>
        Language lang;

        /// <summary>
        /// Started with two arguments, the Nuance voices' folder and then the Ivona voices'
        /// folder, it stores them before the first scan.
        /// </summary>
        public Form1(string[] args)
        {
            InitializeComponent();
            // Captions are set only after InitializeComponent has created the buttons.
            lang = LangSettings.GetSavedLang();
            buttonUninstall.Text = LangSettings.GetText(lang, "Uninstall");
            buttonSelectAll.Text = LangSettings.GetText(lang, "Select All");
            buttonDeselectAll.Text = LangSettings.GetText(lang, "Deselect All");
            buttonExit.Text = LangSettings.GetText(lang, "Exit");
            // Any other argument count leaves the stored folders as they are.
            if (args.Length == 2)
                RegistryVoiceOperations.SetPathsIfDiff(args[0], args[1]);
            loadVoices();
        }

        /// <summary>
        /// Fills the list from a new scan. A scan that throws is logged and counts as no voices.
        /// </summary>
        internal void loadVoices()
        {
            List<Voice> voices;
            try
            {
                // The tests make this throw by removing a voice's Attributes subkey.
                voices = RegistryVoiceOperations.GetCalvaniaVoices();
            }
            catch (Exception e)
            {
                Logger.getInstance().Write($"F1/LV \r\n {e.Message}", true);
                voices = new List<Voice>();
            }

            // Items are cleared first, so a rescan never duplicates entries.
            checkedListBoxVoices.Items.Clear();
            foreach (Voice voice in voices)
            {
                checkedListBoxVoices.Items.Add(voice);
            }
            setCountLabel(voices.Count);
        }

        /// <summary>
        /// The three plural captions map to the Polish forms głos, głosy and głosów.
        /// </summary>
        internal void setCountLabel(int count)
        {
            if (count == 0)
            {
                labelCount.Text = LangSettings.GetText(lang, "No voices detected.");
                return;
            }

            // The default differs from the three-to-four form below only by a trailing space, so
            // the two are separate GetText keys. Traces: 3 gives 3 % 10 = 3 and 3 % 100 = 3, so "
            // voices."; 112 gives 112 % 10 = 2 but 112 % 100 = 12, which falls in the 12 to 14
            // gap, so the default; 5 gives the default.
            string ending = " voices. ";
            if (count == 1)
                ending = " voice.";
            else if (count % 10 >= 2 && count % 10 <= 4 && (count % 100 < 12 || count % 100 > 14))
                ending = " voices.";
            labelCount.Text = LangSettings.GetText(lang, "Found ") + count + LangSettings.GetText(lang, ending);
        }

        private void buttonUninstall_Click(object sender, EventArgs e)
        {
            if (checkedListBoxVoices.CheckedItems.Count == 0)
            {
                MessageBox.Show(LangSettings.GetText(lang, "No item selected."), LangSettings.GetText(lang, "Error"));
                return;
            }

            string question = LangSettings.GetText(lang, "Before continue please shutdown any software that is using SAPI voices.") +
                Environment.NewLine + LangSettings.GetText(lang, "Are you sure you want to continue?");
            // Anything but Yes, including closing the box, cancels the uninstall.
            if (MessageBox.Show(question, "", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;

            string problems = uninstallChecked();
            if (problems == "")
                MessageBox.Show(LangSettings.GetText(lang, "Uninstallation completed successfully."));
            else
                MessageBox.Show(problems, LangSettings.GetText(lang, "Error"));
        }

        /// <summary>
        /// Deletes the checked voices' files and then their token keys, fills the list again and
        /// returns the problems, one a line, or "" when there were none. A voice whose files could
        /// not all be deleted keeps its token key.
        /// </summary>
        internal string uninstallChecked()
        {
            List<string> problems = new List<string>();
            bool accessError = false;
            foreach (Voice voice in checkedListBoxVoices.CheckedItems)
            {
                // The loop runs on the UI thread, so Refresh is needed to repaint the label before
                // each voice's slow deletes.
                labelCount.Text = LangSettings.GetText(lang, "Uninstalling") + " " + voice.Name;
                labelCount.Refresh();

                string shortName = voice.GetShortName();
                string voiceDir = Paths.getVoiceDirPathFor(voice.VoiceType);
                List<string> files = new List<string>();
                if (Directory.Exists(voiceDir))
                {
                    // The search is recursive and covers only this voice type's folder, so a
                    // same-named file of another vendor stays. For example, the tests expect
                    // ve_pol_ewa_22.dat and lang/EWA_pol.cfg to go while common.dat stays.
                    foreach (string file in Directory.GetFiles(voiceDir, "*", SearchOption.AllDirectories))
                    {
                        if (Path.GetFileName(file).ToLower().Contains(shortName.ToLower()))
                            files.Add(file);
                    }
                }
                // A voice with no matching files is reported but not skipped: failed stays false,
                // so its token keys are still deleted.
                if (files.Count == 0)
                    problems.Add(LangSettings.GetText(lang, "Not found") + " " + shortName + " " + LangSettings.GetText(lang, "file."));

                bool failed = false;
                foreach (string file in files)
                {
                    try
                    {
                        File.Delete(file);
                    }
                    catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
                    {
                        Logger.getInstance().Write($"F1/UC({file}) \r\n {e.Message}", true);
                        // The remaining files are still tried, so one locked file does not stop
                        // the others from being deleted.
                        failed = true;
                    }
                }
                if (failed)
                {
                    problems.Add(voice.Name + LangSettings.GetText(lang, " uninstallation error."));
                    accessError = true;
                    // Skipping the key deletion keeps the voice in the registry, so the rescan
                    // lists it again.
                    continue;
                }

                RegistryVoiceOperations.DeleteSubKeyTree(RegistryHive.LocalMachine, "SOFTWARE\\Microsoft\\Speech\\Voices\\Tokens", voice.RegKeyName, RegistryView.Registry32);
                // On a 64-bit system the key is also removed from the 64-bit view, since the two
                // views can hold separate copies.
                if (Environment.Is64BitOperatingSystem)
                    RegistryVoiceOperations.DeleteSubKeyTree(RegistryHive.LocalMachine, "SOFTWARE\\Microsoft\\Speech\\Voices\\Tokens", voice.RegKeyName, RegistryView.Registry64);
            }
            // Added once after the loop, however many voices failed.
            if (accessError)
            {
                problems.Add(LangSettings.GetText(lang, "Unable to access file."));
                problems.Add(LangSettings.GetText(lang, "Make sure software that using SAPI voices are shutdown."));
            }

            // The rescan also replaces the last "Uninstalling" text in the count label.
            loadVoices();
            return string.Join(Environment.NewLine, problems);
        }

        private void buttonSelectAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < checkedListBoxVoices.Items.Count; i++)
            {
                checkedListBoxVoices.SetItemChecked(i, true);
            }
        }

        private void buttonDeselectAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < checkedListBoxVoices.Items.Count; i++)
            {
                checkedListBoxVoices.SetItemChecked(i, false);
            }
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            // Close also ends the application if this is the main form.
            Close();
        }
    }
}
