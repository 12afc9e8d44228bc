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
        /// Only btnGenerateNumber_Click writes these fields. A caller should read them only after
        /// ShowDialog returns OK.
        /// </summary>
        public int begin=0;
        public int end=0;
        public bool isFill0;
        public int fill_num=0;
        public string prefix;
        public string suffix;
        public string expect_number;
        public string[] expects;

        public GenerateNumberForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each combo is bound to its list before its Text is set. Binding selects the first item,
        /// so the reverse order would replace the stored value.
        /// </summary>
        private void GenerateNumberForm_Load(object sender, EventArgs e)
        {
            //生成数字 1 100 1000 10000
            List<Dictionary> num1 = new List<Dictionary>();
            int[] nums = { 1, 100, 1000, 10000 };
            foreach (int num in nums)
            {
                num1.Add(new Dictionary { Name = num.ToString(), Value = num.ToString() });
            }
            cbxNumBegin.DataSource = num1;
            cbxNumBegin.ValueMember = "Value";
            cbxNumBegin.DisplayMember = "Name";
            // A missing or empty stored value falls back to the default, here "1".
            string ss = Global.config.getValue(CONFIG.GENERATE_NUMBER_START);
            if (string.IsNullOrEmpty(ss))
            {
                ss = "1"; ;
            }
            // The combos accept typed text, so a stored value outside the list still shows as
            // typed.
            cbxNumBegin.Text = ss;
            //生成数字 50 100 200 300 500 1000 10000
            int[] numm1 = { 50, 100, 200, 300, 500, 1000, 10000 };
            {
                List<Dictionary> num = new List<Dictionary>();
                foreach (int nummm in numm1)
                {
                    num.Add(new Dictionary { Name = nummm.ToString(), Value = nummm.ToString() });
                }
                cbxNumEnd.DataSource = num;
                cbxNumEnd.ValueMember = "Value";
                cbxNumEnd.DisplayMember = "Name";
            }
            string sss = Global.config.getValue(CONFIG.GENERATE_NUMBER_END);
            if (string.IsNullOrEmpty(sss))
            {
                sss = "50";
            }
            cbxNumEnd.Text = sss;
            //补齐位数 1~9
            int[] nums2 = { 1, 2, 3, 4, 5, 6, 7, 8, 9 };
            {
                List<Dictionary> num = new List<Dictionary>();
                foreach (int nummm in nums2)
                {
                    num.Add(new Dictionary { Name = nummm.ToString(), Value = nummm.ToString() });
                }
                cbxFillNumber.DataSource = num;
                cbxFillNumber.ValueMember = "Value";
                cbxFillNumber.DisplayMember = "Name";
            }
            string ssss = Global.config.getValue(CONFIG.GENERATE_FILLNUMBER);
            if (string.IsNullOrEmpty(ssss))
            {
                ssss = "4";
            }
            cbxFillNumber.Text = ssss;
            //期望数
            List<Dictionary> num2 = new List<Dictionary>();
            string[] numss = { "1", "3", "4", "5", "6", "7", "8", "9"};
            num2.Add(new Dictionary { Name = "无", Value = "无" });
            foreach (string nummm in numss)
            {
                num2.Add(new Dictionary { Name = nummm.ToString(), Value = nummm.ToString() });
            }
            cbxExpectNumber.DataSource = num2;
            cbxExpectNumber.ValueMember = "Value";
            cbxExpectNumber.DisplayMember = "Name";
            string sssss = Global.config.getValue(CONFIG.GENERATE_EXPECT);
            if (string.IsNullOrEmpty(sssss))
            {
                sssss = "无";
            }
            cbxExpectNumber.Text = sssss;

            //补齐0
            string fill0 = Global.config.getValue(CONFIG.GENERATE_IS_FILL);
            if (string.IsNullOrEmpty(fill0))
            {
                fill0 = "1";
            }
            // Only the stored text "1" checks the box, and a missing value counts as checked.
            cbxFill0.Checked = fill0=="1";
            string prefix= Global.config.getValue(CONFIG.GENERATE_PREFIX);
            tbxPrefix.Text = prefix;
            string suffix = Global.config.getValue(CONFIG.GENERATE_SUFFIX);
            tbxSuffix.Text = suffix;
        }
        //确认
        private void btnGenerateNumber_Click(object sender, EventArgs e)
        {
            begin = 0;
            // On a parse failure TryParse writes 0, so a non-numeric start becomes 0.
            int.TryParse(cbxNumBegin.Text, out begin);
            end = 50;
            int parsedEnd;
            // Unlike the start, a non-numeric end keeps the default 50.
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
                // Typed text may list several digits, e.g. "4,7" gives {"4","7"}.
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
            // Setting DialogResult closes the modal dialog. Closing through btnClose leaves the
            // public fields unchanged.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }
        //关闭
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
