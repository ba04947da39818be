namespace DataModel.DialogBoxes_Classes
{
    partial class Form_Keyboard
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
        private Button button1;
        private Label label1;
        private TextBox txtText;
        private FlowLayoutPanel flowKeys;
        private Button btnCaps;
        private Button btnSpace;
        private Button btnBack;
        private Button btnClear;
        private Button btnEnter;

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
            btnCaps = new Button();
            btnSpace = new Button();
            btnBack = new Button();
            btnClear = new Button();
            btnEnter = new Button();
            flowKeys = new FlowLayoutPanel();
            txtText = new TextBox();
            panel2 = new Panel();
            button1 = new Button();
            label1 = new Label();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackColor = Color.White;
            panel1.Controls.Add(btnCaps);
            panel1.Controls.Add(btnSpace);
            panel1.Controls.Add(btnBack);
            panel1.Controls.Add(btnClear);
            panel1.Controls.Add(btnEnter);
            panel1.Controls.Add(flowKeys);
            panel1.Controls.Add(txtText);
            panel1.Controls.Add(panel2);
            panel1.Location = new Point(4, 3);
            panel1.Name = "panel1";
            panel1.Size = new Size(712, 426);
            panel1.TabIndex = 0;
            // 
            // btnCaps
            // 
            btnCaps.BackColor = Color.FromArgb(1, 175, 166);
            btnCaps.FlatAppearance.BorderColor = Color.Black;
            btnCaps.FlatAppearance.BorderSize = 2;
            btnCaps.FlatStyle = FlatStyle.Flat;
            btnCaps.Font = new Font("Segoe UI", 14.25F);
            btnCaps.ForeColor = Color.White;
            btnCaps.Location = new Point(10, 365);
            btnCaps.Name = "btnCaps";
            btnCaps.Size = new Size(110, 55);
            btnCaps.TabIndex = 3;
            btnCaps.Text = "Caps";
            btnCaps.UseVisualStyleBackColor = false;
            btnCaps.Click += btnCaps_Click;
            // 
            // btnSpace
            // 
            btnSpace.BackColor = Color.FromArgb(1, 175, 166);
            btnSpace.FlatAppearance.BorderColor = Color.Black;
            btnSpace.FlatAppearance.BorderSize = 2;
            btnSpace.FlatStyle = FlatStyle.Flat;
            btnSpace.Font = new Font("Segoe UI", 14.25F);
            btnSpace.ForeColor = Color.White;
            btnSpace.Location = new Point(125, 365);
            btnSpace.Name = "btnSpace";
            btnSpace.Size = new Size(250, 55);
            btnSpace.TabIndex = 4;
            btnSpace.Text = "Space";
            btnSpace.UseVisualStyleBackColor = false;
            btnSpace.Click += btnSpace_Click;
            // 
            // btnBack
            // 
            btnBack.BackColor = Color.FromArgb(1, 175, 166);
            btnBack.FlatAppearance.BorderColor = Color.Black;
            btnBack.FlatAppearance.BorderSize = 2;
            btnBack.FlatStyle = FlatStyle.Flat;
            btnBack.Font = new Font("Segoe UI", 14.25F);
            btnBack.ForeColor = Color.White;
            btnBack.Location = new Point(380, 365);
            btnBack.Name = "btnBack";
            btnBack.Size = new Size(100, 55);
            btnBack.TabIndex = 5;
            btnBack.Text = "Back";
            btnBack.UseVisualStyleBackColor = false;
            btnBack.Click += btnBack_Click;
            // 
            // btnClear
            // 
            btnClear.BackColor = Color.FromArgb(1, 175, 166);
            btnClear.FlatAppearance.BorderColor = Color.Black;
            btnClear.FlatAppearance.BorderSize = 2;
            btnClear.FlatStyle = FlatStyle.Flat;
            btnClear.Font = new Font("Segoe UI", 14.25F);
            btnClear.ForeColor = Color.White;
            btnClear.Location = new Point(485, 365);
            btnClear.Name = "btnClear";
            btnClear.Size = new Size(100, 55);
            btnClear.TabIndex = 6;
            btnClear.Text = "Clear";
            btnClear.UseVisualStyleBackColor = false;
            btnClear.Click += btnClear_Click;
            // 
            // btnEnter
            // 
            btnEnter.BackColor = Color.FromArgb(1, 175, 166);
            btnEnter.FlatAppearance.BorderColor = Color.Black;
            btnEnter.FlatAppearance.BorderSize = 2;
            btnEnter.FlatStyle = FlatStyle.Flat;
            btnEnter.Font = new Font("Segoe UI", 14.25F);
            btnEnter.ForeColor = Color.White;
            btnEnter.Location = new Point(590, 365);
            btnEnter.Name = "btnEnter";
            btnEnter.Size = new Size(110, 55);
            btnEnter.TabIndex = 7;
            btnEnter.Text = "Enter";
            btnEnter.UseVisualStyleBackColor = false;
            btnEnter.Click += btnEnter_Click;
            // 
            // flowKeys
            // 
            flowKeys.Location = new Point(10, 115);
            flowKeys.Name = "flowKeys";
            flowKeys.Size = new Size(690, 245);
            flowKeys.TabIndex = 2;
            // 
            // txtText
            // 
            txtText.Font = new Font("Segoe UI", 18F);
            txtText.Location = new Point(10, 60);
            txtText.Name = "txtText";
            txtText.Size = new Size(692, 43);
            txtText.TabIndex = 1;
            // 
            // panel2
            // 
            panel2.BackColor = Color.FromArgb(24, 65, 95);
            panel2.Controls.Add(button1);
            panel2.Controls.Add(label1);
            panel2.Dock = DockStyle.Top;
            panel2.Location = new Point(0, 0);
            panel2.Name = "panel2";
            panel2.Size = new Size(712, 50);
            panel2.TabIndex = 0;
            // 
            // button1
            // 
            button1.Dock = DockStyle.Right;
            button1.FlatAppearance.BorderSize = 0;
            button1.FlatStyle = FlatStyle.Flat;
            button1.Font = new Font("Segoe UI", 14.25F, FontStyle.Bold);
            button1.ForeColor = Color.White;
            button1.Location = new Point(652, 0);
            button1.Name = "button1";
            button1.Size = new Size(60, 50);
            button1.TabIndex = 2000;
            button1.Text = "X";
            button1.UseVisualStyleBackColor = true;
            button1.Click += button1_Click;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font("Segoe UI", 20.25F);
            label1.ForeColor = Color.White;
            label1.Location = new Point(2, 5);
            label1.Name = "label1";
            label1.Size = new Size(130, 37);
            label1.TabIndex = 0;
            label1.Text = "Keyboard";
            // 
            // Form_Keyboard
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.Gray;
            ClientSize = new Size(720, 432);
            Controls.Add(panel1);
            Font = new Font("Segoe UI", 12F);
            FormBorderStyle = FormBorderStyle.None;
            Name = "Form_Keyboard";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Form_Keyboard";
            TopMost = true;
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ResumeLayout(false);

        }

        #endregion
    }
}
