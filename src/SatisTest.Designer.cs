namespace ObraVan
{
    partial class SatisTest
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
            this.rcJson = new System.Windows.Forms.RichTextBox();
            this.btnHesapla = new System.Windows.Forms.Button();
            this.rcSonuc = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // rcJson
            // 
            this.rcJson.Location = new System.Drawing.Point(12, 12);
            this.rcJson.Name = "rcJson";
            this.rcJson.Size = new System.Drawing.Size(594, 724);
            this.rcJson.TabIndex = 0;
            this.rcJson.Text = "";
            // 
            // btnHesapla
            // 
            this.btnHesapla.Location = new System.Drawing.Point(613, 24);
            this.btnHesapla.Name = "btnHesapla";
            this.btnHesapla.Size = new System.Drawing.Size(98, 58);
            this.btnHesapla.TabIndex = 1;
            this.btnHesapla.Text = "Hesapla";
            this.btnHesapla.UseVisualStyleBackColor = true;
            this.btnHesapla.Click += new System.EventHandler(this.btnHesapla_Click);
            // 
            // rcSonuc
            // 
            this.rcSonuc.Location = new System.Drawing.Point(913, 24);
            this.rcSonuc.Name = "rcSonuc";
            this.rcSonuc.Size = new System.Drawing.Size(300, 479);
            this.rcSonuc.TabIndex = 2;
            this.rcSonuc.Text = "";
            // 
            // SatisTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1249, 748);
            this.Controls.Add(this.rcSonuc);
            this.Controls.Add(this.btnHesapla);
            this.Controls.Add(this.rcJson);
            this.Name = "SatisTest";
            this.Text = "SatisTest";
            this.ResumeLayout(false);

        }
    }
}
