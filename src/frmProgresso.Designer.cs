namespace Atualizacao
{
    partial class frmProgresso
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.DownloadLbl = new System.Windows.Forms.Label();
            this.DownloadPrb = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // DownloadLbl
            // 
            this.DownloadLbl.AutoSize = true;
            this.DownloadLbl.Location = new System.Drawing.Point(4, 4);
            this.DownloadLbl.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.DownloadLbl.Name = "DownloadLbl";
            this.DownloadLbl.Size = new System.Drawing.Size(76, 13);
            this.DownloadLbl.TabIndex = 0;
            this.DownloadLbl.Text = "Carregando...";
            // 
            // DownloadPrb
            // 
            this.DownloadPrb.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DownloadPrb.Location = new System.Drawing.Point(4, 20);
            this.DownloadPrb.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.DownloadPrb.Name = "DownloadPrb";
            this.DownloadPrb.Size = new System.Drawing.Size(452, 16);
            this.DownloadPrb.TabIndex = 1;
            // 
            // frmProgresso
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(459, 39);
            this.Controls.Add(this.DownloadPrb);
            this.Controls.Add(this.DownloadLbl);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Name = "frmProgresso";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Download";
            this.Load += Download_Load;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label DownloadLbl;
        private System.Windows.Forms.ProgressBar DownloadPrb;
    }
}
