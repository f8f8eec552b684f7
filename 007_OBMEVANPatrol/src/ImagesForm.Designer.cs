namespace OBMEVAN.Patrol
{
    partial class ImagesForm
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
            this.lab_Wait = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lab_Wait
            // 
            this.lab_Wait.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lab_Wait.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold);
            this.lab_Wait.ForeColor = System.Drawing.Color.White;
            this.lab_Wait.Name = "lab_Wait";
            this.lab_Wait.TabIndex = 0;
            this.lab_Wait.Text = "正在处理，请稍候...";
            this.lab_Wait.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ImagesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DimGray;
            this.ClientSize = new System.Drawing.Size(300, 120);
            this.Controls.Add(this.lab_Wait);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ImagesForm";
            this.Opacity = 0.6D;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lab_Wait;
    }
}
