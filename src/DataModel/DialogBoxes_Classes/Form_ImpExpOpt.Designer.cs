using System;
using System.Drawing;
using System.Windows.Forms;
namespace DataModel.DialogBoxes_Classes
{
    public partial class Form_ImpExpOpt : Form
    {
        private System.ComponentModel.IContainer components = null;

        private Panel panel1;
        private Button button2;
        private Panel panel2;
        private Button button1;
        private Label label3;
        private Button button3;
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams handleParam = base.CreateParams;
                handleParam.ExStyle |= 0x02000000;
                return handleParam;
            }
        }
        public String Type { get; set; } = String.Empty;

        public Form_ImpExpOpt()
        {
            InitializeComponent();
        }
        private void Form_ImpExpOpt_Load(object sender, EventArgs e)
        {

        }
        public bool Send { get; set; }
        private void button1_Click(object sender, EventArgs e)
        {
            Send = false;
            this.Dispose();
        }
        private void button2_Click(object sender, EventArgs e)
        {
            try
            {
                Button btn = (Button)sender;

                Type = btn.Tag.ToString();

                Send = true;
                this.Dispose();
            }
            catch { }
        }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_ImpExpOpt));
            panel1 = new Panel();
            button3 = new Button();
            button2 = new Button();
            panel2 = new Panel();
            button1 = new Button();
            label3 = new Label();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackColor = Color.White;
            panel1.Controls.Add(button3);
            panel1.Controls.Add(button2);
            panel1.Controls.Add(panel2);
            panel1.Location = new System.Drawing.Point(3, 3);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(498, 214);
            panel1.TabIndex = 5;
            // 
            // button3
            // 
            button3.Anchor = AnchorStyles.Top;
            button3.BackColor = System.Drawing.Color.FromArgb(1, 175, 166);
            button3.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            button3.FlatAppearance.BorderSize = 2;
            button3.FlatStyle = FlatStyle.Flat;
            button3.Font = new System.Drawing.Font("Segoe UI", 21.75F, FontStyle.Bold, GraphicsUnit.Point);
            button3.ForeColor = Color.White;
            button3.Image = Properties.Resources.icons8_Import_CSV_50px;
            button3.Location = new System.Drawing.Point(264, 104);
            button3.Name = "button3";
            button3.Size = new System.Drawing.Size(206, 74);
            button3.TabIndex = 12;
            button3.Tag = "2";
            button3.Text = "Upload";
            button3.TextImageRelation = TextImageRelation.ImageBeforeText;
            button3.UseVisualStyleBackColor = false;
            button3.Click += button2_Click;
            // 
            // button2
            // 
            button2.Anchor = AnchorStyles.Top;
            button2.BackColor = System.Drawing.Color.FromArgb(1, 175, 166);
            button2.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            button2.FlatAppearance.BorderSize = 2;
            button2.FlatStyle = FlatStyle.Flat;
            button2.Font = new System.Drawing.Font("Segoe UI", 21.75F, FontStyle.Bold, GraphicsUnit.Point);
            button2.ForeColor = Color.White;
            button2.Image = Properties.Resources.Excel;
            button2.Location = new System.Drawing.Point(28, 104);
            button2.Name = "button2";
            button2.Size = new System.Drawing.Size(206, 74);
            button2.TabIndex = 11;
            button2.Tag = "1";
            button2.Text = "Export";
            button2.TextImageRelation = TextImageRelation.ImageBeforeText;
            button2.UseVisualStyleBackColor = false;
            button2.Click += button2_Click;
            // 
            // panel2
            // 
            panel2.BackColor = Color.FromArgb(24, 65, 95);
            panel2.Controls.Add(button1);
            panel2.Controls.Add(label3);
            panel2.Dock = DockStyle.Top;
            panel2.Location = new System.Drawing.Point(0, 0);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(498, 51);
            panel2.TabIndex = 0;
            // 
            // button1
            // 
            button1.Dock = DockStyle.Right;
            button1.FlatAppearance.BorderSize = 0;
            button1.FlatStyle = FlatStyle.Flat;
            button1.Image = (Image)resources.GetObject("button1.Image");
            button1.Location = new System.Drawing.Point(409, 0);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(89, 51);
            button1.TabIndex = 2000;
            button1.UseVisualStyleBackColor = true;
            button1.Click += button1_Click;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new System.Drawing.Font("Segoe UI", 20.25F, FontStyle.Regular, GraphicsUnit.Point);
            label3.ForeColor = Color.White;
            label3.Location = new System.Drawing.Point(2, 5);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(169, 37);
            label3.TabIndex = 0;
            label3.Text = "Choose Date";
            // 
            // Form_ImpExpOpt
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.Gray;
            ClientSize = new System.Drawing.Size(504, 221);
            Controls.Add(panel1);
            Font = new System.Drawing.Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point);
            FormBorderStyle = FormBorderStyle.None;
            Name = "Form_ImpExpOpt";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Form_ImpExpOpt";
            TopMost = true;
            Load += Form_ImpExpOpt_Load;
            panel1.ResumeLayout(false);
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ResumeLayout(false);
        }
    }
}
