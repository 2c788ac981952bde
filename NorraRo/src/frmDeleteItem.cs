using System;
using System.Data;
using System.Windows.Forms;

namespace NorraRo
{
    /// <summary>
    /// Order list where a tapped dish, or a tapped special request, is deleted after a Yes.
    /// </summary>
    public partial class frmDeleteItem : frmOrderDetail
    {
        public string Message = "";

        public frmDeleteItem()
        {
            InitializeComponent();
        }

        private void frmDeleteItem_Load(object sender, EventArgs e)
        {
            lblMsg.Text = Message;
            Temp.ttsSkip();
            Temp.tts(lblMsg.Text, Temp.mary);
        }

        protected override void OnListBnClick(object sender, EventArgs e)
        {
            Button bn = (Button)sender;
            Temp.ttsSkip();
            frmMessageBox frmMsg = new frmMessageBox();
            frmMsg.Message = "Delete " + bn.Text.Trim() + " ?";
            if (frmMsg.ShowDialog() == DialogResult.Yes)
            {
                if (bn.Tag.ToString() == "0")
                {
                    // A dish line: select it alone and set its quantity to 0, which deletes it.
                    ClearFlag();
                    revbut(int.Parse(bn.Name));
                    setquan = 0;
                    SearchModifiedDish(new modifier(setmodifier));
                }
                else
                {
                    // A special line: its name is the filter of its rows, its tag the dish index.
                    foreach (DataRow row in Temp.SpecialDetailTemp.Select(bn.Name))
                        Temp.SpecialDetailTemp.Rows.Remove(row);
                    Temp.SpecialDetailTemp.AcceptChanges();
                    RecaculateFee(int.Parse(bn.Tag.ToString()));
                }
                ShowList();
            }
            frmMsg.Dispose();
        }
    }
}
