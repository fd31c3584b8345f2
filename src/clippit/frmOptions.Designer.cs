namespace clippit
{
    partial class frmOptions
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblOne;
        private System.Windows.Forms.TextBox txtMaxClips;
        private System.Windows.Forms.TextBox txtWindowLen;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtMenuLen;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtMenuClips;
        private System.Windows.Forms.Label label3;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOptions));
            this.lblOne = new System.Windows.Forms.Label();
            this.txtMaxClips = new System.Windows.Forms.TextBox();
            this.txtWindowLen = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtMenuLen = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtMenuClips = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblOne
            // 
            this.lblOne.AutoSize = true;
            this.lblOne.Location = new System.Drawing.Point(12, 9);
            this.lblOne.Name = "lblOne";
            this.lblOne.Size = new System.Drawing.Size(167, 13);
            this.lblOne.TabIndex = 0;
            this.lblOne.Text = "Maximum number of Clips to store:";
            // 
            // txtMaxClips
            // 
            this.txtMaxClips.Location = new System.Drawing.Point(235, 6);
            this.txtMaxClips.Name = "txtMaxClips";
            this.txtMaxClips.Size = new System.Drawing.Size(100, 20);
            this.txtMaxClips.TabIndex = 1;
            this.txtMaxClips.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtMaxClips.TextChanged += new System.EventHandler(this.txtMaxClips_TextChanged);
            // 
            // txtWindowLen
            // 
            this.txtWindowLen.Location = new System.Drawing.Point(235, 32);
            this.txtWindowLen.Name = "txtWindowLen";
            this.txtWindowLen.Size = new System.Drawing.Size(100, 20);
            this.txtWindowLen.TabIndex = 3;
            this.txtWindowLen.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtWindowLen.TextChanged += new System.EventHandler(this.txtWindowLen_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(206, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Maximum displayed text length in Window:";
            // 
            // txtMenuLen
            // 
            this.txtMenuLen.Location = new System.Drawing.Point(235, 58);
            this.txtMenuLen.Name = "txtMenuLen";
            this.txtMenuLen.Size = new System.Drawing.Size(100, 20);
            this.txtMenuLen.TabIndex = 5;
            this.txtMenuLen.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtMenuLen.TextChanged += new System.EventHandler(this.txtMenuLen_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 61);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(194, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Maximum displayed text length in Menu:";
            // 
            // txtMenuClips
            // 
            this.txtMenuClips.Location = new System.Drawing.Point(235, 84);
            this.txtMenuClips.Name = "txtMenuClips";
            this.txtMenuClips.Size = new System.Drawing.Size(100, 20);
            this.txtMenuClips.TabIndex = 7;
            this.txtMenuClips.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtMenuClips.TextChanged += new System.EventHandler(this.txtMenuClips_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 87);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(217, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Maximum number of Clips to display in Menu:";
            // 
            // frmOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(350, 115);
            this.Controls.Add(this.txtMenuClips);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtMenuLen);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtWindowLen);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtMaxClips);
            this.Controls.Add(this.lblOne);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmOptions";
            this.Text = "clippit Options";
            this.Load += new System.EventHandler(this.frmOptions_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmOptions_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
