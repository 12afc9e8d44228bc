/*
 * Tests the data layer and model classes without any screens. Settings, name groups, hot keys and
 * winner rows go through the BLL classes against a database reset by TestDb.Fresh. LuckyFont and
 * LuckyNameShow are written to XML, read back and used to mask names. The using aliases make Goal,
 * NameGroup and Setting mean the BLL classes, so the model types of those names are written out in
 * full. Winner builds a row for prize P1 whose Index and NumberId are the same number and whose
 * ShowNumber is that number padded to three digits, so 4 gives 004.
 */
using System.Drawing;
using System.Linq;
using System.Xml;
using Obremex.LuckyDraw;
using Obremex.LuckyDraw.BLL;
using Obremex.LuckyDraw.Model;
using Xunit;
using Goal = Obremex.LuckyDraw.BLL.Goal;
using NameGroup = Obremex.LuckyDraw.BLL.NameGroup;
using Setting = Obremex.LuckyDraw.BLL.Setting;

namespace LuckyDraw.Tests
{
    public class DataTests
    {
        [Fact]
        public void SettingIsSetAndReadBack()
        {
            TestDb.Fresh();
            Setting.set_setting("PrintMode", "true");
            Assert.Equal("true", Setting.get_setting_value("PrintMode"));
            // After Fresh, DBKey is expected to read 1.
            Assert.Equal("1", Setting.DBKey);
        }

        [Fact]
        public void NamesAddedToAGroupAreCountedUndrawn()
        {
            TestDb.Fresh();
            Setting.DBKey = "1";
            Assert.True(NameGroup.add_group(new Obremex.LuckyDraw.Model.NameGroup { GroupName = "G1" }));
            int groupId = NameGroup.get_group().Single(g => g.GroupName == "G1").Id;
            Assert.True(LuckyName.batch_add(new[] { "A", "B", "C" }.Select(n => new Number { Col1 = n, GroupId = groupId }).ToList()));
            Assert.True(LuckyName.add(new Number { Col1 = "X" }));
            // A is drawn, so of the four names B, C and the ungrouped X stay undrawn.
            Goal.add(Winner(LuckyName.query("A").Id, GoalStatus.New), false);

            Assert.Equal(3, LuckyName.get_nogoal_count(true));
            // Asking for 10 from group G1 gives only its two undrawn members, B and C.
            Assert.Equal(new[] { "B", "C" }, LuckyName.query_random(10, false, true, "", "", "G1").Select(n => n.Col1).OrderBy(c => c));
        }

        [Fact]
        public void NameRowReadWithLowerCaseColumnNamesKeepsItsShowOrder()
        {
            // A row keyed as the query helper names the columns, in lower case.
            System.Collections.Hashtable row = new System.Collections.Hashtable { { "id", 7 }, { "group_id", -1 }, { "showorder", 3 } };
            // All ten text columns are present and empty, as in a full row.
            for (int i = 1; i <= 10; i++) row["col" + i] = "";
            Assert.Equal(3, LuckyName.Hash2Model(row).ShowOrder);
        }

        [Fact]
        public void HotKeySavedForAnActionWithNoRowIsAddedAndReportsSuccess()
        {
            TestDb.Fresh();
            // No hot-key row exists after Fresh, yet update must add one and return true; Ctrl+F7
            // then finds that action.
            Assert.True(Obremex.LuckyDraw.BLL.ShortKey.update(new Obremex.LuckyDraw.Model.ShortKey { BizCode = "ShortKeyMuteSwitch", KeyCode = System.Windows.Forms.Keys.F7, Control = true }));
            Assert.Equal("ShortKeyMuteSwitch", Obremex.LuckyDraw.BLL.ShortKey.query_by_keycode("F7", true, false, false).BizCode);
        }

