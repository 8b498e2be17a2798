namespace Com.HP.EVRARIA.ToolboxProxyUI
{
  using System.ComponentModel;
  using System.Resources;

  public partial class ToolboxProxyUI
  {
    private AxSHDocVw.AxWebBrowser axWebBrowser1;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(ToolboxProxyUI));
      this.axWebBrowser1 = new AxSHDocVw.AxWebBrowser();
      ((ISupportInitialize)(this.axWebBrowser1)).BeginInit();
      this.SuspendLayout();
      // 
      // axWebBrowser1
      // 
      this.axWebBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.axWebBrowser1.Enabled = true;
      this.axWebBrowser1.Location = new System.Drawing.Point(0, 0);
      this.axWebBrowser1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWebBrowser1.OcxState")));
      this.axWebBrowser1.Size = new System.Drawing.Size(825, 495);
      this.axWebBrowser1.TabIndex = 0;
      // 
      // ToolboxProxyUI
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(825, 495);
      this.Controls.Add(this.axWebBrowser1);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "ToolboxProxyUI";
      this.Text = "IDS_TBP_Title";
      ((ISupportInitialize)(this.axWebBrowser1)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

  }
}
