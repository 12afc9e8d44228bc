/*
 * A dialog with a category tree on the left and an item list on the right. Its constructor calls
 * OemHelper.forceOem before building the controls.
 */
using System;
using System.Windows.Forms;
using Obremex.LuckyDraw;
using Obremex.CommonLib.App;
namespace Obremex.LuckyDraw.Schema
{
    public partial class SelectSchemaForm : Form
    {
 
        public SelectSchemaForm()
        {
            OemHelper.forceOem();
            InitializeComponent();
        }

        private void SelectSchemaForm_Load(object sender, EventArgs e)
        {
            
        }

         

        private void tvCategory_AfterSelect(object sender, TreeViewEventArgs e)
        {
           
        }
    }
}