        [Fact]
        public void WinnersAreConfirmedAndCancelledWithTheRightFlagOnEachRow()
        {
            TestDb.Fresh();
            Goal.add(Winner(1, GoalStatus.New), false);
            Goal.add(Winner(2, GoalStatus.New), false);
            Goal.add(Winner(3, GoalStatus.Prepare), false);
            // Confirm turns the New rows 1 and 2 into Confirm and leaves the Prepare row 3 as it
            // is.
            Goal.confirm("P1");
            // Cancelling row 1 marks it Cancel and appends X to its shown number, so 001 becomes
            // 001X.
            Goal.cancel(Goal.query_all().Single(g => g.NumberId == 1));
            Goal.add(Winner(4, GoalStatus.New), false);
            // The second confirm changes only the new row 4; row 1 stays Cancel.
            Goal.confirm("P1");

            var flags = Goal.query_all().ToDictionary(g => g.NumberId, g => g.Status);
            Assert.Equal(GoalStatus.Cancel, flags[1]);
            Assert.Equal(GoalStatus.Confirm, flags[2]);
            Assert.Equal(GoalStatus.Prepare, flags[3]);
            Assert.Equal(GoalStatus.Confirm, flags[4]);
            Assert.Equal("001X", Goal.query_all().Single(g => g.NumberId == 1).ShowNumber);

            // Clearing the prepared rows removes row 3 only.
            Goal.clear_prepare("P1");
            Assert.Equal(new[] { 1, 2, 4 }, Goal.query_all().Select(g => g.NumberId).OrderBy(i => i));
        }

        [Fact]
        public void FontAndPrivacyRoundTripThroughXml()
        {
            XmlDocument doc = new XmlDocument();
            XmlNode root = doc.AppendChild(doc.CreateElement("Root"));
            LuckyFont font = new LuckyFont { Family = "SimHei", Size = 18.5f, Style = FontStyle.Italic, Weight = FontStyle.Bold, Color = Color.Red, ClearType = true };
            root.AppendChild(font.SaveToXml(doc, "Font"));
            root.AppendChild(new LuckyNameShow { HideCount = 2, HideDirection = "Right" }.SaveToXml(doc, "Privacy"));

            LuckyFont read = LuckyFont.LoadFromXml(root, "Font");
            // Colors are compared by ARGB, because a named Color.Red and a color read back from
            // its value are not Equal.
            Assert.Equal(new object[] { "SimHei", 18.5f, FontStyle.Italic, FontStyle.Bold, Color.Red.ToArgb(), true },
                new object[] { read.Family, read.Size, read.Style, read.Weight, read.Color.ToArgb(), read.ClearType });
            // Hiding two characters from the right leaves only the first of three.
            Assert.Equal("王**", LuckyNameShow.LoadFromXml(root, "Privacy").HideString("王小明"));
        }

        [Fact]
        public void HideStringMasksAsConfigured()
        {
            // Left masks from the start, a count past the length masks every character, and an
            // empty direction masks none.
            Assert.Equal("**CDE", new LuckyNameShow { HideCount = 2, HideDirection = "Left" }.HideString("ABCDE"));
            Assert.Equal("***", new LuckyNameShow { HideCount = 5, HideDirection = "Right" }.HideString("ABC"));
            Assert.Equal("ABC", new LuckyNameShow { HideCount = 2, HideDirection = "" }.HideString("ABC"));
            XmlDocument doc = new XmlDocument();
            // A missing node gives a mask that changes nothing.
            Assert.Equal("ABC", LuckyNameShow.LoadFromXml(doc.AppendChild(doc.CreateElement("Root")), "Missing").HideString("ABC"));
        }

        static Obremex.LuckyDraw.Model.Goal Winner(int numberId, GoalStatus status)
        {
            return new Obremex.LuckyDraw.Model.Goal { LuckyItemNumber = "P1", BatchId = 1, Index = numberId, NumberId = numberId, ShowNumber = numberId.ToString("000"), Status = status };
        }
    }
}
