namespace Torvoza.Eip
{
    partial class AssignScalarListImportForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(global::Torvoza.Eip.AssignScalarListImportForm));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            this.sltAssignScalar = new Torvoza.Controls.SelectControl();
            this.dgDetail = new Torvoza.Controls.DevGridControl();
            this.gvDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.deDate = new DevExpress.XtraEditors.DateEdit();
            this.sltWarehouse = new Torvoza.Controls.SelectControl();
            this.btnAuto = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuContext)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sltAssignScalar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sltWarehouse.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.Images.SetKeyName(0, "First");
            this.imageList1.Images.SetKeyName(1, "Previous");
            this.imageList1.Images.SetKeyName(2, "Next");
            this.imageList1.Images.SetKeyName(3, "Last");
            this.imageList1.Images.SetKeyName(4, "New");
            this.imageList1.Images.SetKeyName(5, "Modify");
            this.imageList1.Images.SetKeyName(6, "Delete");
            this.imageList1.Images.SetKeyName(7, "Save");
            this.imageList1.Images.SetKeyName(8, "Cancel");
            this.imageList1.Images.SetKeyName(9, "Find");
            this.imageList1.Images.SetKeyName(10, "Print");
            this.imageList1.Images.SetKeyName(11, "Post");
            this.imageList1.Images.SetKeyName(12, "Exit");
            this.imageList1.Images.SetKeyName(13, "GoodsSize");
            this.imageList1.Images.SetKeyName(14, "Info");
            this.imageList1.Images.SetKeyName(15, "Barcode");
            this.imageList1.Images.SetKeyName(16, "Copy");
            this.imageList1.Images.SetKeyName(17, "Export");
            this.imageList1.Images.SetKeyName(18, "Import");
            this.imageList1.Images.SetKeyName(19, "AssignSize");
            this.imageList1.Images.SetKeyName(20, "Disabled");
            this.imageList1.Images.SetKeyName(21, "Charge");
            // 
            // sltAssignScalar
            // 
            this.sltAssignScalar.CurrentRow = null;
            this.sltAssignScalar.DataSource = null;
            this.sltAssignScalar.Display = "";
            this.sltAssignScalar.DisplayMember = "";
            this.sltAssignScalar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sltAssignScalar.EditValue = "";
            this.sltAssignScalar.EnterMoveNextControl = true;
            this.sltAssignScalar.Location = new System.Drawing.Point(214, 3);
            this.sltAssignScalar.Name = "sltAssignScalar";
            this.sltAssignScalar.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F4), serializableAppearanceObject1, "", null, null, true)});
            this.sltAssignScalar.Properties.ReadOnly = true;
            this.sltAssignScalar.Separator = "/";
            this.sltAssignScalar.Size = new System.Drawing.Size(131, 20);
            this.sltAssignScalar.TabIndex = 37;
            this.sltAssignScalar.Value = "";
            this.sltAssignScalar.ValueMember = "";
            // 
            // dgDetail
            // 
            this.dgDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgDetail.Location = new System.Drawing.Point(0, 61);
            this.dgDetail.MainView = this.gvDetail;
            this.dgDetail.Name = "dgDetail";
            this.dgDetail.Size = new System.Drawing.Size(763, 378);
            this.dgDetail.TabIndex = 31;
            this.dgDetail.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvDetail});
            this.dgDetail.DataSourceChanged += new System.EventHandler(this.dgDetail_DataSourceChanged);
            // 
            // gvDetail
            // 
            this.gvDetail.GridControl = this.dgDetail;
            this.gvDetail.Name = "gvDetail";
            this.gvDetail.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.Click;
            this.gvDetail.OptionsNavigation.EnterMoveNextColumn = true;
            this.gvDetail.OptionsView.ColumnAutoWidth = false;
            this.gvDetail.OptionsView.ShowFooter = true;
            this.gvDetail.OptionsView.ShowGroupPanel = false;
            this.gvDetail.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gvDetail_RowCellStyle);
            this.gvDetail.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gvDetail_CellValueChanged);
            // 
            // deDate
            // 
            this.deDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.deDate.EditValue = null;
            this.deDate.Location = new System.Drawing.Point(388, 3);
            this.deDate.Name = "deDate";
            this.deDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.deDate.Size = new System.Drawing.Size(131, 20);
            this.deDate.TabIndex = 36;
            // 
            // sltWarehouse
            // 
            this.sltWarehouse.CurrentRow = null;
            this.sltWarehouse.DataSource = null;
            this.sltWarehouse.Display = "";
            this.sltWarehouse.DisplayMember = "";
            this.sltWarehouse.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sltWarehouse.EditValue = "";
            this.sltWarehouse.EnterMoveNextControl = true;
            this.sltWarehouse.Location = new System.Drawing.Point(40, 3);
            this.sltWarehouse.Name = "sltWarehouse";
            this.sltWarehouse.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F4), serializableAppearanceObject2, "", null, null, true)});
            this.sltWarehouse.Separator = "/";
            this.sltWarehouse.Size = new System.Drawing.Size(131, 20);
            this.sltWarehouse.TabIndex = 35;
            this.sltWarehouse.Value = "";
            this.sltWarehouse.ValueMember = "";
            this.sltWarehouse.Validating += new System.ComponentModel.CancelEventHandler(this.sltWarehouse_Validating);
            // 
            // btnAuto
            // 
            this.btnAuto.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnAuto.Location = new System.Drawing.Point(544, 2);
            this.btnAuto.Name = "btnAuto";
            this.btnAuto.Size = new System.Drawing.Size(75, 26);
            this.btnAuto.TabIndex = 38;
            this.btnAuto.Text = "  刷新  ";
            this.btnAuto.Click += new System.EventHandler(this.btnAuto_Click);
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.btnAuto);
            this.panelControl1.Controls.Add(this.tableLayoutPanel1);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 31);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(763, 30);
            this.panelControl1.TabIndex = 4;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 7;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.sltWarehouse, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.sltAssignScalar, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.deDate, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.label3, 4, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(542, 26);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Right;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 25);
            this.label1.TabIndex = 38;
            this.label1.Text = "仓库";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Right;
            this.label2.Location = new System.Drawing.Point(177, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(31, 25);
            this.label2.TabIndex = 38;
            this.label2.Text = "额度";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = System.Windows.Forms.DockStyle.Right;
            this.label3.Location = new System.Drawing.Point(351, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(31, 25);
            this.label3.TabIndex = 38;
            this.label3.Text = "日期";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // AssignScalarListImportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(763, 466);
            this.Controls.Add(this.dgDetail);
            this.Controls.Add(this.panelControl1);
            this.Name = "AssignScalarListImportForm";
            this.Text = "期初额度导入";
            this.Load += new System.EventHandler(this.AssignScalarListImportForm_Load);
            this.Controls.SetChildIndex(this.panelControl1, 0);
            this.Controls.SetChildIndex(this.dgDetail, 0);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuContext)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sltAssignScalar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sltWarehouse.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.DateEdit deDate;
        private Controls.SelectControl sltWarehouse;
        private Controls.DevGridControl dgDetail;
        private DevExpress.XtraGrid.Views.Grid.GridView gvDetail;
        private Controls.SelectControl sltAssignScalar;
        private DevExpress.XtraEditors.SimpleButton btnAuto;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
    }
}
