/*
 * Lets the user pick the number range, zero padding, digit count, prefix, suffix and excluded
 * digits for generated numbers. Load fills each combo box from a fixed list, then shows the value
 * last saved in Global.config, or a default when none is stored. Confirming parses the controls
 * into the public fields, writes the raw control text back to Global.config and sets DialogResult
 * to OK. A caller should therefore read the fields only after the dialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Obremex.CommonLib.Model;
using Obremex.CommonLib.App;

namespace Obremex.LuckyDraw.Name
{
    public partial class GenerateNumberForm : Form
    {
        /// <summary>
        /// These public fields are the dialog's result and keep their initial values (0, false or
        /// null) until the confirm button is clicked.
        /// </summary>
        public int begin=0;
        public int end=0;
        public bool isFill0;
        public int fill_num=0;
        public string prefix;
        public string suffix;
        public string expect_number;
        /// <summary>
        /// Holds the comma-separated parts of the excluded-digit text, so the none choice arrives
        /// as the one-element array {"无"}.
        /// </summary>
        public string[] expects;

        public GenerateNumberForm()
        {
            InitializeComponent();
        }

        private void GenerateNumberForm_Load(object sender, EventArgs e)
        {
            //生成数字 1 100 1000 10000
            List<Dictionary> beginItems = new List<Dictionary>();
            int[] beginValues = { 1, 100, 1000, 10000 };
            foreach (int value in beginValues)
            {
                // Each number becomes an item whose shown name and bound value are the same
                // string.
                beginItems.Add(new Dictionary { Name = value.ToString(), Value = value.ToString() });
            }
            // Binding the list selects its first item; setting Text afterwards replaces that
            // selection with the stored value.
            cbxNumBegin.DataSource = beginItems;
            cbxNumBegin.ValueMember = "Value";
            cbxNumBegin.DisplayMember = "Name";
            string storedBegin = Global.config.getValue(CONFIG.GENERATE_NUMBER_START);
            // An empty or missing stored value falls back to 1; a stored value that is not in the
            // list still shows as typed text, because the box is editable.
            if (string.IsNullOrEmpty(storedBegin))
            {
                storedBegin = "1";
            }
            cbxNumBegin.Text = storedBegin;
            //生成数字 50 100 200 300 500 1000 10000
            int[] endValues = { 50, 100, 200, 300, 500, 1000, 10000 };
            {
                List<Dictionary> items = new List<Dictionary>();
                foreach (int value in endValues)
                {
                    items.Add(new Dictionary { Name = value.ToString(), Value = value.ToString() });
                }
                cbxNumEnd.DataSource = items;
                cbxNumEnd.ValueMember = "Value";
                cbxNumEnd.DisplayMember = "Name";
            }
            string storedEnd = Global.config.getValue(CONFIG.GENERATE_NUMBER_END);
            if (string.IsNullOrEmpty(storedEnd))
            {
                storedEnd = "50";
            }
            cbxNumEnd.Text = storedEnd;
            //补齐位数 1~9
            int[] fillValues = { 1, 2, 3, 4, 5, 6, 7, 8, 9 };
            {
                List<Dictionary> items = new List<Dictionary>();
                foreach (int value in fillValues)
                {
                    items.Add(new Dictionary { Name = value.ToString(), Value = value.ToString() });
                }
                cbxFillNumber.DataSource = items;
                cbxFillNumber.ValueMember = "Value";
                cbxFillNumber.DisplayMember = "Name";
            }
            string storedFill = Global.config.getValue(CONFIG.GENERATE_FILLNUMBER);
            if (string.IsNullOrEmpty(storedFill))
            {
                // The default digit count of 4 matches the fallback used when parsing fails in
                // btnGenerateNumber_Click.
                storedFill = "4";
            }
            cbxFillNumber.Text = storedFill;
            //期望数
            List<Dictionary> expectItems = new List<Dictionary>();
            string[] expectValues = { "1", "3", "4", "5", "6", "7", "8", "9"};
            // 无 comes first and is also the stored default, meaning no digit is excluded.
            expectItems.Add(new Dictionary { Name = "无", Value = "无" });
            foreach (string value in expectValues)
            {
                expectItems.Add(new Dictionary { Name = value, Value = value });
            }
            cbxExpectNumber.DataSource = expectItems;
            cbxExpectNumber.ValueMember = "Value";
            cbxExpectNumber.DisplayMember = "Name";
            string storedExpect = Global.config.getValue(CONFIG.GENERATE_EXPECT);
            if (string.IsNullOrEmpty(storedExpect))
            {
                storedExpect = "无";
            }
            cbxExpectNumber.Text = storedExpect;

            //补齐0
            string fill0 = Global.config.getValue(CONFIG.GENERATE_IS_FILL);
            if (string.IsNullOrEmpty(fill0))
            {
                fill0 = "1";
            }
            // Only the stored string "1" checks the box, and a missing value counts as "1", so
            // padding is on by default.
            cbxFill0.Checked = fill0=="1";
            // Prefix and suffix have no fallback; the text boxes show whatever getValue returns.
            string prefix= Global.config.getValue(CONFIG.GENERATE_PREFIX);
            tbxPrefix.Text = prefix;
            string suffix = Global.config.getValue(CONFIG.GENERATE_SUFFIX);
            tbxSuffix.Text = suffix;
        }
        //确认
        private void btnGenerateNumber_Click(object sender, EventArgs e)
        {
            begin = 0;
            // TryParse writes 0 on failure, so start text such as "abc" gives begin 0. End and
            // fill_num keep their defaults of 50 and 4 because they parse into temporaries first.
            int.TryParse(cbxNumBegin.Text, out begin);
            end = 50;
            int parsedEnd;
            if (int.TryParse(cbxNumEnd.Text, out parsedEnd)) end = parsedEnd;
            isFill0 = cbxFill0.Checked;
            fill_num = 4;
            int parsedFill;
            if (int.TryParse(cbxFillNumber.Text, out parsedFill)) fill_num = parsedFill;
            prefix = tbxPrefix.Text;
            suffix=tbxSuffix.Text;
            expect_number = cbxExpectNumber.Text;
            expects = new string[0];
            if (!string.IsNullOrEmpty(expect_number))
            {
                // Splits on commas, so "3,4" gives {"3","4"} and the default 无 gives {"无"};
                // expects stays empty only when the text is empty.
                expects = cbxExpectNumber.Text.Split(',');
            }
            //保存设置
            Global.config.setValue(CONFIG.GENERATE_NUMBER_START, cbxNumBegin.Text, false);
            Global.config.setValue(CONFIG.GENERATE_NUMBER_END, cbxNumEnd.Text, false);
            Global.config.setValue(CONFIG.GENERATE_IS_FILL, cbxFill0.Checked?"1":"0", false);
            Global.config.setValue(CONFIG.GENERATE_FILLNUMBER, cbxFillNumber.Text, false);
            Global.config.setValue(CONFIG.GENERATE_EXPECT, cbxExpectNumber.Text, false);
            Global.config.setValue(CONFIG.GENERATE_PREFIX, tbxPrefix.Text, false);
            Global.config.setValue(CONFIG.GENERATE_SUFFIX, tbxSuffix.Text, false);
            // Setting DialogResult closes a form shown with ShowDialog and reports OK to the
            // caller.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }
        //关闭
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closing a modal form this way reports Cancel to the caller, and nothing is saved to
            // Global.config.
            this.Close();
        }
    }
}
