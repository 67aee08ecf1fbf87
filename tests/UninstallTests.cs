/*
 * Runs uninstallChecked against real temporary vendor folders and the test registry, then checks
 * which files, token keys and list entries remain. One test uninstalls a mix of voices, including
 * one with no files. The other makes a file immutable with chattr to force a failed delete.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace VoicePackageUninstaller.Tests
{
    public class UninstallTests
    {
        /// <summary>
        /// Checks every item whose ToString differs from name; passing "" checks them all.
        /// </summary>
        static void checkAllBut(Form1 form, string name)
        {
            for (int i = 0; i < form.checkedListBoxVoices.Items.Count; i++)
            {
                form.checkedListBoxVoices.SetItemChecked(i, form.checkedListBoxVoices.Items[i].ToString() != name);
            }
        }

        [Fact]
        public void RemovesTheCheckedVoicesFilesAndKeysOnly()
        {
            TestRegistry.Reset(null);
            TestRegistry.AddVoice("VE_Polish_Ewa", "Nuance", "Calvania Nuance Expressive Ewa Polish");
            TestRegistry.AddVoice("IVONA 2 Voice Jacek", "IVONA Software", "IVONA 2 Jacek OEM");
            TestRegistry.AddVoice("IVONA 2 Voice Ewa", "IVONA Software", "IVONA 2 Ewa OEM");
            TestRegistry.AddVoice("Calvania_RS_Agata", "rSpeak", "Agata");
            string nuance = TestRegistry.AddFolder("S2Gve", "ve_pol_ewa_22.dat", "lang/EWA_pol.cfg", "common.dat");
            string ivona = TestRegistry.AddFolder("S2Gvcl", "jacek.vl", "ewa.vl");
            TestRegistry.AddFolder("S2Grs");
            using (Form1 form = new Form1(new string[0]))
            {
                checkAllBut(form, "IVONA 2 Ewa OEM");

                // Agata's vendor folder is empty, so the single problem returned is the not-found
                // line. Its key is still expected to be removed below.
                Assert.Equal("Not found Agata file.", form.uninstallChecked());

                Assert.Equal(new[] { "common.dat" }, Directory.GetFiles(nuance, "*", SearchOption.AllDirectories).Select(Path.GetFileName));
                // ewa.vl stays because the Ewa voice was left unchecked, and the Nuance Ewa voice
                // searches only its own folder.
                Assert.Equal(new[] { "ewa.vl" }, Directory.GetFiles(ivona).Select(Path.GetFileName));
                Assert.False(TestRegistry.HasVoice("VE_Polish_Ewa"));
                Assert.False(TestRegistry.HasVoice("IVONA 2 Voice Jacek"));
                Assert.False(TestRegistry.HasVoice("Calvania_RS_Agata"));
                // These checks read the list and label after the rescan at the end of
                // uninstallChecked.
                Assert.Equal(new[] { "IVONA 2 Ewa OEM" }, form.checkedListBoxVoices.Items.Cast<Voice>().Select(v => v.Name));
                Assert.Equal("Found 1 voice.", form.labelCount.Text);
            }
        }

        static void chattr(string flag, string file)
        {
            // Waiting ensures the attribute is set or cleared before the test goes on.
            Process.Start("chattr", flag + " " + file).WaitForExit();
        }

        [Fact]
        public void AVoiceWithAFileThatCannotBeDeletedKeepsItsKey()
        {
            TestRegistry.Reset(null);
            TestRegistry.AddVoice("IVONA 2 Voice Jacek", "IVONA Software", "IVONA 2 Jacek OEM");
            string file = Path.Combine(TestRegistry.AddFolder("S2Gvcl", "jacek.vl"), "jacek.vl");
            using (Form1 form = new Form1(new string[0]))
            {
                checkAllBut(form, "");
                // Immutable, so that not even root can delete it.
                chattr("+i", file);
                string[] problems;
                try
                {
                    problems = form.uninstallChecked().Split(new[] { Environment.NewLine }, StringSplitOptions.None);
                }
                finally
                {
                    // Clearing the flag in finally lets the temporary folder be cleaned up even if
                    // the call throws.
                    chattr("-i", file);
                }

                // The voice's own error comes first, then the two access lines appended after the
                // loop.
                Assert.Equal(new[] { "IVONA 2 Jacek OEM uninstallation error.", "Unable to access file.",
                    "Make sure software that using SAPI voices are shutdown." }, problems);
                Assert.True(TestRegistry.HasVoice("IVONA 2 Voice Jacek"));
                // The voice whose file survived is still listed after the rescan.
                Assert.Single(form.checkedListBoxVoices.Items);
            }
        }
    }
}
