/*
 * xUnit tests that prepare registry state with TestRegistry before building a Form1, because the
 * constructor reads the saved language and scans for voices at once. They cover the localised
 * captions, which vendors' voices are listed, the fallback when the scan throws, the Polish count
 * wording, the select buttons, and how two arguments store the voice folders.
 */
using System.Linq;
using Xunit;

namespace VoicePackageUninstaller.Tests
{
    public class Form1Tests
    {
        [Theory]
        [InlineData("IJ", "Odinstaluj")]
        [InlineData("en", "Uninstall")]
        [InlineData(null, "Uninstall")]
        public void SavedLanguageSetsTheCaptions(string data5, string caption)
        {
            TestRegistry.Reset(data5);
            using (Form1 form = new Form1(new string[0]))
            {
                Assert.Equal(caption, form.buttonUninstall.Text);
            }
        }

        [Fact]
        public void ListsTheVoiceOfEachVendorBranchOnly()
        {
            TestRegistry.Reset(null);
            TestRegistry.AddVoice("VE_Polish_Ewa", "Nuance", "Calvania Nuance Expressive Ewa Polish");
            TestRegistry.AddVoice("IVONA 2 Voice Jacek", "IVONA Software", "IVONA 2 Jacek OEM");
            TestRegistry.AddVoice("Calvania_RS_Agata", "rSpeak", "Agata");
            // A voice from another vendor is added to show that it is left out of the list.
            TestRegistry.AddVoice("MS-Paulina", "Microsoft", "Microsoft Paulina Desktop");
            using (Form1 form = new Form1(new string[0]))
            {
                // Sorting by VoiceType keeps the assertion independent of the order the registry
                // scan returns voices in.
                var listed = form.checkedListBoxVoices.Items.Cast<Voice>().OrderBy(v => v.VoiceType)
                    .Select(v => v.VoiceType + ": " + v.Name);
                Assert.Equal(new[] { "Nuance: Calvania Nuance Expressive Ewa Polish", "Ivona: IVONA 2 Jacek OEM", "ReadSpeaker: Agata" }, listed);
                Assert.Equal("Found 3 voices.", form.labelCount.Text);
            }
        }

        [Fact]
        public void AScanThatThrowsCountsAsNoVoices()
        {
            TestRegistry.Reset(null);
            TestRegistry.AddVoice("Broken", "Nuance", "Calvania Nuance Expressive Ewa Polish");
            // Removing the Attributes subkey leaves a voice the scan cannot read, which should
            // throw and fall back to an empty list.
            Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(TestRegistry.Tokens + "\\Broken\\Attributes");
            using (Form1 form = new Form1(new string[0]))
            {
                Assert.Empty(form.checkedListBoxVoices.Items);
                Assert.Equal("No voices detected.", form.labelCount.Text);
            }
        }

        [Theory]
        [InlineData(0, "Nie znaleziono głosów.")]
        [InlineData(1, "Znaleziono 1 głos.")]
        [InlineData(3, "Znaleziono 3 głosy.")]
        [InlineData(5, "Znaleziono 5 głosów.")]
        [InlineData(112, "Znaleziono 112 głosów.")]
        public void CountLabelTakesThePolishPluralForm(int count, string text)
        {
            // A lower-case code here and the upper-case one above are both expected to give Polish
            // text.
            TestRegistry.Reset("ij");
            using (Form1 form = new Form1(new string[0]))
            {
                form.setCountLabel(count);
                Assert.Equal(text, form.labelCount.Text);
            }
        }

        [Fact]
        public void SelectAllAndDeselectAllCheckEveryVoice()
        {
            TestRegistry.Reset(null);
            TestRegistry.AddVoice("IVONA 2 Voice Jacek", "IVONA Software", "IVONA 2 Jacek OEM");
            TestRegistry.AddVoice("IVONA 2 Voice Ewa", "IVONA Software", "IVONA 2 Ewa OEM");
            using (Form1 form = new Form1(new string[0]))
            {
                // PerformClick raises Click only when the button can be selected, which needs the
                // form to be shown.
                form.Show();
                form.buttonSelectAll.PerformClick();
                Assert.Equal(2, form.checkedListBoxVoices.CheckedItems.Count);
                form.buttonDeselectAll.PerformClick();
                Assert.Empty(form.checkedListBoxVoices.CheckedItems);
            }
        }

        [Fact]
        public void TwoArgumentsBecomeTheStoredVoiceFolders()
        {
            TestRegistry.Reset(null);
            TestRegistry.AddFolder("S2Gve");
            TestRegistry.AddFolder("S2Gvcl");
            string nuance = TestRegistry.NewFolder();
            string ivona = TestRegistry.NewFolder();
            using (new Form1(new[] { nuance, ivona }))
            {
                Assert.Equal(nuance, Paths.getVoiceDirPathFor(VoiceType.Nuance));
                Assert.Equal(ivona, Paths.getVoiceDirPathFor(VoiceType.Ivona));
            }
            // Empty arguments must not overwrite the folders stored by the first form, so the same
            // paths are expected again.
            using (new Form1(new[] { "", "" }))
            {
                Assert.Equal(nuance, Paths.getVoiceDirPathFor(VoiceType.Nuance));
                Assert.Equal(ivona, Paths.getVoiceDirPathFor(VoiceType.Ivona));
            }
        }
    }
}
