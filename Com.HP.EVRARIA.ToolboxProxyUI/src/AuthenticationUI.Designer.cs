namespace Com.HP.EVRARIA.ToolboxProxyUI
{
    partial class AuthenticationUI
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AuthenticationUI));
            this.AuthIcon = new System.Windows.Forms.PictureBox();
            this.AuthHeader = new System.Windows.Forms.TextBox();
            this.AuthUserLabel = new System.Windows.Forms.Label();
            this.AuthPwdLabel = new System.Windows.Forms.Label();
            this.AuthUserEntry = new System.Windows.Forms.TextBox();
            this.AuthPwdEntry = new System.Windows.Forms.TextBox();
            this.AuthOk = new System.Windows.Forms.Button();
            this.AuthCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.AuthIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // AuthIcon
            // 
            this.AuthIcon.Image = ((System.Drawing.Image)(resources.GetObject("AuthIcon.Image")));
            this.AuthIcon.Location = new System.Drawing.Point(13, 13);
            this.AuthIcon.Name = "AuthIcon";
            this.AuthIcon.Size = new System.Drawing.Size(32, 32);
            this.AuthIcon.TabIndex = 0;
            this.AuthIcon.TabStop = false;
            // 
            // AuthHeader
            // 
            this.AuthHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.AuthHeader.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.AuthHeader.CausesValidation = false;
            this.AuthHeader.Cursor = System.Windows.Forms.Cursors.Default;
            this.AuthHeader.Location = new System.Drawing.Point(66, 14);
            this.AuthHeader.Multiline = true;
            this.AuthHeader.Name = "AuthHeader";
            this.AuthHeader.ReadOnly = true;
            this.AuthHeader.ShortcutsEnabled = false;
            this.AuthHeader.Size = new System.Drawing.Size(627, 31);
            this.AuthHeader.TabIndex = 1;
            this.AuthHeader.TabStop = false;
            this.AuthHeader.Text = "Username and password are being requested by the device. The site says : \"HP LaserJet device (password only, no username required)\"";
            // 
            // AuthUserLabel
            // 
            this.AuthUserLabel.AutoSize = true;
            this.AuthUserLabel.Location = new System.Drawing.Point(13, 62);
            this.AuthUserLabel.Name = "AuthUserLabel";
            this.AuthUserLabel.Size = new System.Drawing.Size(131, 13);
            this.AuthUserLabel.TabIndex = 2;
            this.AuthUserLabel.Text = "User Name:User Name: :  ";
            // 
            // AuthPwdLabel
            // 
            this.AuthPwdLabel.AutoSize = true;
            this.AuthPwdLabel.Location = new System.Drawing.Point(13, 89);
            this.AuthPwdLabel.Name = "AuthPwdLabel";
            this.AuthPwdLabel.Size = new System.Drawing.Size(56, 13);
            this.AuthPwdLabel.TabIndex = 3;
            this.AuthPwdLabel.Text = "Password:";
            // 
            // AuthUserEntry
            // 
            this.AuthUserEntry.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.AuthUserEntry.Location = new System.Drawing.Point(139, 58);
            this.AuthUserEntry.Name = "AuthUserEntry";
            this.AuthUserEntry.Size = new System.Drawing.Size(554, 20);
            this.AuthUserEntry.TabIndex = 4;
            // 
            // AuthPwdEntry
            // 
            this.AuthPwdEntry.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.AuthPwdEntry.Location = new System.Drawing.Point(139, 85);
            this.AuthPwdEntry.Name = "AuthPwdEntry";
            this.AuthPwdEntry.PasswordChar = '*';
            this.AuthPwdEntry.Size = new System.Drawing.Size(554, 20);
            this.AuthPwdEntry.TabIndex = 5;
            // 
            // AuthOk
            // 
            this.AuthOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.AuthOk.Location = new System.Drawing.Point(268, 120);
            this.AuthOk.Name = "AuthOk";
            this.AuthOk.Size = new System.Drawing.Size(75, 23);
            this.AuthOk.TabIndex = 6;
            this.AuthOk.Text = "OK";
            this.AuthOk.UseVisualStyleBackColor = true;
            // 
            // AuthCancel
            // 
            this.AuthCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.AuthCancel.Location = new System.Drawing.Point(361, 120);
            this.AuthCancel.Name = "AuthCancel";
            this.AuthCancel.Size = new System.Drawing.Size(75, 23);
            this.AuthCancel.TabIndex = 7;
            this.AuthCancel.Text = "Cancel";
            this.AuthCancel.UseVisualStyleBackColor = true;
            // 
            // AuthenticationUI
            // 
            this.AcceptButton = this.AuthOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.AuthCancel;
            this.ClientSize = new System.Drawing.Size(705, 152);
            this.Controls.Add(this.AuthCancel);
            this.Controls.Add(this.AuthOk);
            this.Controls.Add(this.AuthPwdEntry);
            this.Controls.Add(this.AuthUserEntry);
            this.Controls.Add(this.AuthPwdLabel);
            this.Controls.Add(this.AuthUserLabel);
            this.Controls.Add(this.AuthHeader);
            this.Controls.Add(this.AuthIcon);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AuthenticationUI";
            this.Text = "Authentication Required";
            ((System.ComponentModel.ISupportInitialize)(this.AuthIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox AuthIcon;
        private System.Windows.Forms.TextBox AuthHeader;
        private System.Windows.Forms.Label AuthUserLabel;
        private System.Windows.Forms.Label AuthPwdLabel;
        private System.Windows.Forms.TextBox AuthUserEntry;
        private System.Windows.Forms.TextBox AuthPwdEntry;
        private System.Windows.Forms.Button AuthOk;
        private System.Windows.Forms.Button AuthCancel;
    }
}
