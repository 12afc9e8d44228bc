/*
 * Checks that scheme settings survive a save and reload, and that the settings forms write back
 * what their controls hold. CurrentDefault makes the shipped 系统默认.xml current and points
 * LastSchemaFile at scheme_test.xml. Saves made by Save2CurrentSchema or by a layout drag
 * therefore land in that file, which the tests read back with LoadFromXml. Private form members
 * are reached by reflection through Call and Field, and tests that go through CommandTests.Answer
 * run inside Ui.Run.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Obremex.LuckyDraw;
using Obremex.LuckyDraw.BLL;
using Xunit;
using Scheme = Obremex.LuckyDraw.Schema.Schema;

namespace LuckyDraw.Tests
{
    public class SchemeTests
    {
        const string TestScheme = "scheme_test.xml";

        static string SchemeFile(string name)
        {
            // Scheme files are kept in config/schema under the startup path, the same folder the
            // default scheme is read from.
            return Path.Combine(Application.StartupPath, "config", "schema", name);
        }

        /// <summary>
        /// The shipped default scheme made current and saved, as the program does after start.
        /// </summary>
        static Scheme CurrentDefault()
        {
            Obremex.CommonLib.App.Global.config.setValue("LastSchemaFile", TestScheme, true);
            // LastSchemaFile is set before the default is loaded, so this scheme is saved as
            // scheme_test.xml and not over the shipped default.
            SchemaManager.Instance.CurrentSchema = Scheme.LoadFromXml(SchemeFile("系统默认.xml"));
            return SchemaManager.Instance.CurrentSchema;
        }

        static object Call(object target, string method, params object[] args)
        {
            // Like Handler in the dialog tests, but it passes any arguments and returns the
            // method's result, such as the bool from Save2CurrentSchema.
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        static T Field<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        [Fact]
        public void ChangedSchemeIsSavedAndLoadedAgain()
        {
            Scheme s = CurrentDefault();
            s.Title.Caption = "T";
            s.Title.Font.Size = 30;
            s.Title.Layout.XOffset = 7;
            s.SubTitle.IsScroll = true;
            s.BackgroundImage.Name = "bg.png";
            s.Logo.Image.Name = "logo.png";
            s.ScrollArea.Layout.RectAuto = new Rectangle(1, 2, 300, 400);
            s.ResultInOverArea.NameFont.Size = 20;
            s.GoalMusic.Name = "goal.mp3";
            s.LuckyItems[1].LuckyCount = 9;
            s.ResultScrollSpeed = 2;
            // FolderName names a folder under Resources/Images/Buttons, so the folder is created
            // first to make it exist when the scheme is saved and loaded.
            Directory.CreateDirectory(Path.Combine(Application.StartupPath, "Resources", "Images", "Buttons", "round"));
            s.Button.FolderName = "round";
            string file = Path.Combine(Path.GetTempPath(), "scheme_roundtrip.xml");
            // The scheme is written to a temp file, and each changed value, from fonts to a layout
            // rectangle and music, is read back from a fresh LoadFromXml.
            Assert.True(s.SaveToXml(file));

            Scheme r = Scheme.LoadFromXml(file);
            Assert.Equal("T", r.Title.Caption);
            Assert.Equal(30f, r.Title.Font.Size);
            Assert.Equal(7, r.Title.Layout.XOffset);
            Assert.True(r.SubTitle.IsScroll);
            Assert.Equal("bg.png", r.BackgroundImage.Name);
            Assert.Equal("logo.png", r.Logo.Image.Name);
            Assert.Equal(new Rectangle(1, 2, 300, 400), r.ScrollArea.Layout.RectAuto);
            Assert.Equal(20f, r.ResultInOverArea.NameFont.Size);
            Assert.Equal("goal.mp3", r.GoalMusic.Name);
            Assert.Equal(9, r.LuckyItems[1].LuckyCount);
            Assert.Equal(2, r.ResultScrollSpeed);
            Assert.Equal("round", r.Button.FolderName);
        }

        [Fact]
        public void SchemeWithoutALogoIsSavedAgain()
        {
            string file = Path.Combine(Path.GetTempPath(), "scheme_nologo.xml");
            // The Logo element is cut from the default scheme's XML with a non-greedy, Singleline
            // match, so the whole element goes even across lines and nothing after it is removed.
            File.WriteAllText(file, System.Text.RegularExpressions.Regex.Replace(File.ReadAllText(SchemeFile("系统默认.xml")), "<Logo>.*?</Logo>", "", System.Text.RegularExpressions.RegexOptions.Singleline));

            Assert.True(Scheme.LoadFromXml(file).SaveToXml(file));
            // A scheme whose XML has no Logo element must still survive a save and reload with a
            // non-null Logo.Image.
            Assert.NotNull(Scheme.LoadFromXml(file).Logo.Image);
        }

        [Fact]
        public void PrizeAddedAndBatchCopiedAreSavedFromTheGrid()
        {
            Scheme s = CurrentDefault();
            SceneSettingForm2 form = new SceneSettingForm2();
            foreach (LuckyItem li in s.LuckyItems)
            {
                // The grid is filled from the scheme's prizes in order; the saved order shows that
                // Save2CurrentSchema takes its prize list from the grid rows.
                Call(form, "UpdateDGVR", li, null);
            }
            // What btnAdd_Click and btnBatchCopy_Click do once their dialogs return OK.
            LuckyItem added = new LuckyItem();
            added.Title.Caption = "三等奖";
            added.LuckyCount = 4;
            Call(form, "UpdateDGVR", added, null);
            LuckyItem copy = added.Clone();
            copy.Title.Caption = "三等奖-1";
            Call(form, "UpdateDGVR", copy, null);
            Field<TextBox>(form, "tbxTitle").Text = "年会";

            // The result is checked by loading the current scheme file back from disk, not by
            // reading the object in memory.
            Assert.True((bool)Call(form, "Save2CurrentSchema"));

            Scheme saved = Scheme.LoadFromXml(SchemeFile(TestScheme));
            Assert.Equal("年会", saved.Title.Caption);
            Assert.Equal(new[] { "一等奖", "二等奖", "三等奖", "三等奖-1" }, saved.LuckyItems.Select(i => i.Title.Caption));
            Assert.Equal(4, saved.LuckyItems[3].LuckyCount);
        }

        [Fact]
        public void ExportWithTwoEqualPrizeTitlesIsRefusedAndKeepsThePrizes()
        {
            Ui.Run(() =>
            {
                Scheme s = CurrentDefault();
                SceneSettingForm2 form = new SceneSettingForm2();
                // 一等奖 batch copied twice, the copies moved above the prizes already there.
                LuckyItem copy = s.LuckyItems[0].Clone();
                copy.Title.Caption = "一等奖-1";
                Call(form, "UpdateDGVR", copy, null);
                // Both rows carry the caption 一等奖-1, since the second row is a clone of the first;
                // this repeated title is what gets the export refused.
                Call(form, "UpdateDGVR", copy.Clone(), null);
                foreach (LuckyItem li in s.LuckyItems)
                {
                    Call(form, "UpdateDGVR", li, null);
                }
                string file = Path.Combine(Path.GetTempPath(), "scheme_export_test.xml");
                // The file is removed first, so its absence afterwards shows the refused export
                // wrote nothing.
                File.Delete(file);

                // The export path is supplied as the answer while btnSchemaExport_Click runs.
                CommandTests.Answer(file, () => Call(form, "btnSchemaExport_Click", form, System.EventArgs.Empty));

                Assert.False(File.Exists(file));
                // The current scheme keeps only its own two prizes; the copies added to the grid
                // do not reach it.
                Assert.Equal(new[] { "一等奖", "二等奖" }, s.LuckyItems.Select(i => i.Title.Caption));
            });
        }

        [Fact]
        public void ImagesAndMusicChosenInAnotherFolderAreCopiedIn()
        {
            Ui.Run(() =>
            {
                CurrentDefault();
                SceneSettingForm2 form = new SceneSettingForm2();
                string image = Path.Combine(Path.GetTempPath(), "import_test.png");
                using (Bitmap bmp = new Bitmap(8, 8))
                {
                    bmp.Save(image, System.Drawing.Imaging.ImageFormat.Png);
                }
                string music = Path.Combine(Path.GetTempPath(), "import_test.mp3");
                // An empty file is enough for the music, since only the copy and the combo box
                // value are checked.
                File.WriteAllText(music, "");
                string pictures = Path.Combine(Application.StartupPath, "picture");
                string musics = Path.Combine(Application.StartupPath, "config", "music", "background");
                Directory.CreateDirectory(musics);
                // The copy targets are deleted first, so their existence afterwards can only come
                // from the import.
                File.Delete(Path.Combine(pictures, "import_test.png"));
                File.Delete(Path.Combine(musics, "import_test.mp3"));

                CommandTests.Answer(image, () => Call(form, "btnImportBGImage_Click", form, System.EventArgs.Empty));
                CommandTests.Answer(music, () => Call(form, "btnImportBGMusic_Click", form, System.EventArgs.Empty));

                Assert.True(File.Exists(Path.Combine(pictures, "import_test.png")));
                Assert.True(File.Exists(Path.Combine(musics, "import_test.mp3")));
                Assert.Equal("import_test.mp3", Field<ComboBox>(form, "cbxBackgroundMusic").SelectedValue);
            });
        }

        [Fact]
        public void DraggingTheInsideMovesTheAreaByTheMouseOffsetAndSaves()
        {
            Scheme s = CurrentDefault();
            LuckyLayout layout = s.Title.Layout;
            layout.RectAuto = new Rectangle(100, 100, 200, 50);

            // The press at (150,120) lies inside the 200x50 rectangle at (100,100). With the mouse
            // then at (180,160), the offset is (+30,+40), which moves the rectangle to (130,140).
            layout.PreDrag(new Point(150, 120), 5);
            Obremex.LuckyDraw.UI.Manager.Instance.MousePoint = new Point(180, 160);
            layout.EndDrag();

            Assert.Equal(new Rectangle(130, 140, 200, 50), layout.RectOwn);
            // EndDrag saves the scheme; the reloaded title has a YOffset of 40, the vertical part
            // of the move.
            Assert.Equal(40, Scheme.LoadFromXml(SchemeFile(TestScheme)).Title.Layout.YOffset);
        }

        [Fact]
        public void ResizeBelowTenPixelsIsRolledBack()
        {
            LuckyLayout layout = CurrentDefault().Title.Layout;
            layout.RectAuto = new Rectangle(100, 100, 20, 50);

            // The press at (120,125) is on the right edge of the 20-wide rectangle, which spans x
            // 100 to 120. Dragging it to x 105 would leave it 5 wide, under ten, so the resize is
            // undone and SpaceRight is back to 0.
            layout.PreDrag(new Point(120, 125), 5);
            Obremex.LuckyDraw.UI.Manager.Instance.MousePoint = new Point(105, 125);
            layout.EndDrag();

            Assert.Equal(0, layout.SpaceRight);
        }

        [Fact]
        public void ColumnEditedInAnEmptySlotIsStored()
        {
            TestDb.Fresh();
            Scheme s = CurrentDefault();
            s.ColumnHeaders.ExtendColumns.ForEach(c => c.DataFrom = "");
            // Every extend column's DataFrom is emptied and slot 9 set to null, so the form loads
            // with a tenth row that has no column behind it.
            s.ColumnHeaders.ExtendColumns[9] = null;
            NameTableDesignForm form = new NameTableDesignForm();
            Call(form, "NameTableDesignForm_Load", form, System.EventArgs.Empty);
            Field<DataGridView>(form, "dgvColumn").Rows[9].Cells[0].Value = "备注";

            Call(form, "btnApply_Click", form, System.EventArgs.Empty);

            // Applying the form creates a column object in the empty slot, carrying the name typed
            // into the grid.
            Assert.Equal("备注", s.ColumnHeaders.ExtendColumns[9].Name);
        }

        [Fact]
        public void KeyColumnIsStoredAsItsColumnNumber()
        {
            TestDb.Fresh();
            CurrentDefault().ColumnHeaders.ExtendColumns.ForEach(c => c.DataFrom = "");
            NameTableDesignForm form = new NameTableDesignForm();
            Call(form, "NameTableDesignForm_Load", form, System.EventArgs.Empty);
            DataGridView grid = Field<DataGridView>(form, "dgvColumn");
            grid.Rows[0].Cells[6].Value = false;
            // Cell 6 is the key check box; the key moves from the first row to the third.
            grid.Rows[2].Cells[6].Value = true;

            try
            {
                Call(form, "btnApply_Click", form, System.EventArgs.Empty);

                // The row with index 2 is stored as the one-based column number "3".
                Assert.Equal("3", Setting.DBKey);
                NameTableDesignForm again = new NameTableDesignForm();
                Call(again, "NameTableDesignForm_Load", again, System.EventArgs.Empty);
                // A second form loaded afterwards shows the key on row index 2 again, so the
                // stored number maps back to the same row.
                Assert.True((bool)Field<DataGridView>(again, "dgvColumn").Rows[2].Cells[6].Value);
            }
            finally
            {
                // Setting keeps values in memory across TestDb.Fresh, so the seeded key is put back.
                Setting.DBKey = "1";
            }
        }
    }
}
