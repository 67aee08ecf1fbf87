using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace VoicePackageUninstaller
{
    /// <summary>
    /// The main window: lists the package's voices found in the registry and lets the user check
    /// the ones to uninstall.
    /// </summary>
    public partial class Form1 : Form
    {
        Language lang;

        public Form1()
        {
            InitializeComponent();
            lang = LangSettings.GetSavedLang();
            buttonUninstall.Text = LangSettings.GetText(lang, "Uninstall");
            buttonSelectAll.Text = LangSettings.GetText(lang, "Select All");
            buttonDeselectAll.Text = LangSettings.GetText(lang, "Deselect All");
            buttonExit.Text = LangSettings.GetText(lang, "Exit");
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
                voices = RegistryVoiceOperations.GetCalvaniaVoices();
            }
            catch (Exception e)
            {
                Logger.getInstance().Write($"F1/LV \r\n {e.Message}", true);
                voices = new List<Voice>();
            }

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

            string ending = " voices. ";
            if (count == 1)
                ending = " voice.";
            else if (count % 10 >= 2 && count % 10 <= 4 && (count % 100 < 12 || count % 100 > 14))
                ending = " voices.";
            labelCount.Text = LangSettings.GetText(lang, "Found ") + count + LangSettings.GetText(lang, ending);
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
            Close();
        }
    }
}
