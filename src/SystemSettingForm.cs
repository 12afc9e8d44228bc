/*
 * Loads the stored shortcut keys and print options into the controls, records new shortcut
 * combinations typed into the read-only boxes, and writes each change through the BLL setting and
 * shortcut classes. Capture is split across two events that share one model: KeyDown calls
 * convert2Key, which fills modelShortKey and shows the combination in the focused box, then KeyUp
 * calls save_short_key, which either clears an incomplete combination or persists that same model.
 * Print title, time and mode are saved the moment they change, while print copies is saved only by
 * the Save button. A user close hides the form instead of disposing it, and a timer refreshes the
 * printer status label while it lives.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace Obremex.LuckyDraw
{
    public partial class SystemSettingForm : Form
    {
        /// <summary>
        /// One instance is reused for every shortcut box, so its BizCode and flags always belong to
        /// whichever box last received KeyDown; save_short_key relies on that KeyDown having run
        /// first.
        /// </summary>
        Obremex.LuckyDraw.Model.ShortKey modelShortKey;


        public SystemSettingForm()
        {
            modelShortKey = new Obremex.LuckyDraw.Model.ShortKey();
            InitializeComponent();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Only the copies value is written here, taken from the editable combo's Text, so a
            // typed value outside 1 to 6 is stored as typed.
            Obremex.LuckyDraw.BLL.Setting.set_setting("printCopies", this.cbxPrintCopies.Text, "");
            this.Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void SystemSettingForm_Load(object sender, EventArgs e)
        {
            // Because user closes only hide the form, Load and this Reset run once per form
            // instance, not every time the form is shown again.
            timer1.Start();
            Reset();
        }

        private void Reset()
        {
            // Each bizcode here must match the one the box's KeyDown handler passes to
            // convert2Key, or the box will show one record and save another.
            load_short_key("ShortKeyStartScroll1", txtShortKeyStartScroll);
            load_short_key("ShortKeyStartScroll2", txtShortKeyStartScroll2);
            load_short_key("ShortKeyEndScroll", txtShortKeyEndScroll);
            load_short_key("ShortKeyBeginScrollResult", txtShortKeyBeginScrollResult);
            load_short_key("ShortKeyEndScrollResult", txtShortKeyEndScrollResult);
            load_short_key("ShortKeyCallController", txtShortKeyCallController);
            load_short_key("ShortKeyRestart", txtShortKeyRestart);
            load_short_key("ShortKeyMuteSwitch", txtShortKeyMuteSwitch);
            load_short_key("ShortKeyCallSetting", txtShortKeyCallSetting);
            load_short_key("ShortKeyBanJiang", txtShortKeyBanJiang);




            String printMode = Obremex.LuckyDraw.BLL.Setting.get_setting_value("PrintMode");
            if (String.IsNullOrEmpty(printMode))
            {
                // A missing or empty setting falls back to the first list entry's value, so the
                // mode combo always has a matching item.
                printMode = "printAfterAllLucky";
            }
            //打印名称
            String printTitle = Obremex.LuckyDraw.BLL.Setting.get_setting_value("PrintTitle");
            // Anything other than "0", including a missing setting, counts as checked; the
            // CheckedChanged handler is already wired, so turning the box on here also writes "1"
            // back.
            this.cbxPrintTitle.Checked = (printTitle != "0");

            //打印时间
            String printTime = Obremex.LuckyDraw.BLL.Setting.get_setting_value("PrintTime");
            this.cbxPrintTime.Checked = (printTime != "0");






            String printCopies = Obremex.LuckyDraw.BLL.Setting.get_setting_value("printCopies");

            List<Obremex.CommonLib.Model.Dictionary> listprintCopies = new List<CommonLib.Model.Dictionary>();
            listprintCopies.Add(new CommonLib.Model.Dictionary { Name = "1", Value = "1" });
            listprintCopies.Add(new CommonLib.Model.Dictionary { Name = "2", Value = "2" });
            listprintCopies.Add(new CommonLib.Model.Dictionary { Name = "3", Value = "3" });
            listprintCopies.Add(new CommonLib.Model.Dictionary { Name = "4", Value = "4" });
            listprintCopies.Add(new CommonLib.Model.Dictionary { Name = "5", Value = "5" });
            listprintCopies.Add(new CommonLib.Model.Dictionary { Name = "6", Value = "6" });
            cbxPrintCopies.DataSource = listprintCopies;
            cbxPrintCopies.ValueMember = "Value";
            cbxPrintCopies.DisplayMember = "Name";
            // Set after binding so that a stored value of "1" to "6" selects its matching entry.
            cbxPrintCopies.Text = printCopies;


            List<Obremex.CommonLib.Model.Dictionary> listPrintMode = new List<CommonLib.Model.Dictionary>();
            listPrintMode.Add(new CommonLib.Model.Dictionary { Name = "发奖结果", Value = "printAfterAllLucky" });
            // The stored value for this choice is the string "true", which is what PrintMode holds
            // after it is picked.
            listPrintMode.Add(new CommonLib.Model.Dictionary { Name = "抽奖结果", Value = "true" });

            // Detaching first keeps the binding and SelectedValue below from writing PrintMode
            // back, and keeps the handler from being attached twice if Reset runs again.
            this.cbxPrintMode.SelectedIndexChanged -= cbxPrintMode_SelectedIndexChanged;
            this.cbxPrintMode.DataSource = listPrintMode;
            this.cbxPrintMode.ValueMember = "Value";
            this.cbxPrintMode.DisplayMember = "Name";
            this.cbxPrintMode.SelectedValue = printMode;
            this.cbxPrintMode.SelectedIndexChanged += cbxPrintMode_SelectedIndexChanged;


        }
        private void cbxPrintMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs only for user changes after Reset reattaches it, saving the chosen value at
            // once.
            Obremex.LuckyDraw.BLL.Setting.set_setting("PrintMode", this.cbxPrintMode.SelectedValue.ToString(), "");
        }


        private void load_short_key(String bizcode, TextBox tbx)
        {
            // When no record exists for the bizcode, the box keeps its current text.
            Obremex.LuckyDraw.Model.ShortKey model = Obremex.LuckyDraw.BLL.ShortKey.query_by_bizcode(bizcode);
            if (model != null)
            {
                tbx.Text = model.toString();
            }
        }

        private void btnTitleFont_Click(object sender, EventArgs e)
        {
        }

        private void SystemSettingForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Other close reasons, such as the application shutting down, are left alone so the
            // form really closes.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                Global.Instance.mainForm.Activate();
                this.Hide();
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Resets the shared model's modifiers, then builds the label in the fixed order CTRL, ALT,
        /// SHIFT followed by the key. Example: Ctrl+Shift+F5 has KeyValue 116, within 112–123,
        /// giving "CTRL+SHIFT+F5"; Ctrl+7 has KeyCode D7 and KeyValue 55, so Substring(1) turns
        /// "D7" into "7", giving "CTRL+7". The returned string is not used by any caller shown.
        /// </summary>
        private String convert2Key(String bizcode, KeyEventArgs e)
        {

            modelShortKey.BizCode = bizcode;
            modelShortKey.Control = false;
            modelShortKey.Alt = false;
            modelShortKey.Shift = false;
            StringBuilder sb = new StringBuilder();//StringBuilder:用于处理大量的字符串内容
            sb.Length = 0;
            sb.Append("");
            if (e.Modifiers != Keys.None)
            {
                if (e.Control)
                {
                    modelShortKey.Control = true;
                    sb.Append("CTRL+");
                }

                if (e.Alt)
                {
                    modelShortKey.Alt = true;

                    sb.Append("ALT+");
                }
                if (e.Shift)
                {
                    modelShortKey.Shift = true;

                    sb.Append("SHIFT+");
                }
            }





            // KeyCode is stored even when only a modifier is pressed; save_short_key then rejects
            // the result because the text ends in "+".
            modelShortKey.KeyCode = e.KeyCode;
            // 33–40 are the page, end, home and arrow keys, 65–90 the letters A–Z, and 112–123
            // F1–F12, all printed by their enum name.
            if ((e.KeyValue >= 33 && e.KeyValue <= 40) || (e.KeyValue >= 65 && e.KeyValue <= 90) || (e.KeyValue >= 112 && e.KeyValue <= 123))
            {
                sb.Append(e.KeyCode);

            }
            else if (e.KeyValue >= 48 && e.KeyValue <= 57)//数字键
            {

                sb.Append(e.KeyCode.ToString().Substring(1));


            }

            else if (e.KeyCode != Keys.ControlKey && e.KeyCode != Keys.Menu && e.KeyCode != Keys.ShiftKey)
            {
                // Any other key is printed by its enum name. A bare modifier adds nothing, so
                // holding only Ctrl yields "CTRL+", which save_short_key wipes.
                sb.Append(e.KeyCode.ToString());
            }


            // Writes to the focused control, which is assumed to be the box that raised the
            // KeyDown.
            this.ActiveControl.Text = "";
            this.ActiveControl.Text = sb.ToString();

            return sb.ToString();
        }

        /// <summary>
        /// Runs on every KeyUp in a shortcut box, so releasing the modifiers after the main key
        /// saves the same model again.
        /// </summary>
        private void save_short_key()
        {

            String s = this.ActiveControl.Text.TrimEnd();//删除字符串后边@"\n"处理方法
            // With empty text this check is skipped and the update below still runs with the
            // current model.
            if (s.Length >= 1)
            {
                // A trailing "+" means no main key was captured, for example Ctrl pressed and
                // released alone, so the box is cleared and nothing is saved.
                if (s.Substring(s.Length - 1) == "+")
                {
                    this.ActiveControl.Text = "";
                    return;
                }
            }


            Obremex.LuckyDraw.BLL.ShortKey.update(modelShortKey);



        }
        private void txtShortKeyStartScroll_KeyDown(object sender, KeyEventArgs e)
        {
            // Every box repeats this pairing: KeyDown passes that box's bizcode to convert2Key and
            // KeyUp calls save_short_key.
            convert2Key("ShortKeyStartScroll1", e);

        }

        private void txtShortKeyStartScroll_KeyUp(object sender, KeyEventArgs e)
        {
            save_short_key();
        }

        private void txtShortKeyEndScroll_KeyDown(object sender, KeyEventArgs e)
        {
            convert2Key("ShortKeyEndScroll", e);
        }

        private void txtShortKeyEndScroll_KeyUp(object sender, KeyEventArgs e)
        {
            save_short_key();
        }

        private void txtShortKeyBeginScrollResult_KeyDown(object sender, KeyEventArgs e)
        {
            convert2Key("ShortKeyBeginScrollResult", e);
        }

        private void txtShortKeyBeginScrollResult_KeyUp(object sender, KeyEventArgs e)
        {
            save_short_key();
        }

        private void txtShortKeyEndScrollResult_KeyDown(object sender, KeyEventArgs e)
        {
            convert2Key("ShortKeyEndScrollResult", e);
        }

        private void txtShortKeyEndScrollResult_KeyUp(object sender, KeyEventArgs e)
        {
            save_short_key();
        }

        private void txtShortKeyCallController_KeyDown(object sender, KeyEventArgs e)
        {
            convert2Key("ShortKeyCallController", e);
        }

        private void txtShortKeyCallController_KeyUp(object sender, KeyEventArgs e)
        {
            save_short_key();
        }

        private void txtShortKeyRestart_KeyDown(object sender, KeyEventArgs e)
        {
            convert2Key("ShortKeyRestart", e);
        }

        private void txtShortKeyRestart_KeyUp(object sender, KeyEventArgs e)
        {
            save_short_key();
        }

        private void txtShortKeyMuteSwitch_KeyDown(object sender, KeyEventArgs e)
        {
            convert2Key("ShortKeyMuteSwitch", e);
        }

        private void txtShortKeyMuteSwitch_KeyUp(object sender, KeyEventArgs e)
        {
            save_short_key();
        }

        private void txtShortKeyStartScroll2_KeyDown(object sender, KeyEventArgs e)
        {
            convert2Key("ShortKeyStartScroll2", e);
        }

        private void txtShortKeyStartScroll2_KeyUp(object sender, KeyEventArgs e)
        {
            save_short_key();
        }

        private void txtShortKeyCallSetting_KeyDown(object sender, KeyEventArgs e)
        {
            convert2Key("ShortKeyCallSetting", e);
        }

        private void txtShortKeyCallSetting_KeyUp(object sender, KeyEventArgs e)
        {
            save_short_key();
        }

        private void txtShortKeyBanJiang_KeyDown(object sender, KeyEventArgs e)
        {
            convert2Key("ShortKeyBanJiang", e);
        }

        private void txtShortKeyBanJiang_KeyUp(object sender, KeyEventArgs e)
        {
            save_short_key();
        }

        private void cbxPrintOrder_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void cbxPrintCount_CheckedChanged(object sender, EventArgs e)
        {

        }



        private void cbxPrintTitle_CheckedChanged(object sender, EventArgs e)
        {
            // Stores "1" or "0", which Reset reads back with its != "0" test.
            Obremex.LuckyDraw.BLL.Setting.set_setting("PrintTitle", this.cbxPrintTitle.Checked ? "1" : "0", "");
        }

        private void cbxPrintTime_CheckedChanged(object sender, EventArgs e)
        {

            Obremex.LuckyDraw.BLL.Setting.set_setting("PrintTime", this.cbxPrintTime.Checked ? "1" : "0", "");
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The status is checked first so that getStatus returns the refreshed value; the
            // designer sets this tick to every 2000 ms.
            PrintManager.Instance.CheckPrintStatus();
            this.lblPrintStatus.Text = PrintManager.Instance.getStatus();

        }


    }
}
