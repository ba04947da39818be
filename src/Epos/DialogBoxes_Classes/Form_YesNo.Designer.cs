namespace DataModel.DialogBoxes_Classes
{
    partial class Form_YesNo
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override System.Windows.Forms.CreateParams CreateParams
        {
            get
            {
                var cp = base.CreateParams;
                cp.ExStyle |= 0x02000000;
                return cp;
            }
        }
        private Panel panel1;
        private Panel panel2;
        private Label label1;
        private Label label2;
        private Button btnYes;
        private Button btnNo;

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
            panel1 = new Panel();
            btnNo = new Button();
            btnYes = new Button();
            label2 = new Label();
            panel2 = new Panel();
            label1 = new Label();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackColor = Color.White;
            panel1.Controls.Add(btnNo);
            panel1.Controls.Add(btnYes);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(panel2);
            panel1.Location = new Point(4, 3);
            panel1.Name = "panel1";
            panel1.Size = new Size(430, 220);
            panel1.TabIndex = 0;
            // 
            // btnNo
            // 
            btnNo.BackColor = Color.FromArgb(192, 0, 0);
            btnNo.FlatAppearance.BorderColor = Color.Black;
            btnNo.FlatAppearance.BorderSize = 2;
            btnNo.FlatStyle = FlatStyle.Flat;
            btnNo.Font = new Font("Segoe UI", 14.25F);
            btnNo.ForeColor = Color.White;
            btnNo.Location = new Point(310, 155);
            btnNo.Name = "btnNo";
            btnNo.Size = new Size(110, 55);
            btnNo.TabIndex = 2;
            btnNo.Text = "No";
            btnNo.UseVisualStyleBackColor = false;
            btnNo.Click += btnNo_Click;
            // 
            // btnYes
            // 
            btnYes.BackColor = Color.FromArgb(1, 175, 166);
            btnYes.FlatAppearance.BorderColor = Color.Black;
            btnYes.FlatAppearance.BorderSize = 2;
            btnYes.FlatStyle = FlatStyle.Flat;
            btnYes.Font = new Font("Segoe UI", 14.25F);
            btnYes.ForeColor = Color.White;
            btnYes.Location = new Point(190, 155);
            btnYes.Name = "btnYes";
            btnYes.Size = new Size(110, 55);
            btnYes.TabIndex = 1;
            btnYes.Text = "Yes";
            btnYes.UseVisualStyleBackColor = false;
            btnYes.Click += btnYes_Click;
            // 
            // label2
            // 
            label2.Font = new Font("Segoe UI", 14.25F);
            label2.Location = new Point(10, 60);
            label2.Name = "label2";
            label2.Size = new Size(410, 85);
            label2.TabIndex = 0;
            label2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel2
            // 
            panel2.BackColor = Color.FromArgb(24, 65, 95);
            panel2.Controls.Add(label1);
            panel2.Dock = DockStyle.Top;
            panel2.Location = new Point(0, 0);
            panel2.Name = "panel2";
            panel2.Size = new Size(430, 50);
            panel2.TabIndex = 0;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font("Segoe UI", 20.25F);
            label1.ForeColor = Color.White;
            label1.Location = new Point(2, 5);
            label1.Name = "label1";
            label1.Size = new Size(110, 37);
            label1.TabIndex = 0;
            label1.Text = "Confirm";
            // 
            // Form_YesNo
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.Gray;
            ClientSize = new Size(438, 226);
            Controls.Add(panel1);
            Font = new Font("Segoe UI", 12F);
            FormBorderStyle = FormBorderStyle.None;
            Name = "Form_YesNo";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Form_YesNo";
            TopMost = true;
            panel1.ResumeLayout(false);
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ResumeLayout(false);

        }

        #endregion
    }
}
