/*
 * These xUnit tests drive a shown frmMain through reflection, reading its private controls and
 * invoking its private click handlers and helpers. Font files are generated into a temp folder on
 * first use and cached in static fields, so later tests reuse the same 16×16 level-one and 32×32
 * level-two files. Parallel runs are disabled because the tests share these files, the settings
 * and the log. A timer closes each modal dialog a handler opens and records its title, so tests
 * can assert which messages appeared.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FontMaker.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FontMaker.Tests
{
    public class FrmMainTests : IDisposable
    {
        /// <summary>
        /// The tests assume this font is installed; Choose finds it by its name in cboFont.
        /// </summary>
        const string FontName = "文泉驿正黑";
        static readonly string Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "FontMakerTests")).FullName;
        /// <summary>
        /// These are static because xUnit creates a new instance for each test; they stay null
        /// until the first Generate.
        /// </summary>
        static string level1File, level2File32;
        readonly frmMain form = new frmMain();

        public FrmMainTests() { form.Show(); }

        /// <summary>
        /// The settings test closes the form itself, so the IsDisposed check skips a second close.
        /// </summary>
        public void Dispose() { if (!form.IsDisposed) form.Close(); }

        /// <summary>
        /// An unknown name makes GetField return null, and the call then throws.
        /// </summary>
        T Get<T>(string name) => (T)typeof(frmMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

        object Call(string name, params object[] args) => typeof(frmMain).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);

        /// <summary>
        /// The handler receives the form as sender and empty arguments, as with a real click.
        /// </summary>
        List<string> Click(string handler) => CloseDialogs(() => Call(handler, form, EventArgs.Empty));

        // A timer closes each modal dialog that the action opens and keeps its title.
        List<string> CloseDialogs(Action action)
        {
            var dialogs = new List<string>();
            // A Windows Forms timer ticks on the UI thread, including inside a modal dialog's own
            // message loop, so it can close the dialog while action is still blocked.
            var timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                // ToList takes a snapshot because closing a dialog changes Application.OpenForms
                // during the loop.
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                {
                    dialogs.Add(dialog.Text);
                    dialog.Close();
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            return dialogs;
        }

        void Choose(string font, int size, int level)
        {
            var cboFont = Get<ComboBox>("cboFont");
            // If the font is absent, IndexOf returns -1 and the selection is cleared.
            cboFont.SelectedIndex = cboFont.Items.IndexOf(font);
            Get<ComboBox>("cboSize").SelectedIndex = size;
            Get<ComboBox>("cboChineseLevel").SelectedIndex = level;
        }

        string Generate(int size, int level)
        {
            Choose(FontName, size, level);
            string path = Path.Combine(Dir, "QJZ_" + size + "_" + level + ".fnt");
            Get<TextBox>("tbSavePos").Text = path;
            // A successful run shows exactly one dialog, titled 提示.
            Assert.Equal(new[] { "提示" }, Click("btnCreate_Click"));
            return path;
        }

        string Level1() => level1File ?? (level1File = Generate(0, 0));

        string Level2Of32() => level2File32 ?? (level2File32 = Generate(1, 1));

        // A cancelled dialog keeps the file name it was given, so the handler loads that file.
        List<string> Load(string path)
        {
            Get<OpenFileDialog>("openFileDialog").FileName = path;
            return Click("btnLoadFont_Click");
        }

        [Fact]
        public void StartListsTheInstalledRegularFonts()
        {
            Assert.Contains(FontName, Get<ComboBox>("cboFont").Items.Cast<string>());
            Assert.Equal(new[] { "16×16", "32×32" }, Get<ComboBox>("cboSize").Items.Cast<string>());
        }

        [Fact]
        public void SavePosNeedsEveryChoiceThenProposesTheFileName()
        {
            // An index of -1 leaves the level unselected, so the handler opens no dialog and
            // proposes no path.
            Choose(FontName, 0, -1);
            Assert.Empty(Click("btnSavePos_Click"));
            Assert.Equal("", Get<TextBox>("tbSavePos").Text);

            // A font name containing a space checks that spaces become underscores in the proposed
            // file name.
            string spaced = Get<ComboBox>("cboFont").Items.Cast<string>().First(n => n.Contains(" "));
            Choose(spaced, 1, 1);
            Assert.Single(Click("btnSavePos_Click"));
            Assert.Equal("QJZ_Font_" + spaced.Replace(' ', '_') + "_32×32_二级字库", Path.GetFileName(Get<SaveFileDialog>("saveFileDialog").FileName));
        }

        [Fact]
        public void CreateWritesTheHeaderAndEveryGlyphOfTheChosenLevel()
        {
            byte[] level1 = File.ReadAllBytes(Level1());
            // A 42-byte header, 95 ASCII glyphs of 16 bytes (8×16) and 4230 glyphs of 32 bytes
            // (16×16) give 42 + 1520 + 135360 = 136922 bytes.
            Assert.Equal(42 + 95 * 16 + 4230 * 32, level1.Length);
            Assert.Equal("QJZ", System.Text.Encoding.ASCII.GetString(level1, 0, 3));
            Assert.Equal(new byte[] { 16, 16 }, level1.Skip(35).Take(2));
            // The glyph count is stored little-endian at offset 37: 95 + 4230 = 4325.
            Assert.Equal(4325u, BitConverter.ToUInt32(level1, 37));

            byte[] level2 = File.ReadAllBytes(Level2Of32());
            // At 32×32, an ASCII glyph takes 64 bytes and a Chinese glyph 128; the count is 95 +
            // 7238 = 7333.
            Assert.Equal(42 + 95 * 64 + 7238 * 128, level2.Length);
            Assert.Equal(7333u, BitConverter.ToUInt32(level2, 37));

            // Saving into a folder that does not exist must open no dialog and create no file.
            string missing = Path.Combine(Dir, "missing", "x.fnt");
            Get<TextBox>("tbSavePos").Text = missing;
            Assert.Empty(Click("btnCreate_Click"));
            Assert.False(File.Exists(missing));
        }

        [Fact]
        public void ChangingAnyChoiceClearsTheSavePath()
        {
            Choose(FontName, 0, 0);
            foreach (string combo in new[] { "cboFont", "cboSize", "cboChineseLevel" })
            {
                Get<TextBox>("tbSavePos").Text = "x.fnt";
                var cbo = Get<ComboBox>(combo);
                // The modulo wraps back to index 0, so each combo really changes its selection.
                cbo.SelectedIndex = (cbo.SelectedIndex + 1) % cbo.Items.Count;
                Assert.Equal("", Get<TextBox>("tbSavePos").Text);
            }
        }

        [Fact]
        public void LoadShowsTheFileNameAndGlyphCount()
        {
            Load(Level1());
            Assert.Equal("QJZ_0_0.fnt (4325字)", Get<Label>("lblTestFont").Text);

            Assert.Contains("错误", Load(Path.Combine(Dir, "deleted.fnt")));
        }

        [Fact]
        public void ShowDrawsTheBytesWrittenForTheCharacter()
        {
            byte[] file = File.ReadAllBytes(Level1());
            Load(Level1());
            // 'A' is 0x41, which is 33 past 0x20; 啊 follows five 94-glyph rows in the level-one
            // file, the same offset the offset test checks.
            foreach (var (word, offset, width) in new[] { ("A", 42 + 33 * 16, 8), ("啊", 42 + 95 * 16 + 5 * 94 * 32, 16) })
            {
                Get<TextBox>("tbTestWord").Text = word;
                Click("btnShowTest_Click");
                // width × 2 bytes holds width × 16 bits: 16 bytes for an 8-wide ASCII glyph and 32
                // for a 16-wide one.
                byte[] glyph = file.Skip(offset).Take(width * 2).ToArray();
                Assert.Contains(glyph, b => b != 0);
                Assert.Equal(BitConverter.ToString(glyph).Replace('-', ' '), Get<TextBox>("tbWordMatrix").Text);
                string[] rows = Get<TextBox>("tbMatrix").Text.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                Assert.Equal(16, rows.Length);
                for (int bit = 0; bit < width * 16; bit++)
                {
                    // Bits run most significant first, row by row. For example, bit 9 of an 8-wide
                    // glyph is byte 1 with mask 0x40, drawn at row 1, column 1.
                    Assert.Equal((glyph[bit / 8] & (0x80 >> bit % 8)) != 0 ? '●' : '○', rows[bit / width][bit % width]);
                }
            }
        }

        [Fact]
        public void ShowWithoutFileOrCharacterChangesNothing()
        {
            Get<TextBox>("tbTestWord").Text = "A";
            // The first click has no file loaded and the second has an empty word; neither may
            // fill the matrix boxes.
            Click("btnShowTest_Click");
            Load(Level1());
            Get<TextBox>("tbTestWord").Text = "";
            Click("btnShowTest_Click");
            Assert.Equal("", Get<TextBox>("tbMatrix").Text + Get<TextBox>("tbWordMatrix").Text);
        }

        [Fact]
        public void ChoicesReachTheSettingsAndAreSavedOnClose()
        {
            Choose(FontName, 1, 1);
            Assert.Equal(new[] { FontName, "32×32", "二级字库" }, new[] { Settings.Default.FontName, Settings.Default.FontSize, Settings.Default.ChineseLevel });
            form.Close();
            // The value is blanked in memory before Reload, so reading 32×32 again proves that
            // closing the form saved it.
            Settings.Default.FontSize = "";
            Settings.Default.Reload();
            Assert.Equal("32×32", Settings.Default.FontSize);
        }

        [Fact]
        public void ThreadExceptionsGoToTheLogFile()
        {
            string log = Path.Combine(Application.StartupPath, "FontMaker.log");
            File.Delete(log);
            // OnThreadException raises Application.ThreadException, and CloseDialogs closes any
            // dialog that opens meanwhile.
            CloseDialogs(() => Application.OnThreadException(new InvalidOperationException("glyph lost")));
            Assert.Contains("glyph lost", File.ReadAllText(log));
        }

        [Fact]
        public void MatrixOffsetFollowsTheWrittenBlocks()
        {
            // The arguments are width, height and the character code; -1 means the code lies
            // outside every written block.
            Func<byte, int, int> offset = (size, code) => (int)Call("GetMatrixOffest", size, size, (ushort)code);
            Assert.Equal(42, offset(16, 0x20));
            Assert.Equal(42 + 95 * 16, offset(16, 0xA1A1));
            // 0xA6A1 lies three 94-glyph rows past the first Chinese glyph at 0xA1A1.
            Assert.Equal(42 + 95 * 16 + 3 * 94 * 32, offset(16, 0xA6A1));
            Assert.Equal(42 + 95 * 16 + 5 * 94 * 32, offset(16, 0xB0A1));
            // The first level-two code starts exactly where the level-one file ends.
            Assert.Equal(new FileInfo(Level1()).Length, offset(16, 0xD8A1));
            // The last code's offset plus one 128-byte glyph equals the file length, so 0xF7FE is
            // the final glyph written.
            Assert.Equal(new FileInfo(Level2Of32()).Length, offset(32, 0xF7FE) + 128);
            // Zero, 0xA4A1 and 0xF8A1 all fall outside the written blocks.
            Assert.All(new[] { 0, 0xA4A1, 0xF8A1 }, code => Assert.Equal(-1, offset(16, code)));
        }

        [Fact]
        public void MatrixOfALevelTwoCharacterIsMissingFromALevelOneFile()
        {
            // A level-two code has no bytes in a level-one file, so GetMatrix returns null.
            Assert.Null(Call("GetMatrix", Level1(), (ushort)0xD8A1, Size.Empty));
        }
    }
}
