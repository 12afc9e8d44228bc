/*
 * Edits the current lucky-draw schema through a tabbed dialog with three parts: page setup
 * (schema, titles, images), the prize list in a grid, and the music for each stage. On load, Reset
 * copies SchemaManager.Instance.CurrentSchema into the controls and rebinds every combo box from
 * folders under the application's startup path. Most combo and check handlers then write straight
 * back into the schema, and some of them call its Reset or Save at once. The prize grid keeps each
 * LuckyItem in its row Tag, and Save2CurrentSchema rebuilds the schema's prize list from the rows,
 * in grid order, before writing the schema XML named in the config. When the user closes the form,
 * it is hidden rather than destroyed, and key presses are passed on to the owning main form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Obremex.CommonLib.UI.WinForm;
using Obremex.CommonLib.App;
using Obremex.CommonLib.Model;

using Obremex.CommonLib.IO;

using Obremex.CommonLib.Image;
using Obremex.LuckyDraw.Model;
using Path = Obremex.CommonLib.IO.Path;

namespace Obremex.LuckyDraw
{
    public partial class SceneSettingForm2 : Form
    {
        /// <summary>
        /// Hides the inherited Form.ParentForm, so inside this class the name means this field.
        /// KeyEvent calls through it, so it must be set before any key reaches the form.
        /// </summary>
        public MainForm ParentForm;
        /// <summary>
        /// A shared object that each shortcut box's KeyDown fills through convert2Key and its KeyUp
        /// stores through save_short_key. It holds only the most recent key pressed in any box.
        /// </summary>
        Obremex.LuckyDraw.Model.ShortKey modelShortKey = null;

        public SceneSettingForm2()
        {
            // Created before InitializeComponent so that it already exists when any wired key
            // handler can run.
            modelShortKey = new Obremex.LuckyDraw.Model.ShortKey();
            InitializeComponent();
        }

        /// <summary>
        /// Clears the schema's cached result before saving, so that a font changed elsewhere in
        /// this dialog is drawn again. The clearing happens even when the save then fails.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            //若改变了字体，重置那个缓存结果
            SchemaManager.Instance.CurrentSchema.ResetResult(true);
            if (Save2CurrentSchema())
            {
                MessageBox.Show("保存成功");
            }
            else
                MessageBox.Show("保存失败");
        }

        /// <summary>
        /// Copies the title texts, the prize rows and the scroll speed into the current schema,
        /// then writes it to the schema file named in the config. Returns false if two prizes share
        /// a title or if SaveToXml fails.
        /// </summary>
        private bool Save2CurrentSchema()
        {
            SchemaManager.Instance.CurrentSchema.Title.Caption = tbxTitle.Text;
            SchemaManager.Instance.CurrentSchema.SubTitle.Caption = tbxSubTitle.Text;
           
            // The list is built from the grid rather than from the schema, so reordering, deleting
            // and batch copies done in the grid reach the schema only at this point.
            List<LuckyItem> items = new List<LuckyItem>();
            LuckyItem item;
            foreach (DataGridViewRow row in dgvLuckyItem.Rows)
            {
                // Each row's Tag is set by UpdateDGVR to the LuckyItem that the row displays.
                item = row.Tag as LuckyItem;
                // Each item is checked only against items already taken, so the first of two
                // equal titles passes and the second stops the save. When that happens the schema
                // keeps its list as it was, and nothing is written to disk.
                foreach (LuckyItem _item in items)
                {
                    if (item.Title.Caption == _item.Title.Caption)
                    {
                        MessageBox.Show("两个奖项的名称相同，不允许保存！");
                        return false;
                    }
                        
                }
                items.Add(item);
            }
            // The schema list is replaced only after every row has passed the title check. Both
            // Clear and AddRange act on the same list object that other code may already hold.
            SchemaManager.Instance.CurrentSchema.LuckyItems.Clear();
            SchemaManager.Instance.CurrentSchema.LuckyItems.AddRange(items);


            // The trackbar's Maximum is 2, so the stored speed is 0, 1 or 2, which is the range
            // Reset maps to labels.
            SchemaManager.Instance.CurrentSchema.ResultScrollSpeed = tbResultScrollSpeed.Value;
            // The config value under Const.SECNE_STYLE is the file name of the active schema.
            // SelectSchema writes it, so saving always targets the schema that was selected last.
            string schemaName = Obremex.CommonLib.App.Global.config.getValue(Const.SECNE_STYLE);
            string currentPath = string.Format("{0}\\config\\schema\\{1}", Application.StartupPath, schemaName);
            return SchemaManager.Instance.CurrentSchema.SaveToXml(currentPath);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Calls PlayMusic on the schema before closing. Close runs FormClosing, which turns a
            // user close into a hide.
            SchemaManager.Instance.CurrentSchema.PlayMusic();
            Close();
        }

        private void SceneSettingForm_Load(object sender, EventArgs e)
        {
            // Filling the controls here means that each time the form is loaded, the controls show
            // the schema as it is at that moment.
            Reset();
        }
        /// <summary>
        /// Binds the logo box to the files in logo\image and preselects the schema's logo name. If
        /// the schema has no logo image, the box is left unbound.
        /// </summary>
        private void ReloadLogoImages()
        {

            string imagePath = string.Format("{0}\\logo\\image", Application.StartupPath);
            if (Global.CurSchema.Logo.Image == null)
                return;
            UIHelper.BindFolder4ComboBox(cbxLogo, imagePath, "", cbxLogo_SelectedIndexChanged, Global.CurSchema.Logo.Image.Name);
        }
        /// <summary>
        /// Rebinds both background boxes from the picture folder: the main background by hand, and
        /// the result background through UIHelper. Each box preselects the name that the schema
        /// already holds.
        /// </summary>
        private void ReloadBGImages()
        {
            List<Obremex.CommonLib.Model.Dictionary> items = new List<Obremex.CommonLib.Model.Dictionary>();

            string imagePath = string.Format("{0}\\picture", Application.StartupPath);
            DirectoryInfo folder = new DirectoryInfo(imagePath);
            FileInfo[] files = folder.GetFiles();
            string name;
            // Each file appears under its file name as both text and value. The value is what
            // cbxBackground_SelectedIndexChanged stores as the image name.
            foreach (FileInfo fi in files)
            {
                name = Path.getFullFileName(fi.Name);
                items.Add(new Obremex.CommonLib.Model.Dictionary() { Name = name, Value = name });
            }
            // The handler is detached while the data source and selection are set. Binding would
            // otherwise fire SelectedIndexChanged and write a name back into the schema and reset
            // it. Detaching first also keeps the handler from being attached twice on later
            // reloads.
            cbxBackground.SelectedIndexChanged -= new System.EventHandler(this.cbxBackground_SelectedIndexChanged);
            cbxBackground.DataSource = items;
            cbxBackground.ValueMember = "Value";
            cbxBackground.DisplayMember = "Name";
            // If the schema's name matches no file, no matching item is selected.
            cbxBackground.SelectedValue = SchemaManager.Instance.CurrentSchema.BackgroundImage.Name;
            cbxBackground.SelectedIndexChanged += new System.EventHandler(this.cbxBackground_SelectedIndexChanged);

           // Uses the same folder as the main background, so an image imported through either
           // background button becomes available in both boxes.
           string  bgpicturesPath = string.Format("{0}\\picture", System.Windows.Forms.Application.StartupPath);
           UIHelper.BindFolder4ComboBox(cbxBackgroundResult, bgpicturesPath, "", cbxBackgroundResult_SelectedIndexChanged, Global.CurSchema.BackgroundResult.Name);
        }

        /// <summary>
        /// Rebinds each of the five music boxes to its own folder under config\music and preselects
        /// the name the schema holds for that stage.
        /// </summary>
        private void ReloadMusic()
        {
            List<Obremex.CommonLib.Model.Dictionary> items = new List<Obremex.CommonLib.Model.Dictionary>();
            items.Add(new Obremex.CommonLib.Model.Dictionary() { Name = "--无--", Value = "" });

            DirectoryInfo folder = new DirectoryInfo(string.Format("{0}\\config\\music\\background", Application.StartupPath));
            FileInfo[] files = folder.GetFiles();
            string name;
            foreach (FileInfo fi in files)
            {
                name = Path.getFullFileName(fi.Name);
                items.Add(new Obremex.CommonLib.Model.Dictionary() { Name = name, Value = name });
            }

            string bgm_Path = string.Format("{0}\\config\\music\\background", Application.StartupPath);
            // The handler is passed to the helper together with the name to preselect, so the box
            // is rebound with the same change handler that the import buttons use.
            UIHelper.BindFolder4ComboBox(cbxBackgroundMusic, bgm_Path, "", cbxBackgroundMusic_SelectedIndexChanged, Global.CurSchema.BackgroundMusic.Name);

            string scrollStart_Path = string.Format("{0}\\config\\music\\scroll", Application.StartupPath);
            UIHelper.BindFolder4ComboBox(cbxScrollStartMusic, scrollStart_Path, "", cbxScrollStartMusic_SelectedIndexChanged, Global.CurSchema.ScrollStartMusic.Name);
            
            string result_Path = string.Format("{0}\\config\\music\\result", Application.StartupPath);
            UIHelper.BindFolder4ComboBox(cbxResultMusic, result_Path, "", cbxResultMusic_SelectedIndexChanged, Global.CurSchema.ResultMusic.Name);
          
            string goal_Path = string.Format("{0}\\config\\music\\goal", Application.StartupPath);
            UIHelper.BindFolder4ComboBox(cbxGoalMusic, goal_Path, "", cbxGoalMusic_SelectedIndexChanged, Global.CurSchema.GoalMusic.Name);
         
            string banJiang_Path = string.Format("{0}\\config\\music\\banjiang", Application.StartupPath);
            UIHelper.BindFolder4ComboBox(cbxBanJiangMusic, banJiang_Path, "", cbxBanJiangMusic_SelectedIndexChanged, Global.CurSchema.BanJiangMusic.Name);
        }

        /// <summary>
        /// Stores the chosen file name as the schema's background music and starts playing that
        /// file from the background folder as a preview. Nothing happens when no value is selected,
        /// which can occur while the box is being bound.
        /// </summary>
        private void cbxBackgroundMusic_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbxBackgroundMusic.SelectedValue == null)
                return;
            { 
                Global.CurSchema.BackgroundMusic.Name = cbxBackgroundMusic.SelectedValue.ToString();
                string path = string.Format("{0}\\config\\music\\background\\{1}", Application.StartupPath, Global.CurSchema.BackgroundMusic.Name);
                Mp3Manager.Instance.AsynPlay(path); 
            }
        }


        private void cbxPrizeShowMusic_SelectedIndexChanged(object sender, EventArgs e)
        {
             
        }

        /// <summary>
        /// Same pattern as the background box, but it reads from the scroll folder and passes true
        /// as the second argument to AsynPlay, which the other previews do not.
        /// </summary>
        private void cbxScrollStartMusic_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbxScrollStartMusic.SelectedValue == null)
                return;
            {
                Global.CurSchema.ScrollStartMusic.Name = cbxScrollStartMusic.SelectedValue.ToString();
                string path = string.Format("{0}\\config\\music\\scroll\\{1}", Application.StartupPath, Global.CurSchema.ScrollStartMusic.Name);
                Mp3Manager.Instance.AsynPlay(path,true); 
            }
        }

        //缩放完成音乐
        private void cbxScrollStopMusic_SelectedIndexChanged(object sender, EventArgs e)
        {
             
        }

        /// <summary>
        /// Stores the result-music name and plays a preview from the result folder.
        /// </summary>
        private void cbxResultMusic_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbxResultMusic.SelectedValue == null)
                return;
            {
                Global.CurSchema.ResultMusic.Name = cbxResultMusic.SelectedValue.ToString();
                string path = string.Format("{0}\\config\\music\\result\\{1}", Application.StartupPath, Global.CurSchema.ResultMusic.Name);
                Mp3Manager.Instance.AsynPlay(path); 
            }
        }

        /// <summary>
        /// Stores the goal-music name and plays a preview from the goal folder.
        /// </summary>
        private void cbxGoalMusic_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbxGoalMusic.SelectedValue == null)
                return;
            {
                Global.CurSchema.GoalMusic.Name = cbxGoalMusic.SelectedValue.ToString();
                string path = string.Format("{0}\\config\\music\\goal\\{1}", Application.StartupPath, Global.CurSchema.GoalMusic.Name);
                Mp3Manager.Instance.AsynPlay(path); 
            }
        }

        /// <summary>
        /// Copies a chosen music file into its folder, unless a file of that name is already there,
        /// and returns the name it has there.
        /// </summary>
        private string ImportMusicFile(string file, string folder)
        {
            // Only the file name is kept, so a source file at C:\a\x.mp3 becomes folder\x.mp3.
            string name = Path.getFullFileName(file);
            // A file already in the folder under that name is kept as it is, and the returned name
            // then refers to that existing file, not the one just chosen.
            if (!System.IO.File.Exists(string.Format("{0}\\{1}", folder, name)))
            {
                System.IO.File.Copy(file, string.Format("{0}\\{1}", folder, name));
            }
            return name;
        }

        /// <summary>
        /// Imports the chosen file into the music folder, rebinds the box from that folder and
        /// preselects its name. The preview plays from the path the user picked.
        /// </summary>
        private void btnImportBGMusic_Click(object sender, EventArgs e)
        {
            // This folder is both where the dialog opens and where the chosen file is copied.
            string initDir = string.Format("{0}\\config\\music\\background", Application.StartupPath);
            List<string> sPath = UIHelper.OpenFileDialog4Foloder("", "音乐文件(mp3、wav)|*.mp3;*.wav|所有文件|*.*", "请选择音乐文件", true, initDir);
            // Only the first chosen path is imported, even though the dialog call passes true.
            if (sPath.Count > 0)
            {
                string name = ImportMusicFile(sPath[0], initDir);
                // Rebinding with the returned name makes the new file the selection. This goes
                // through the handler, which stores the name in the schema.
                UIHelper.BindFolder4ComboBox(cbxBackgroundMusic, initDir, "", cbxBackgroundMusic_SelectedIndexChanged, name);
                Mp3Manager.Instance.AsynPlay(sPath[0]); 
            }
        }

        private void btnImportPrizeShowMusic_Click(object sender, EventArgs e)
        {
            string initDir = string.Format("{0}\\config\\music\\prize", Application.StartupPath);
            List<string> sPath = UIHelper.OpenFileDialog4Foloder("", "音乐文件(mp3、wav)|*.mp3;*.wav|所有文件|*.*", "请选择音乐文件", true, initDir);
            if (sPath.Count > 0)
            {
            }
        }

        /// <summary>
        /// Imports into the scroll folder and reselects the box, following the same steps as
        /// btnImportBGMusic_Click.
        /// </summary>
        private void btnImportSrollMusic_Click(object sender, EventArgs e)
        {
            string initDir = string.Format("{0}\\config\\music\\scroll", Application.StartupPath);
            List<string> sPath = UIHelper.OpenFileDialog4Foloder("", "音乐文件(mp3、wav)|*.mp3;*.wav|所有文件|*.*", "请选择音乐文件", true, initDir);
            if (sPath.Count > 0)
            {
                string name = ImportMusicFile(sPath[0], initDir);
                UIHelper.BindFolder4ComboBox(cbxScrollStartMusic, initDir, "", cbxScrollStartMusic_SelectedIndexChanged,name );
                Mp3Manager.Instance.AsynPlay(sPath[0]);
            }
        }

        /// <summary>
        /// Imports into the goal folder and reselects the box, following the same steps as
        /// btnImportBGMusic_Click.
        /// </summary>
        private void btnImportGoalMusic_Click(object sender, EventArgs e)
        {
            string initDir = string.Format("{0}\\config\\music\\goal", Application.StartupPath);
            List<string> sPath = UIHelper.OpenFileDialog4Foloder("", "音乐文件(mp3、wav)|*.mp3;*.wav|所有文件|*.*", "请选择音乐文件", true, initDir);
            if (sPath.Count > 0)
            {
                string name = ImportMusicFile(sPath[0], initDir);
                UIHelper.BindFolder4ComboBox(cbxGoalMusic, initDir, "", cbxGoalMusic_SelectedIndexChanged, name);
                Mp3Manager.Instance.AsynPlay(sPath[0]);
            }
        }

        /// <summary>
        /// Imports into the result folder and reselects the box, following the same steps as
        /// btnImportBGMusic_Click.
        /// </summary>
        private void btnImportResultMusic_Click(object sender, EventArgs e)
        {
            string initDir = string.Format("{0}\\config\\music\\result", Application.StartupPath);
            List<string> sPath = UIHelper.OpenFileDialog4Foloder("", "音乐文件(mp3、wav)|*.mp3;*.wav|所有文件|*.*", "请选择音乐文件", true, initDir);
            if (sPath.Count > 0)
            {
                string name = ImportMusicFile(sPath[0], initDir);
                UIHelper.BindFolder4ComboBox(cbxResultMusic, initDir, "", cbxResultMusic_SelectedIndexChanged, name);
                Mp3Manager.Instance.AsynPlay(sPath[0]);
            }
        }

        /// <summary>
        /// Attached only inside ReloadSchemaList, so it fires only when the user picks a schema,
        /// not while the list is being bound.
        /// </summary>
        private void cbxSchema_SelectedIndexChanged(object sender, EventArgs e)
        {
            SelectSchema(cbxSchema.SelectedValue.ToString());
        }

        /// <summary>
        /// Lists every file in config\schema by name and preselects the one named in the config.
        /// The same folder is where SelectSchema loads from and where an export into it appears.
        /// </summary>
        private void ReloadSchemaList()
        {
            List<Obremex.CommonLib.Model.Dictionary> items = new List<Obremex.CommonLib.Model.Dictionary>();
            string schemaName = Obremex.CommonLib.App.Global.config.getValue(Const.SECNE_STYLE);
            DirectoryInfo folder = new DirectoryInfo(string.Format("{0}\\config\\schema", Application.StartupPath));
            FileInfo[] files = folder.GetFiles();
            string name;
            foreach (FileInfo fi in files)
            {
                name = Path.getFullFileName(fi.Name);
                items.Add(new Obremex.CommonLib.Model.Dictionary() { Name = name, Value = name });
            }

            // The detach, bind, reattach order keeps this bind from calling SelectSchema. Without
            // it, SelectSchema would call Reset, Reset would call this method again, and the two
            // would loop.
            cbxSchema.SelectedIndexChanged -= new System.EventHandler(this.cbxSchema_SelectedIndexChanged);
            cbxSchema.DataSource = items;
            cbxSchema.ValueMember = "Value";
            cbxSchema.DisplayMember = "Name";
            cbxSchema.SelectedValue = schemaName;
            cbxSchema.SelectedIndexChanged += new System.EventHandler(this.cbxSchema_SelectedIndexChanged);

        }

        private void ReloadButtonStyle()
        {
        }

        private void cbxButtonStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Copies the current schema into every control and rebinds all lists. It does nothing if
        /// no schema is loaded. Setting the check box and the unit text fires their change
        /// handlers, so the subtitle scroll flag may be saved and the unit written back into the
        /// schema.
        /// </summary>
        private void Reset()
        {
            if (SchemaManager.Instance.CurrentSchema == null)
                return;


            tbxTitle.Text = SchemaManager.Instance.CurrentSchema.Title.Caption;
            tbxSubTitle.Text = SchemaManager.Instance.CurrentSchema.SubTitle.Caption;
            cbxSubTitleIsScroll.Checked = SchemaManager.Instance.CurrentSchema.SubTitle.IsScroll;

            // An empty or null unit is shown as the default unit. Through
            // tbxLuckyItemUnit_TextChanged, that default then becomes the schema's unit as well.
            string unit = Global.CurSchema.LuckyItemUnit;
            if (string.IsNullOrEmpty(unit))
                unit = "个"; 
            tbxLuckyItemUnit.Text = unit;

            ReloadSchemaList();
            ReloadBGImages();
            ReloadLogoImages();
            ReloadCustomImages();



            ReloadMusic();

            // The grid is cleared first so that a reload after switching schemas does not keep the
            // old schema's prizes.
            dgvLuckyItem.Rows.Clear();
            List<LuckyItem> items = SchemaManager.Instance.CurrentSchema.LuckyItems;
            foreach (LuckyItem item in items)
            {
                UpdateDGVR(item);
            }
            // Maps the stored speed to a label: 1 and 2 get their own labels, and 0 or any other
            // value gets the default label. For example, a speed of 2 selects the third label and
            // sets the trackbar to 2.
            string luckyStyle = "标准";
            switch (SchemaManager.Instance.CurrentSchema.ResultScrollSpeed)
            {
                case 1:
                    luckyStyle = "比赛";
                    break;
                case 2:
                    luckyStyle = "快";
                    break;
                default:
                    luckyStyle = "标准";
                    break;
            }

            lblResultScrollSpeed.Text = luckyStyle;
            // Assigning a value outside the trackbar's 0 to 2 range throws, so the schema must
            // hold a speed within that range.
            tbResultScrollSpeed.Value = SchemaManager.Instance.CurrentSchema.ResultScrollSpeed;
        }

        /// <summary>
        /// Looks up the stored shortcut for a bizcode and shows it in the given box. The box is
        /// left unchanged if nothing is stored.
        /// </summary>
        private void load_short_key(string bizcode, TextBox tbx)
        {
            Obremex.LuckyDraw.Model.ShortKey shortkey = Obremex.LuckyDraw.BLL.ShortKey.query_by_bizcode( bizcode);
            if (shortkey != null)
            { 
                tbx.Text = shortkey.toString();
            }
        }
    
        private void btnTitleFont_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Passed to FontForm as its callback. It drops the cached resource stored under the usage
        /// key so that the resource is rebuilt with the new font.
        /// </summary>
        private void ResetResource(string usage)
        {
            ResourceCache.Manager.Remove(usage);
        }

        /// <summary>
        /// Edits the subtitle font through FontForm, using the usage key that ResetResource
        /// receives. On OK it stores the font and drops the cached subtitle resource again.
        /// </summary>
        private void btnSubTitleFont_Click(object sender, EventArgs e)
        { 
            UI.FontForm ff = new UI.FontForm(SchemaManager.Instance.CurrentSchema.SubTitle.Font);
            ff.callback = ResetResource;
            ff.usage = "副标题";
            if (ff.ShowDialog() == DialogResult.OK)
            {
                SchemaManager.Instance.CurrentSchema.SubTitle.Font = ff.luckyFont;
                ResourceCache.Manager.Remove("副标题");
            }
        }

        /// <summary>
        /// Opens the color dialog on the current subtitle color and, on OK, stores the new color
        /// and drops the cached subtitle resource so it is drawn again.
        /// </summary>
        private void btnSubTitleColor_Click(object sender, EventArgs e)
        {
            colorDialog1.Color = SchemaManager.Instance.CurrentSchema.SubTitle.Font.Color;
            if (colorDialog1.ShowDialog()==DialogResult.OK)
            {
                SchemaManager.Instance.CurrentSchema.SubTitle.Font.Color = colorDialog1.Color;

                ResourceCache.Manager.Remove("副标题");
               
            }
        }

        /// <summary>
        /// Stores the chosen logo name and resets the schema so the new image is loaded. It assumes
        /// Logo.Image exists, which ReloadLogoImages also requires before it binds this box.
        /// </summary>
        private void cbxLogo_SelectedIndexChanged(object sender, EventArgs e)
        {
            SchemaManager.Instance.CurrentSchema.Logo.Image.Name = cbxLogo.SelectedValue.ToString();
            SchemaManager.Instance.CurrentSchema.Reset();
        }

        private void cbxBackground_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Calls ToString on SelectedValue without a null check. This handler is detached while
            // ReloadBGImages binds the box.
            SchemaManager.Instance.CurrentSchema.BackgroundImage.Name = cbxBackground.SelectedValue.ToString();
            SchemaManager.Instance.CurrentSchema.Reset();
        }
        /// <summary>
        /// Creates an empty result background if the schema has none, then stores the chosen name
        /// and resets the schema. The reset happens only when a value is selected.
        /// </summary>
        private void cbxBackgroundResult_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SchemaManager.Instance.CurrentSchema.BackgroundResult == null)
                SchemaManager.Instance.CurrentSchema.BackgroundResult = new LuckyImage(); 
            if (cbxBackgroundResult.SelectedValue != null)
            {
                SchemaManager.Instance.CurrentSchema.BackgroundResult.Name = cbxBackgroundResult.SelectedValue.ToString();
                SchemaManager.Instance.CurrentSchema.Reset();
            }
        }
   
   
        private void tpLuckyItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Fills a grid row from a LuckyItem. With no row given, it creates one and appends it;
        /// with a row given, it overwrites that row in place. The cells follow the designer's
        /// column order: title, hidden prize name, count, hidden image name, and the button text.
        /// </summary>
        private void UpdateDGVR(LuckyItem item, DataGridViewRow dgvr = null)
        {
            // The item's image is read from the picture folder, the same folder the background
            // images are listed from.
            string path = string.Format("{0}\\picture\\{1}", Application.StartupPath, item.Image.Name);
            var ms = Obremex.CommonLib.IO.File.readEntireFileContent4Stream(path);
            var bts = ms.ToArray();
            bool isNew = false;
            if (dgvr == null)
            {
                dgvr = new DataGridViewRow();
                // CreateCells gives the new row one cell for each of the grid's five columns, so
                // the indexed assignments below are in range.
                dgvr.CreateCells(dgvLuckyItem);
                isNew = true;
            }

            dgvr.Cells[0].Value = item.Title.Caption;

            dgvr.Cells[1].Value = item.PrizeName;

            dgvr.Cells[2].Value = item.LuckyCount;
            dgvr.Cells[3].Value = item.Image.Name;
            dgvr.Cells[4].Value = "编辑";
            // The Tag is what Save2CurrentSchema, edit, delete and batch copy read back, so each
            // row must carry its LuckyItem.
            dgvr.Tag = item;
            if (isNew)
            {
                dgvLuckyItem.Rows.Add(dgvr);
            }
        }
        /// <summary>
        /// On OK, shows the new item as a row and appends it to the schema's list. On save, the
        /// list is rebuilt from the grid, which already contains this row.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            LuckyItemEditForm lief = new LuckyItemEditForm();
            if (lief.ShowDialog() == DialogResult.OK)
            {
                UpdateDGVR(lief.item);
                SchemaManager.Instance.CurrentSchema.LuckyItems.Add(lief.item);
            }
        }

        private void btnModify_Click(object sender, EventArgs e)
        {
            edit();
        }
        /// <summary>
        /// Returns the index of the first selected row in grid order, or 0 when the grid is empty
        /// or nothing is selected. Callers check SelectedRows first, because 0 cannot tell "first
        /// row" apart from "none".
        /// </summary>
        private int GetSelectedRowIndex(DataGridView dgv)
        {
            if (dgv.Rows.Count == 0)
                return 0;
            foreach (DataGridViewRow dgvr in dgv.Rows)
            {
                if (dgvr.Selected)
                {
                    return dgvr.Index;
                }
            }
            return 0; 
        }
        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            
        }

        private void btnMoveDown_Click(object sender, EventArgs e)
        {
          
        }

        /// <summary>
        /// Draws the row number, counted from 1, right-aligned and vertically centered in the row
        /// header. The row at index 0 shows "1". The 4 pixels taken off the header width keep the
        /// text away from the grid lines.
        /// </summary>
        private void dgvLuckyItem_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            Rectangle hr = new Rectangle(e.RowBounds.Location.X, e.RowBounds.Location.Y, dgvLuckyItem.RowHeadersWidth - 4, e.RowBounds.Height);

            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), dgvLuckyItem.RowHeadersDefaultCellStyle.Font, hr, dgvLuckyItem.RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
        }

        private void btnLuckyItemFont_Click(object sender, EventArgs e)
        {
            UI.FontForm ff = new UI.FontForm(Global.CurSchema.LuckyItemFont);
            if (ff.ShowDialog() == DialogResult.OK)
            {
                Global.CurSchema.LuckyItemFont = ff.luckyFont;
            }
        }

        private void btnLuckyItemColor_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Copies the prize font into a new Font for the dialog, and on OK copies family, size and
        /// style back. Afterwards the dialog's current Font is disposed, whichever button closed
        /// the dialog.
        /// </summary>
        private void btnLuckyItemRateFont_Click(object sender, EventArgs e)
        {
            fontDialog2.Font = new Font(SchemaManager.Instance.CurrentSchema.LuckyItemFont.Family, SchemaManager.Instance.CurrentSchema.LuckyItemFont.Size, SchemaManager.Instance.CurrentSchema.LuckyItemFont.Style);
            if (fontDialog2.ShowDialog() == DialogResult.OK)
            {
                SchemaManager.Instance.CurrentSchema.LuckyItemFont.Family = fontDialog2.Font.FontFamily.Name;
                SchemaManager.Instance.CurrentSchema.LuckyItemFont.Size = fontDialog2.Font.Size;
                SchemaManager.Instance.CurrentSchema.LuckyItemFont.Style = fontDialog2.Font.Style;
            }
            fontDialog2.Font.Dispose();
        }

        private void btnLuckyItemRateColor_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Same font round trip for the scroll area's font. On OK it also drops the cached
        /// Const.res_LUCKY_NAME resource so that the resource is built again.
        /// </summary>
        private void btnLuckNameFont_Click(object sender, EventArgs e)
        {
            fontDialog2.Font = new Font(SchemaManager.Instance.CurrentSchema.ScrollArea.Font.Family, SchemaManager.Instance.CurrentSchema.ScrollArea.Font.Size, SchemaManager.Instance.CurrentSchema.ScrollArea.Font.Style);
            if (fontDialog2.ShowDialog() == DialogResult.OK)
            {
                SchemaManager.Instance.CurrentSchema.ScrollArea.Font.Family = fontDialog2.Font.FontFamily.Name;
                SchemaManager.Instance.CurrentSchema.ScrollArea.Font.Size = fontDialog2.Font.Size;
                SchemaManager.Instance.CurrentSchema.ScrollArea.Font.Style = fontDialog2.Font.Style;
                ResourceCache.Manager.Remove(Const.res_LUCKY_NAME);
            }
            fontDialog2.Font.Dispose(); 
        }

        private void btnLuckNameColor_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Same font round trip for the result title font, without touching any cache.
        /// </summary>
        private void btnResultTitleFont_Click(object sender, EventArgs e)
        {
            fontDialog2.Font = new Font(SchemaManager.Instance.CurrentSchema.ResultTitleFont.Family, SchemaManager.Instance.CurrentSchema.ResultTitleFont.Size, SchemaManager.Instance.CurrentSchema.ResultTitleFont.Style);
            if (fontDialog2.ShowDialog() == DialogResult.OK)
            {
                SchemaManager.Instance.CurrentSchema.ResultTitleFont.Family = fontDialog2.Font.FontFamily.Name;
                SchemaManager.Instance.CurrentSchema.ResultTitleFont.Size = fontDialog2.Font.Size;
                SchemaManager.Instance.CurrentSchema.ResultTitleFont.Style = fontDialog2.Font.Style;
            }
            fontDialog2.Font.Dispose();
        }

        private void btnResultTitleColor_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Same font round trip for the result name font, without touching any cache.
        /// </summary>
        private void btnResultNameFont_Click(object sender, EventArgs e)
        {
            fontDialog2.Font = new Font(SchemaManager.Instance.CurrentSchema.ResultNameFont.Family, SchemaManager.Instance.CurrentSchema.ResultNameFont.Size, SchemaManager.Instance.CurrentSchema.ResultNameFont.Style);
            if (fontDialog2.ShowDialog() == DialogResult.OK)
            {
                SchemaManager.Instance.CurrentSchema.ResultNameFont.Family = fontDialog2.Font.FontFamily.Name;
                SchemaManager.Instance.CurrentSchema.ResultNameFont.Size = fontDialog2.Font.Size;
                SchemaManager.Instance.CurrentSchema.ResultNameFont.Style = fontDialog2.Font.Style;
            }
            fontDialog2.Font.Dispose();
        }

        private void btnResultNameColor_Click(object sender, EventArgs e)
        {
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            
        }

        private void tbxImageWidth_TextChanged(object sender, EventArgs e)
        {


        }

        private void tbxImageHeight_TextChanged(object sender, EventArgs e)
        {

        }

        private void rbNone_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void rbWidth_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void rbHeight_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void dgvLuckyItem_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
         }

        /// <summary>
        /// Opens the edit form for the first selected row's item and, on OK, redraws that same row
        /// from the form's item. It does nothing when no row is selected.
        /// </summary>
        private void edit()
        { 
            if (dgvLuckyItem.SelectedRows.Count <= 0)
                return;
            LuckyItem item = dgvLuckyItem.SelectedRows[0].Tag as LuckyItem;
            LuckyItemEditForm lief = new LuckyItemEditForm();
            // The form receives the row's own LuckyItem object rather than a new one.
            lief.item = item;
            if (lief.ShowDialog() == DialogResult.OK)
            { 
                UpdateDGVR(lief.item,dgvLuckyItem.SelectedRows[0]); 
            }
        }
        /// <summary>
        /// Any double-click on the grid opens the editor for the selected row, not only a
        /// double-click on a cell.
        /// </summary>
        private void dgvLuckyItem_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            edit();   
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Uses the same value-to-label mapping as Reset, so the label follows the trackbar as it
        /// moves.
        /// </summary>
        private void tbResultScrollSpeed_Scroll(object sender, EventArgs e)
        {
            string luckyStyle = "标准";
            switch (tbResultScrollSpeed.Value)
            {
                case 1:
                    luckyStyle = "比赛";
                    break;
                case 2:
                    luckyStyle = "快";
                    break;
                default:
                    luckyStyle = "标准";
                    break;
            }

            lblResultScrollSpeed.Text = luckyStyle;
        }

        /// <summary>
        /// Shared by both background import buttons. Copies every chosen image with an image
        /// extension into the picture folder, skipping names already there, then rebinds both
        /// background boxes.
        /// </summary>
        private void btnImportBGImage_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "图片文件(Jpeg,gif,bmp,png)|*.jpg;*.jpeg;*.gif;*.bmp;*.png";
            dialog.Multiselect = true;//该值确定是否可以选择多个文件 
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string[] files = dialog.FileNames;
                string path = string.Format("{0}\\picture", Application.StartupPath);
                // The folder is created if needed before any copy into it.
                Obremex.CommonLib.IO.Path.createFolder(path);

                string p;
                string file;
                    
                string curPath;

                Size size;
                foreach (string s in files)
                {
                    // The extension test is made on a lowercased copy, so ".PNG" and ".png" both
                    // pass. The original path is still used for reading.
                    p = s.ToLower();
                    if (
                       p.EndsWith(".jpeg")
                       || p.EndsWith(".jpg")
                       || p.EndsWith(".gif")
                       || p.EndsWith(".png")
                       || p.EndsWith(".bmp")
                       )
                    {
                        file = Obremex.CommonLib.IO.Path.getFullFileName(s);
                        curPath = string.Format("{0}\\{1}", path, file);
                        if (!System.IO.File.Exists(curPath))
                        {
                            size = ImageHelper.getImageSize(s);
                            // Images wider than 4096 or taller than 2048 go through
                            // ImageHelper.Zoom with 4096 and 0. For example, a 5000x1000 image is
                            // zoomed, while a 3000x2000 image is copied unchanged.
                            if (size.Width > 4096 || size.Height > 2048)
                            {
                                ImageHelper.Zoom(s, curPath, 4096, 0);
                            }
                            else
                            {
                                System.IO.File.Copy(s, curPath, true);
                            }
                        }
                    }
                }
                //加载
                ReloadBGImages();

                MessageBox.Show("导入成功，您可以用其作为显示的背景了");
            }
        }

        /// <summary>
        /// Column 4 is the button column, so only a click on a row's edit button opens the editor.
        /// </summary>
        private void dgvLuckyItem_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 4)
            {
                edit();
            }
        }

        /// <summary>
        /// When the user closes the dialog, the main form is activated and this one is hidden, and
        /// the close is cancelled, so the same instance and its controls can be shown again. Closes
        /// for other reasons go ahead normally.
        /// </summary>
        private void SceneSettingForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                Global.Instance.mainForm.Activate(); 
                this.Hide();
                e.Cancel = true;
            }
        }

        private void cbxIsShowSystemTime_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void btnSetPassword_Click(object sender, EventArgs e)
        {
        }





        private void label29_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Same font round trip for the result scroll font, dropping its cached resource on OK.
        /// ResetScrollInMain runs even if the dialog was cancelled.
        /// </summary>
        private void btnResultScrollFont_Click(object sender, EventArgs e)
        {
            fontDialog2.Font = new Font(SchemaManager.Instance.CurrentSchema.ResultScrollFont.Family, SchemaManager.Instance.CurrentSchema.ResultScrollFont.Size, SchemaManager.Instance.CurrentSchema.ResultScrollFont.Style);
            if (fontDialog2.ShowDialog() == DialogResult.OK)
            {
                SchemaManager.Instance.CurrentSchema.ResultScrollFont.Family = fontDialog2.Font.FontFamily.Name;
                SchemaManager.Instance.CurrentSchema.ResultScrollFont.Size = fontDialog2.Font.Size;
                SchemaManager.Instance.CurrentSchema.ResultScrollFont.Style = fontDialog2.Font.Style;
                ResourceCache.Manager.Remove("中奖数量滚动");
            }
            fontDialog2.Font.Dispose();
            SchemaManager.Instance.CurrentSchema.ResetScrollInMain();
        }

        private void btnResultScrollColor_Click(object sender, EventArgs e)
        {
        }

        private void groupBox3_Enter(object sender, EventArgs e)
        {

        }
   
        /// <summary>
        /// Switches to the named schema file unless a draw is in progress, which is the case when
        /// the current schema has a current prize and there are already results. It then loads the
        /// file, records its name in config, clears cached resources and refreshes the buttons and
        /// this form.
        /// </summary>
        private void SelectSchema(string SchemaName)
        {
            if (SchemaManager.Instance.CurrentSchema != null)
            {
                if (SchemaManager.Instance.CurrentSchema.CurrentLuckyItem != null
                    && SchemaManager.Instance.Results.Count > 0)
                {
                    MessageBox.Show("正在抽奖中，不允许切换样式！");
                    return;

                }
            }

            string path = string.Format("{0}\\config\\schema", Application.StartupPath);

            string currentPath = string.Format("{0}\\{1}", path, SchemaName);

            // The loaded schema replaces the current one before the config is written, so a load
            // that throws leaves the config pointing at the old file.
            SchemaManager.Instance.CurrentSchema = Schema.Schema.LoadFromXml(currentPath);

            //保存当前配置
            Obremex.CommonLib.App.Global.config.setValue(Const.SECNE_STYLE, SchemaName, true);
            //加载资源
            ResourceCache.Manager.Clear();//释放掉之前缓存的资源
            UI.Manager.Instance.ResetButton();
            // Reset rebinds everything from the new schema, including the schema list, whose
            // handler is detached while it is bound.
            Reset();
        }

        private void btnActivitySelect_Click(object sender, EventArgs e)
        { 
        }

        private void btnNewActivity_Click(object sender, EventArgs e)
        { 
        }

        /// <summary>
        /// Stores the subtitle scroll flag and saves the schema straight away, without waiting for
        /// the save button. This also runs when Reset sets the box to a different value.
        /// </summary>
        private void cbxSubTitleIsScroll_CheckedChanged(object sender, EventArgs e)
        {
            SchemaManager.Instance.CurrentSchema.SubTitle.IsScroll = cbxSubTitleIsScroll.Checked;
            SchemaManager.Instance.CurrentSchema.Save();
        }

        /// <summary>
        /// Applies the form's values to the current schema file first and, only when that save
        /// succeeds, writes the same schema to the chosen path. The schema list is reloaded so
        /// that a file exported into the schema folder shows up.
        /// </summary>
        private void btnSchemaExport_Click(object sender, EventArgs e)
        {
          
            saveFileDialog1.InitialDirectory = string.Format("{0}\\config\\schema", Application.StartupPath);
            saveFileDialog1.Filter = "配置文件|*.xml";
            saveFileDialog1.DefaultExt = ".xml";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string path = saveFileDialog1.FileName;
                if (Save2CurrentSchema() && Obremex.LuckyDraw.SchemaManager.Instance.CurrentSchema.SaveToXml(path))
                {
                    MessageBox.Show("导出成功。");
                    ReloadSchemaList ();
                }
            }
        }

        private void btnTitlePosition_Click(object sender, EventArgs e)
        {
        }

        private void btnSubTitlePosition_Click(object sender, EventArgs e)
        {
            // LayoutForm edits the subtitle's layout object directly, so changes land in the
            // schema without any further assignment.
            UI.LayoutForm lf = new UI.LayoutForm(SchemaManager.Instance.CurrentSchema.SubTitle.Layout);
            lf.ShowDialog();
        }

        private void btnToDefault_Click(object sender, EventArgs e)
        {
            MessageBox.Show("是否将布局信息恢复到默认值？仅恢复界面上布局信息，保存时才生效", "", MessageBoxButtons.YesNo);
        }
        private void btnButtonLayout_Click(object sender, EventArgs e)
        {
            // Edits the button layout object in place through LayoutForm.
            UI.LayoutForm lf = new UI.LayoutForm(Global.CurSchema.Button.Layout);
            lf.ShowDialog();
        }

        private void btnLuckyItemTitleLayout_Click(object sender, EventArgs e)
        {
            // Edits the prize title layout object in place through LayoutForm.
            UI.LayoutForm lf = new UI.LayoutForm(Global.CurSchema.LuckyItemTitle.Layout);
            lf.ShowDialog();
        }

        private void label21_Click(object sender, EventArgs e)
        {

        }

        private void btnLuckyItemImageLayout_Click(object sender, EventArgs e)
        {
        }

        private void btnSubTitleEffect_Click(object sender, EventArgs e)
        {
            SubTitleEffectForm seff = new SubTitleEffectForm();
            seff.ShowDialog();
        }

        private void btnLuckyItemEffect_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A right click shows the context menu at the cursor without changing the selection, so
        /// the menu acts on the rows that were already selected.
        /// </summary>
        private void dgvLuckyItem_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            { 
                cmsLuckyItem.Show(Control.MousePosition);
            }
        }

        /// <summary>
        /// Asks for confirmation before checking the selection. It then removes each selected row
        /// from the grid and its Tag item from the schema's list, so the prize is gone from the
        /// list in memory even before the next save.
        /// </summary>
        private void tsmiDeleteLuckyItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确认是否需要删除当前项?","",MessageBoxButtons.YesNo) == DialogResult.No)
                return;
            if (dgvLuckyItem.SelectedRows.Count <= 0)
            { 
                MessageBox.Show("请先选择要操作的项");
                return;
            }
            LuckyItem item;
            foreach (DataGridViewRow dgvr in dgvLuckyItem.SelectedRows)
            { 
                dgvr.Selected = false ;
                dgvLuckyItem.Rows.Remove(dgvr);
                dgvLuckyItem.ClearSelection();
                item = dgvr.Tag as LuckyItem;
                if (item != null)
                    SchemaManager.Instance.CurrentSchema.LuckyItems.Remove(item); 
            }
        }

        /// <summary>
        /// Moves the selected row up by one, in the grid only. The schema picks up the new order
        /// when Save2CurrentSchema rebuilds the list. With a single selected row,
        /// GetSelectedRowIndex and SelectedRows[0] name the same row.
        /// </summary>
        private void tsmiMoveUp_Click(object sender, EventArgs e)
        {
            if (dgvLuckyItem.SelectedRows.Count <= 0)
            {
                MessageBox.Show("请先选择要操作的项");
                return;
            }
            int index = GetSelectedRowIndex(dgvLuckyItem);
            if (index == 0)
            {
                MessageBox.Show("已经是第一个了");
                return;
            }
            DataGridViewRow dgvr = dgvLuckyItem.SelectedRows[0];
            if (dgvr != null)
            {
                dgvr.Selected = false;
                dgvLuckyItem.Rows.Remove(dgvr);
                // Reinserts the same row object one place higher and selects it. For rows 0 to 3
                // with row 2 selected, the row is removed, inserted at index 1, and row 1 becomes
                // the selection.
                dgvLuckyItem.Rows.Insert(index - 1, dgvr);
                dgvLuckyItem.ClearSelection();
                dgvLuckyItem.Rows[index-1].Selected = true;
            }
        }

        /// <summary>
        /// Moves the selected row down by one and selects it at its new place. It refuses when the
        /// row is already last; with 4 rows, index 3 is last.
        /// </summary>
        private void tsmiMoveDown_Click(object sender, EventArgs e)
        {
            if (dgvLuckyItem.SelectedRows.Count <= 0)
            {
                MessageBox.Show("请先选择要操作的项");
                return;
            }
            int index = GetSelectedRowIndex(dgvLuckyItem);
            if (index == dgvLuckyItem.Rows.Count - 1)
            {
                MessageBox.Show("已经是最后一个了");
                return;
            }
            DataGridViewRow dgvr = dgvLuckyItem.SelectedRows[0];
            if (dgvr != null)
            {
                dgvr.Selected = false;
                dgvLuckyItem.Rows.Remove(dgvr);
                dgvLuckyItem.Rows.Insert(index + 1, dgvr);
                dgvLuckyItem.ClearSelection();
                dgvLuckyItem.Rows[index+1].Selected = true;
            }
        }

        private void tsmiModifyLuckyItem_Click(object sender, EventArgs e)
        {
            edit();
        }

        /// <summary>
        /// Writes the unit on every change of the text, including an empty text. Only Reset
        /// replaces an empty unit with the default, and only on the next load.
        /// </summary>
        private void tbxLuckyItemUnit_TextChanged(object sender, EventArgs e)
        {
            Global.CurSchema.LuckyItemUnit = tbxLuckyItemUnit.Text;
        }

        private void txtShortKeyBeginLucky_MouseDoubleClick(object sender, MouseEventArgs e)
        {

        }



        private void txtShortKeyBeginLucky_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtShortKeyStartScroll_MouseClick(object sender, MouseEventArgs e)
        {

             
        }

        private void txtShortKeyEndScroll_MouseClick(object sender, MouseEventArgs e)
        {
           
           
        }

        private void txtShortKeyBeginScrollResult_MouseClick(object sender, MouseEventArgs e)
        {
            
            
        }

        private void txtShortKeyEndScrollResult_MouseClick(object sender, MouseEventArgs e)
        {
           
           
        }

        private void txtShortKeyCallController_MouseClick(object sender, MouseEventArgs e)
        {
           
        }

        private void txtShortKeyRestart_MouseClick(object sender, MouseEventArgs e)
        {
           
        }

        private void txtShortKeyMuteSwitch_MouseClick(object sender, MouseEventArgs e)
        {
           
        }


        /// <summary>
        /// Builds the display text for a shortcut and records it on the shared modelShortKey, which
        /// save_short_key later stores under the given bizcode. Ctrl+Shift+A shows as "Ctrl+Shift+A",
        /// as ShortKey.toString writes it, and a bare modifier as "Ctrl+".
        /// </summary>
        private string convert2Key(string bizcode, KeyEventArgs e)
        {
            // The flags are cleared first because the same object is reused for every key press.
            modelShortKey.BizCode = bizcode;
            modelShortKey.Control = false;
            modelShortKey.Alt = false;
            modelShortKey.Shift = false;
            StringBuilder tbKeyBoard = new StringBuilder();

            tbKeyBoard.Length = 0;
            tbKeyBoard.Append("");
            // Modifiers are added to the text in the fixed order Ctrl, Alt, Shift, whatever order
            // they were pressed in.
            if (e.Modifiers != Keys.None)
            {
                if (e.Control)
                {
                    modelShortKey.Control = true;
                    tbKeyBoard.Append("Ctrl+");
                }
                if (e.Alt)
                {
                    modelShortKey.Alt = true;
                    tbKeyBoard.Append("Alt+");
                }
                if (e.Shift)
                {
                    modelShortKey.Shift = true;
                    tbKeyBoard.Append("Shift+");
                }

            }
            modelShortKey.KeyCode = e.KeyCode;
            // Page Up through the arrow keys (33 to 40), letters (65 to 90) and F1 to F12 (112 to
            // 123) are added by their key names, for example "A" or "F5".
            if ((e.KeyValue >= 33 && e.KeyValue <= 40) || (e.KeyValue >= 65 && e.KeyValue <= 90) || (e.KeyValue >= 112 && e.KeyValue <= 123))
            {
                tbKeyBoard.Append(e.KeyCode);
            }
            else if (e.KeyValue >= 48 && e.KeyValue <= 57)//数字
            {
                // Digit keys are named like "D5", so dropping the first character gives "5".
                tbKeyBoard.Append(e.KeyCode.ToString().Substring(1));
            }
            else if (e.KeyCode != Keys.ControlKey && e.KeyCode != Keys.Menu && e.KeyCode != Keys.ShiftKey)
            {
                // Any other key is added by name, unless the key is Ctrl, Alt or Shift itself.
                // That is why holding only Ctrl leaves the text as "Ctrl+".
                tbKeyBoard.Append((e.KeyCode.ToString()));
            }
            // The text goes to whichever control has focus, which is the shortcut box that raised
            // the key event.
            this.ActiveControl.Text = "";
            this.ActiveControl.Text = tbKeyBoard.ToString();

            return tbKeyBoard.ToString();
        }

        /// <summary>
        /// Runs on key up and stores modelShortKey unless the focused box's text ends in "+",
        /// meaning only modifiers were pressed. In that case the box is cleared and nothing is
        /// stored.
        /// </summary>
        private void save_short_key()
        {


            //判断只有ctrl的情况
            string str = string.IsNullOrEmpty(this.ActiveControl.Text) ? "" : this.ActiveControl.Text.TrimEnd(new char[] { });
            // TrimEnd with an empty array trims trailing white space. For example, "Ctrl+" is
            // rejected, while "Ctrl+Shift+A" is kept.
            if (str.Length >= 1 && str.Substring(str.Length - 1) == "+")
            {
                this.ActiveControl.Text = "";
                return;
            }

            Obremex.LuckyDraw.BLL.ShortKey.update(this.modelShortKey);
        }
        
        /// <summary>
        /// Each shortcut box pairs a KeyDown that records the key under its own bizcode with a
        /// KeyUp that stores it. The store relies on the model filled by the latest KeyDown.
        /// </summary>
        private void txtShortKeyStartScroll_KeyDown(object sender, KeyEventArgs e)
        {
            convert2Key("14",e);
        }

        private void txtShortKeyStartScroll_KeyUp(object sender, KeyEventArgs e)
        {
            save_short_key();
        }

        /// <summary>
        /// Records the key under bizcode "15", which the matching KeyUp stores.
        /// </summary>
        private void txtShortKeyEndScroll_KeyDown(object sender, KeyEventArgs e)
        {
            convert2Key("15", e);
        }

        private void txtShortKeyEndScroll_KeyUp(object sender, KeyEventArgs e)
        {
            save_short_key();
        }

        /// <summary>
        /// Records the key under bizcode "16", which the matching KeyUp stores.
        /// </summary>
        private void txtShortKeyBeginScrollResult_KeyDown(object sender, KeyEventArgs e)
        {
            convert2Key("16", e);
        }
 
        private void txtShortKeyBeginScrollResult_KeyUp(object sender, KeyEventArgs e)
        {

            save_short_key();


        }

        /// <summary>
        /// Records the key under bizcode "17", which the matching KeyUp stores.
        /// </summary>
        private void txtShortKeyEndScrollResult_KeyDown(object sender, KeyEventArgs e)
        {
            convert2Key("17", e);
        }

        private void txtShortKeyEndScrollResult_KeyUp(object sender, KeyEventArgs e)
        {

            save_short_key();

        }

        /// <summary>
        /// Records the key under bizcode "18", which the matching KeyUp stores.
        /// </summary>
        private void txtShortKeyCallController_KeyDown(object sender, KeyEventArgs e)
        {


            convert2Key("18", e);
        }

        private void txtShortKeyCallController_KeyUp(object sender, KeyEventArgs e)
        {
            save_short_key();

        }
      
        /// <summary>
        /// Records the key under bizcode "19", which the matching KeyUp stores.
        /// </summary>
        private void txtShortKeyRestart_KeyDown(object sender, KeyEventArgs e)
        {

            convert2Key("19", e);
        }

        private void txtShortKeyRestart_KeyUp(object sender, KeyEventArgs e)
        {
            save_short_key();

        }

        /// <summary>
        /// Records the key under bizcode "20", which the matching KeyUp stores.
        /// </summary>
        private void txtShortKeyMuteSwitch_KeyDown(object sender, KeyEventArgs e)
        {
            convert2Key("20", e);
        }

        private void txtShortKeyMuteSwitch_KeyUp(object sender, KeyEventArgs e)
        {
            save_short_key();

        }

        /// <summary>
        /// Records the key under bizcode "13", which the matching KeyUp stores.
        /// </summary>
        private void txtShortKeyStartScroll2_KeyDown(object sender, KeyEventArgs e)
        {

            convert2Key("13", e);
        }

        private void txtShortKeyStartScroll2_KeyUp(object sender, KeyEventArgs e)
        {
            save_short_key();

        }

        private void btnImportSrollStopMusic_Click(object sender, EventArgs e)
        { 
        }

        /// <summary>
        /// Same import steps as the background images, but it copies into logo\image and rebinds
        /// only the logo box. ReloadLogoImages leaves the box unbound if the schema has no logo
        /// image.
        /// </summary>
        private void btnImportLogoImage_Click(object sender, EventArgs e)
        {

            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "图片文件(Jpeg,gif,bmp,png)|*.jpg;*.jpeg;*.gif;*.bmp;*.png";
            dialog.Multiselect = true;//该值确定是否可以选择多个文件 
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string[] files = dialog.FileNames;
                string path = string.Format("{0}\\logo\\image", Application.StartupPath);
                Obremex.CommonLib.IO.Path.createFolder(path);

                string p;
                string file;
                    
                string curPath;

                Size size;
                foreach (string s in files)
                {
                    p = s.ToLower();
                    if (
                       p.EndsWith(".jpeg")
                       || p.EndsWith(".jpg")
                       || p.EndsWith(".gif")
                       || p.EndsWith(".png")
                       || p.EndsWith(".bmp")
                       )
                    {
                        file = Obremex.CommonLib.IO.Path.getFullFileName(s);
                        curPath = string.Format("{0}\\{1}", path, file);
                        if (!System.IO.File.Exists(curPath))
                        {
                            size = ImageHelper.getImageSize(s);
                            // Uses the same size limit as the background import: anything wider
                            // than 4096 or taller than 2048 is zoomed, and everything else is
                            // copied.
                            if (size.Width > 4096 || size.Height > 2048)
                            {
                                ImageHelper.Zoom(s, curPath, 4096, 0);
                            }
                            else
                            {
                                System.IO.File.Copy(s, curPath, true);
                            }
                        }
                    }
                }
                //加载
                ReloadLogoImages();

                MessageBox.Show("导入成功，您可以用其作为显示的背景了");
            }
        }

        /// <summary>
        /// KeyPreview is on, so the form sees key presses before its controls and forwards each one
        /// to the main form.
        /// </summary>
        private void SceneSettingForm2_KeyDown(object sender, KeyEventArgs e)
        {
            KeyEvent(e);
        }
        public void KeyEvent(KeyEventArgs e)
        {
            ParentForm.KeyEvent(e);
        }

        /// <summary>
        /// Imports into the banjiang folder and reselects the box, following the same steps as
        /// btnImportBGMusic_Click.
        /// </summary>
        private void btnImportBanJiangMusic_Click(object sender, EventArgs e)
        {
            string initDir = string.Format("{0}\\config\\music\\banjiang", Application.StartupPath);
            List<string> sPath = UIHelper.OpenFileDialog4Foloder("", "音乐文件(mp3、wav)|*.mp3;*.wav|所有文件|*.*", "请选择音乐文件", true, initDir);
            if (sPath.Count > 0)
            {
                string name = ImportMusicFile(sPath[0], initDir);
                UIHelper.BindFolder4ComboBox(cbxBanJiangMusic, initDir, "", cbxBanJiangMusic_SelectedIndexChanged, name);
                Mp3Manager.Instance.AsynPlay(sPath[0]);
            }
        }

        /// <summary>
        /// Stores the name for the banjiang stage and plays a preview from the banjiang folder.
        /// </summary>
        private void cbxBanJiangMusic_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbxBanJiangMusic.SelectedValue == null)
                return;
            {
                Global.CurSchema.BanJiangMusic.Name = cbxBanJiangMusic.SelectedValue.ToString();
                string path = string.Format("{0}\\config\\music\\banjiang\\{1}", Application.StartupPath, Global.CurSchema.BanJiangMusic.Name);
                Mp3Manager.Instance.AsynPlay(path);
            }
        }
        /// <summary>
        /// Binds the custom picture box to the custom_picture folder. When the schema has no custom
        /// image, it passes an empty name to preselect.
        /// </summary>
        private void ReloadCustomImages()
        {

            string imagePath = string.Format("{0}\\custom_picture", Application.StartupPath);
            string name = "";
            if (Global.CurSchema.CustomImage != null && Global.CurSchema.CustomImage.Image != null)
                name = Global.CurSchema.CustomImage.Image.Name;
            UIHelper.BindFolder4ComboBox(cbxCustomPicture, imagePath, "", cbxCustomPicture_SelectedIndexChanged, name);
        }
        /// <summary>
        /// Creates the custom image holder and its image as needed, so a schema without them can
        /// take a selection. It then stores the name and resets the schema.
        /// </summary>
        private void cbxCustomPicture_SelectedIndexChanged(object sender, EventArgs e)
        { 
            if (SchemaManager.Instance.CurrentSchema.CustomImage == null)
                SchemaManager.Instance.CurrentSchema.CustomImage = new LuckyCustomImage();
            if (cbxCustomPicture.SelectedValue != null)
            {
                if (SchemaManager.Instance.CurrentSchema.CustomImage.Image == null)
                    SchemaManager.Instance.CurrentSchema.CustomImage.Image = new LuckyImage();
                SchemaManager.Instance.CurrentSchema.CustomImage.Image.Name = cbxCustomPicture.SelectedValue.ToString();
                SchemaManager.Instance.CurrentSchema.Reset();
            }
        
        }

        /// <summary>
        /// Same import steps as the background images, but it copies into custom_picture and
        /// rebinds only the custom picture box.
        /// </summary>
        private void btnImportCustomImage_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "图片文件(Jpeg,gif,bmp,png)|*.jpg;*.jpeg;*.gif;*.bmp;*.png";
            dialog.Multiselect = true;//该值确定是否可以选择多个文件 
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string[] files = dialog.FileNames;
                string path = string.Format("{0}\\custom_picture", Application.StartupPath);
                Obremex.CommonLib.IO.Path.createFolder(path);

                string p;
                string file;

                string curPath;

                Size size;
                foreach (string s in files)
                {
                    p = s.ToLower();
                    if (
                       p.EndsWith(".jpeg")
                       || p.EndsWith(".jpg")
                       || p.EndsWith(".gif")
                       || p.EndsWith(".png")
                       || p.EndsWith(".bmp")
                       )
                    {
                        file = Obremex.CommonLib.IO.Path.getFullFileName(s);
                        curPath = string.Format("{0}\\{1}", path, file);
                        if (!System.IO.File.Exists(curPath))
                        {
                            size = ImageHelper.getImageSize(s);
                            if (size.Width > 4096 || size.Height > 2048)
                            {
                                ImageHelper.Zoom(s, curPath, 4096, 0);
                            }
                            else
                            {
                                System.IO.File.Copy(s, curPath, true);
                            }
                        }
                    }
                }
                //加载
                ReloadCustomImages();

                MessageBox.Show("导入成功，您可以用其作为显示的背景了");
            }
        }

        /// <summary>
        /// Makes copies of the one selected prize. It either uses one copy per caption from the
        /// form's list, or, if that list is empty, a numbered series built from a format. The
        /// copies go only into the grid, and the schema gets them when Save2CurrentSchema rebuilds
        /// the list.
        /// </summary>
        private void btnBatchCopy_Click(object sender, EventArgs e)
        {
            if (dgvLuckyItem.SelectedRows.Count != 1)
            {
                MessageBox.Show("一次只能批量复制一个现有项");
                return;
            }
            A a = new A();
            a.a = 2;
            a.Clone();
            LuckyItem item = dgvLuckyItem.SelectedRows[0].Tag as LuckyItem;
            if (item == null)
                return;
            UI.BatchCopyForm ff = new UI.BatchCopyForm();
            if (ff.ShowDialog() == DialogResult.OK)
            { 
                if (ff.listCaption.Count > 0)
                {
                    //识别名称
                    foreach (string caption in ff.listCaption)
                    {
                        // Each caption gets its own clone, so the copies do not share the source
                        // row's LuckyItem.
                        LuckyItem _item = item.Clone();
                        _item.Title.Caption = caption;
                        UpdateDGVR(_item);
                    }
                }
                else
                {
                    //批量导入
                    int count = ff.count;
                    string format = ff.format;
                    string origin = item.Title.Caption;
             
                    // "{*}" becomes the counter, which runs from 1 to count, and "{n}" becomes the
                    // source title. With format "{n}-{*}", title "X" and a count of 3, the copies
                    // are titled "X-1", "X-2" and "X-3". A count of 0 adds nothing.
                    for (int i = 1; i <= count; i++)
                    {
                        format = ff.format;
                        LuckyItem _item = item.Clone();
                        string _caption = format.Replace("{*}", i.ToString());
                        _caption = _caption.Replace("{n}", origin);
                        _item.Title.Caption = _caption; 
                        // Copies built from a format without "{*}" all get the same title, and
                        // Save2CurrentSchema then refuses to save them.
                        UpdateDGVR(_item);
                    }
                }
            }
        }


        private void btnBatchAdd_Click(object sender, EventArgs e)
        {
        }



    }
}
