namespace MdbExecute
{
    partial class MainForm
    {
        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.panelButtons = new System.Windows.Forms.Panel();
            this.simpleButtonOpen = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonExecute = new DevExpress.XtraEditors.SimpleButton();
            this.treeListEx1 = new MdbExecute.TreeListEx();
            this.memoEdit1 = new DevExpress.XtraEditors.MemoEdit();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            this.panelButtons.Controls.Add(this.simpleButtonExecute);
            this.panelButtons.Controls.Add(this.simpleButtonOpen);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(800, 36);
            this.simpleButtonOpen.Image = global::MdbExecute.Properties.Resources.NewDataSource_16x16;
            this.simpleButtonOpen.Location = new System.Drawing.Point(6, 6);
            this.simpleButtonOpen.Name = "simpleButtonOpen";
            this.simpleButtonOpen.Size = new System.Drawing.Size(90, 24);
            this.simpleButtonOpen.Text = "開く";
            this.simpleButtonOpen.Click += new System.EventHandler(this.simpleButtonOpen_Click);
            this.simpleButtonExecute.Image = global::MdbExecute.Properties.Resources.Action_Inline_New;
            this.simpleButtonExecute.Location = new System.Drawing.Point(102, 6);
            this.simpleButtonExecute.Name = "simpleButtonExecute";
            this.simpleButtonExecute.Size = new System.Drawing.Size(90, 24);
            this.simpleButtonExecute.Text = "実行";
            this.simpleButtonExecute.Click += new System.EventHandler(this.simpleButtonExecute_Click);
            this.treeListEx1.Dock = System.Windows.Forms.DockStyle.Left;
            this.treeListEx1.KeyFieldName = "ID";
            this.treeListEx1.Name = "treeListEx1";
            this.treeListEx1.ParentFieldName = "ParentID";
            this.treeListEx1.Size = new System.Drawing.Size(200, 564);
            this.memoEdit1.Dock = System.Windows.Forms.DockStyle.Top;
            this.memoEdit1.Name = "memoEdit1";
            this.memoEdit1.Size = new System.Drawing.Size(600, 150);
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Name = "gridControl1";
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.memoEdit1);
            this.Controls.Add(this.treeListEx1);
            this.Controls.Add(this.panelButtons);
            this.Name = "MainForm";
            this.Text = "MdbExecute";
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelButtons;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOpen;
        private DevExpress.XtraEditors.SimpleButton simpleButtonExecute;
        private MdbExecute.TreeListEx treeListEx1;
        private DevExpress.XtraEditors.MemoEdit memoEdit1;
        private DevExpress.XtraGrid.GridControl gridControl1;
    }
}
