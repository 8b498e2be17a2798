namespace BeldaFen
{
    partial class PrintModesControl
    {
        /// <summary>
        /// Set when any setting of that paper type changed; the handlers set them.
        /// </summary>
        private bool _HPMatte200Changed;
        private bool _HPCover200Changed;
        private bool _HPGlossy220Changed;

        private System.ComponentModel.IContainer components = null;

        public PrintModesControl()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonApply = new System.Windows.Forms.Button();
            this.comboBox_Fusing_HPMatte200 = NewComboBox("comboBox_Fusing_HPMatte200");
            this.comboBox_Transfer_HPMatte200 = NewComboBox("comboBox_Transfer_HPMatte200");
            this.comboBox_DuplexTransfer_HPMatte200 = NewComboBox("comboBox_DuplexTransfer_HPMatte200");
            this.comboBox_Toner_HPMatte200 = NewComboBox("comboBox_Toner_HPMatte200");
            this.comboBox_Discharge_HPMatte200 = NewComboBox("comboBox_Discharge_HPMatte200");
            this.comboBox_Fusing_HPCover200 = NewComboBox("comboBox_Fusing_HPCover200");
            this.comboBox_Transfer_HPCover200 = NewComboBox("comboBox_Transfer_HPCover200");
            this.comboBox_DuplexTransfer_HPCover200 = NewComboBox("comboBox_DuplexTransfer_HPCover200");
            this.comboBox_Toner_HPCover200 = NewComboBox("comboBox_Toner_HPCover200");
            this.comboBox_Discharge_HPCover200 = NewComboBox("comboBox_Discharge_HPCover200");
            this.comboBox_Fusing_HPGlossy220 = NewComboBox("comboBox_Fusing_HPGlossy220");
            this.comboBox_Transfer_HPGlossy220 = NewComboBox("comboBox_Transfer_HPGlossy220");
            this.comboBox_DuplexTransfer_HPGlossy220 = NewComboBox("comboBox_DuplexTransfer_HPGlossy220");
            this.comboBox_Toner_HPGlossy220 = NewComboBox("comboBox_Toner_HPGlossy220");
            this.comboBox_Discharge_HPGlossy220 = NewComboBox("comboBox_Discharge_HPGlossy220");
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1: a row per setting, a column per paper type
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(8, 8);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Controls.Add(NewLabel("HPMatte200"), 1, 0);
            this.tableLayoutPanel1.Controls.Add(NewLabel("HPCover200"), 2, 0);
            this.tableLayoutPanel1.Controls.Add(NewLabel("HPGlossy220"), 3, 0);
            this.tableLayoutPanel1.Controls.Add(NewLabel("Fusing"), 0, 1);
            this.tableLayoutPanel1.Controls.Add(NewLabel("Transfer"), 0, 2);
            this.tableLayoutPanel1.Controls.Add(NewLabel("Duplex Transfer"), 0, 3);
            this.tableLayoutPanel1.Controls.Add(NewLabel("Toner"), 0, 4);
            this.tableLayoutPanel1.Controls.Add(NewLabel("Discharge"), 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.comboBox_Fusing_HPMatte200, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.comboBox_Transfer_HPMatte200, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.comboBox_DuplexTransfer_HPMatte200, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.comboBox_Toner_HPMatte200, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.comboBox_Discharge_HPMatte200, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.comboBox_Fusing_HPCover200, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.comboBox_Transfer_HPCover200, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.comboBox_DuplexTransfer_HPCover200, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.comboBox_Toner_HPCover200, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.comboBox_Discharge_HPCover200, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.comboBox_Fusing_HPGlossy220, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.comboBox_Transfer_HPGlossy220, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.comboBox_DuplexTransfer_HPGlossy220, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.comboBox_Toner_HPGlossy220, 3, 4);
            this.tableLayoutPanel1.Controls.Add(this.comboBox_Discharge_HPGlossy220, 3, 5);
            // 
            // buttonApply: Apply, enabled once a setting changed
            // 
            this.buttonApply.Enabled = false;
            this.buttonApply.Location = new System.Drawing.Point(8, 200);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(75, 23);
            this.buttonApply.TabIndex = 1;
            this.buttonApply.Text = "Apply";
            this.buttonApply.UseVisualStyleBackColor = true;
            // 
            // the handlers, wired after the combo boxes show their first value
            // 
            this.comboBox_Fusing_HPMatte200.SelectedIndexChanged += new System.EventHandler(this.comboBox_Fusing_HPMatte200_SelectedIndexChanged);
            this.comboBox_Transfer_HPMatte200.SelectedIndexChanged += new System.EventHandler(this.comboBox_Transfer_HPMatte200_SelectedIndexChanged);
            this.comboBox_DuplexTransfer_HPMatte200.SelectedIndexChanged += new System.EventHandler(this.comboBox_DuplexTransfer_HPMatte200_SelectedIndexChanged);
            this.comboBox_Toner_HPMatte200.SelectedIndexChanged += new System.EventHandler(this.comboBox_Toner_HPMatte200_SelectedIndexChanged);
            this.comboBox_Discharge_HPMatte200.SelectedIndexChanged += new System.EventHandler(this.comboBox_Discharge_HPMatte200_SelectedIndexChanged);
            this.comboBox_Fusing_HPCover200.SelectedIndexChanged += new System.EventHandler(this.comboBox_Fusing_HPCover200_SelectedIndexChanged);
            this.comboBox_Transfer_HPCover200.SelectedIndexChanged += new System.EventHandler(this.comboBox_Transfer_HPCover200_SelectedIndexChanged);
            this.comboBox_DuplexTransfer_HPCover200.SelectedIndexChanged += new System.EventHandler(this.comboBox_DuplexTransfer_HPCover200_SelectedIndexChanged);
            this.comboBox_Toner_HPCover200.SelectedIndexChanged += new System.EventHandler(this.comboBox_Toner_HPCover200_SelectedIndexChanged);
            this.comboBox_Discharge_HPCover200.SelectedIndexChanged += new System.EventHandler(this.comboBox_Discharge_HPCover200_SelectedIndexChanged);
            this.comboBox_Fusing_HPGlossy220.SelectedIndexChanged += new System.EventHandler(this.comboBox_Fusing_HPGlossy220_SelectedIndexChanged);
            this.comboBox_Transfer_HPGlossy220.SelectedIndexChanged += new System.EventHandler(this.comboBox_Transfer_HPGlossy220_SelectedIndexChanged);
            this.comboBox_DuplexTransfer_HPGlossy220.SelectedIndexChanged += new System.EventHandler(this.comboBox_DuplexTransfer_HPGlossy220_SelectedIndexChanged);
            this.comboBox_Toner_HPGlossy220.SelectedIndexChanged += new System.EventHandler(this.comboBox_Toner_HPGlossy220_SelectedIndexChanged);
            this.comboBox_Discharge_HPGlossy220.SelectedIndexChanged += new System.EventHandler(this.comboBox_Discharge_HPGlossy220_SelectedIndexChanged);
            // 
            // PrintModesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.buttonApply);
            this.Name = "PrintModesControl";
            this.Size = new System.Drawing.Size(560, 240);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// A drop-down list of the setting's values. The device's values are not known here, so
        /// it offers placeholders and shows the first.
        /// </summary>
        private static System.Windows.Forms.ComboBox NewComboBox(string name)
        {
            System.Windows.Forms.ComboBox comboBox = new System.Windows.Forms.ComboBox();
            comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBox.Items.AddRange(new object[] { "Value 1", "Value 2", "Value 3" });
            comboBox.SelectedIndex = 0;
            comboBox.Name = name;
            comboBox.Size = new System.Drawing.Size(121, 21);
            return comboBox;
        }

        private static System.Windows.Forms.Label NewLabel(string text)
        {
            System.Windows.Forms.Label label = new System.Windows.Forms.Label();
            label.AutoSize = true;
            label.Text = text;
            return label;
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button buttonApply;
        private System.Windows.Forms.ComboBox comboBox_Fusing_HPMatte200;
        private System.Windows.Forms.ComboBox comboBox_Transfer_HPMatte200;
        private System.Windows.Forms.ComboBox comboBox_DuplexTransfer_HPMatte200;
        private System.Windows.Forms.ComboBox comboBox_Toner_HPMatte200;
        private System.Windows.Forms.ComboBox comboBox_Discharge_HPMatte200;
        private System.Windows.Forms.ComboBox comboBox_Fusing_HPCover200;
        private System.Windows.Forms.ComboBox comboBox_Transfer_HPCover200;
        private System.Windows.Forms.ComboBox comboBox_DuplexTransfer_HPCover200;
        private System.Windows.Forms.ComboBox comboBox_Toner_HPCover200;
        private System.Windows.Forms.ComboBox comboBox_Discharge_HPCover200;
        private System.Windows.Forms.ComboBox comboBox_Fusing_HPGlossy220;
        private System.Windows.Forms.ComboBox comboBox_Transfer_HPGlossy220;
        private System.Windows.Forms.ComboBox comboBox_DuplexTransfer_HPGlossy220;
        private System.Windows.Forms.ComboBox comboBox_Toner_HPGlossy220;
        private System.Windows.Forms.ComboBox comboBox_Discharge_HPGlossy220;
    }
}
