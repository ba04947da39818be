namespace DataModel.DialogBoxes_Classes
{
    partial class Form_AddSupplier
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
        private TextBox txtSupID;
        private Button button2;
        private TextBox txtSupCode;
        private Label label2;
        private Panel panel2;
        private Button button1;
        private Label label1;
        private Label label3;
        private TextBox txtSupName;
        private Label label4;
        private TextBox txtAddress;
        private Label label7;
        private TextBox txtTerm;
        private Label label6;
        private TextBox txtType;
        private Label label5;
        private TextBox txtEmail;
        private Label label11;
        private TextBox txtFax;
        private Label label10;
        private TextBox txtMobileNo;
        private Label label9;
        private TextBox txtPhoneNo;
        private Label label8;
        private TextBox txtBalance;
        private Label label12;
        public DevExpress.XtraEditors.CheckEdit chkActive;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_AddSupplier));
            panel1 = new Panel();
            chkActive = new DevExpress.XtraEditors.CheckEdit();
            txtBalance = new TextBox();
            label12 = new Label();
            txtEmail = new TextBox();
            label11 = new Label();
            txtFax = new TextBox();
            label10 = new Label();
            txtMobileNo = new TextBox();
            label9 = new Label();
            txtPhoneNo = new TextBox();
            label8 = new Label();
            txtAddress = new TextBox();
            label7 = new Label();
            txtTerm = new TextBox();
            label6 = new Label();
            txtType = new TextBox();
            label5 = new Label();
            txtSupName = new TextBox();
            label4 = new Label();
            label3 = new Label();
            txtSupID = new TextBox();
            button2 = new Button();
            txtSupCode = new TextBox();
            label2 = new Label();
            panel2 = new Panel();
            button1 = new Button();
            label1 = new Label();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)chkActive.Properties).BeginInit();
            panel2.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackColor = Color.White;
            panel1.Controls.Add(chkActive);
            panel1.Controls.Add(txtBalance);
            panel1.Controls.Add(label12);
            panel1.Controls.Add(txtEmail);
            panel1.Controls.Add(label11);
            panel1.Controls.Add(txtFax);
            panel1.Controls.Add(label10);
            panel1.Controls.Add(txtMobileNo);
            panel1.Controls.Add(label9);
            panel1.Controls.Add(txtPhoneNo);
            panel1.Controls.Add(label8);
            panel1.Controls.Add(txtAddress);
            panel1.Controls.Add(label7);
            panel1.Controls.Add(txtTerm);
            panel1.Controls.Add(label6);
            panel1.Controls.Add(txtType);
            panel1.Controls.Add(label5);
            panel1.Controls.Add(txtSupName);
            panel1.Controls.Add(label4);
            panel1.Controls.Add(label3);
            panel1.Controls.Add(txtSupID);
            panel1.Controls.Add(button2);
            panel1.Controls.Add(txtSupCode);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(panel2);
            panel1.Location = new Point(4, 3);
            panel1.Name = "panel1";
            panel1.Size = new Size(490, 537);
            panel1.TabIndex = 4;
            // 
            // chkActive
            // 
            chkActive.Location = new Point(128, 452);
            chkActive.Name = "chkActive";
            chkActive.Properties.Appearance.Font = new Font("Segoe UI", 14.25F, FontStyle.Bold);
            chkActive.Properties.Appearance.Options.UseFont = true;
            chkActive.Properties.Caption = "Active";
            chkActive.Properties.CheckBoxOptions.Style = DevExpress.XtraEditors.Controls.CheckBoxStyle.SvgToggle1;
            chkActive.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            chkActive.Properties.ImageOptions.SvgImageChecked = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("chkActive.Properties.ImageOptions.SvgImageChecked");
            chkActive.Properties.ImageOptions.SvgImageUnchecked = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("chkActive.Properties.ImageOptions.SvgImageUnchecked");
            chkActive.Size = new Size(165, 36);
            chkActive.TabIndex = 125;
            // 
            // txtBalance
            // 
            txtBalance.Enabled = false;
            txtBalance.Location = new Point(128, 417);
            txtBalance.Name = "txtBalance";
            txtBalance.Size = new Size(353, 29);
            txtBalance.TabIndex = 60;
            txtBalance.Visible = false;
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new Point(10, 420);
            label12.Name = "label12";
            label12.Size = new Size(66, 21);
            label12.TabIndex = 59;
            label12.Text = "Balance:";
            label12.Visible = false;
            // 
            // txtEmail
            // 
            txtEmail.Location = new Point(128, 382);
            txtEmail.Name = "txtEmail";
            txtEmail.Size = new Size(353, 29);
            txtEmail.TabIndex = 29;
            txtEmail.Click += txtSupCode_Click;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new Point(10, 385);
            label11.Name = "label11";
            label11.Size = new Size(51, 21);
            label11.TabIndex = 28;
            label11.Text = "Email:";
            // 
            // txtFax
            // 
            txtFax.Location = new Point(128, 347);
            txtFax.Name = "txtFax";
            txtFax.Size = new Size(353, 29);
            txtFax.TabIndex = 27;
            txtFax.Click += txtSupCode_Click;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new Point(10, 350);
            label10.Name = "label10";
            label10.Size = new Size(35, 21);
            label10.TabIndex = 26;
            label10.Text = "Fax:";
            // 
            // txtMobileNo
            // 
            txtMobileNo.Location = new Point(128, 312);
            txtMobileNo.Name = "txtMobileNo";
            txtMobileNo.Size = new Size(353, 29);
            txtMobileNo.TabIndex = 25;
            txtMobileNo.Click += txtSupCode_Click;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new Point(10, 315);
            label9.Name = "label9";
            label9.Size = new Size(86, 21);
            label9.TabIndex = 24;
            label9.Text = "Mobile No:";
            // 
            // txtPhoneNo
            // 
            txtPhoneNo.Location = new Point(128, 277);
            txtPhoneNo.Name = "txtPhoneNo";
            txtPhoneNo.Size = new Size(353, 29);
            txtPhoneNo.TabIndex = 23;
            txtPhoneNo.Click += txtSupCode_Click;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new Point(10, 280);
            label8.Name = "label8";
            label8.Size = new Size(82, 21);
            label8.TabIndex = 22;
            label8.Text = "Phone No:";
            // 
            // txtAddress
            // 
            txtAddress.Location = new Point(128, 242);
            txtAddress.Name = "txtAddress";
            txtAddress.Size = new Size(353, 29);
            txtAddress.TabIndex = 21;
            txtAddress.Click += txtSupCode_Click;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new Point(10, 245);
            label7.Name = "label7";
            label7.Size = new Size(69, 21);
            label7.TabIndex = 20;
            label7.Text = "Address:";
            // 
            // txtTerm
            // 
            txtTerm.Location = new Point(128, 207);
            txtTerm.Name = "txtTerm";
            txtTerm.Size = new Size(353, 29);
            txtTerm.TabIndex = 19;
            txtTerm.Click += txtSupCode_Click;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(10, 210);
            label6.Name = "label6";
            label6.Size = new Size(54, 21);
            label6.TabIndex = 18;
            label6.Text = "Terms:";
            // 
            // txtType
            // 
            txtType.Location = new Point(128, 172);
            txtType.Name = "txtType";
            txtType.Size = new Size(353, 29);
            txtType.TabIndex = 17;
            txtType.Click += txtSupCode_Click;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(10, 175);
            label5.Name = "label5";
            label5.Size = new Size(45, 21);
            label5.TabIndex = 16;
            label5.Text = "Type:";
            // 
            // txtSupName
            // 
            txtSupName.Location = new Point(128, 137);
            txtSupName.Name = "txtSupName";
            txtSupName.Size = new Size(353, 29);
            txtSupName.TabIndex = 15;
            txtSupName.Click += txtSupCode_Click;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(10, 140);
            label4.Name = "label4";
            label4.Size = new Size(117, 21);
            label4.TabIndex = 14;
            label4.Text = "Supplier Name:";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(10, 70);
            label3.Name = "label3";
            label3.Size = new Size(90, 21);
            label3.TabIndex = 13;
            label3.Text = "Supplier ID:";
            // 
            // txtSupID
            // 
            txtSupID.Location = new Point(128, 67);
            txtSupID.Name = "txtSupID";
            txtSupID.Size = new Size(213, 29);
            txtSupID.TabIndex = 12;
            // 
            // button2
            // 
            button2.BackColor = Color.FromArgb(1, 175, 166);
            button2.FlatAppearance.BorderColor = Color.Black;
            button2.FlatAppearance.BorderSize = 2;
            button2.FlatStyle = FlatStyle.Flat;
            button2.Font = new Font("Segoe UI", 14.25F);
            button2.ForeColor = Color.White;
            button2.Image = (Image)resources.GetObject("button2.Image");
            button2.Location = new Point(373, 474);
            button2.Name = "button2";
            button2.Size = new Size(110, 55);
            button2.TabIndex = 10;
            button2.Text = "Save";
            button2.TextImageRelation = TextImageRelation.ImageBeforeText;
            button2.UseVisualStyleBackColor = false;
            button2.Click += button2_Click;
            // 
            // txtSupCode
            // 
            txtSupCode.Location = new Point(128, 102);
            txtSupCode.Name = "txtSupCode";
            txtSupCode.Size = new Size(353, 29);
            txtSupCode.TabIndex = 2;
            txtSupCode.Click += txtSupCode_Click;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(10, 105);
            label2.Name = "label2";
            label2.Size = new Size(111, 21);
            label2.TabIndex = 1;
            label2.Text = "Supplier Code:";
            // 
            // panel2
            // 
            panel2.BackColor = Color.FromArgb(24, 65, 95);
            panel2.Controls.Add(button1);
            panel2.Controls.Add(label1);
            panel2.Dock = DockStyle.Top;
            panel2.Location = new Point(0, 0);
            panel2.Name = "panel2";
            panel2.Size = new Size(490, 50);
            panel2.TabIndex = 0;
            // 
            // button1
            // 
            button1.Dock = DockStyle.Right;
            button1.FlatAppearance.BorderSize = 0;
            button1.FlatStyle = FlatStyle.Flat;
            button1.Image = (Image)resources.GetObject("button1.Image");
            button1.Location = new Point(394, 0);
            button1.Name = "button1";
            button1.Size = new Size(96, 50);
            button1.TabIndex = 2000;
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
            label1.Size = new Size(115, 37);
            label1.TabIndex = 0;
            label1.Text = "Supplier";
            // 
            // Form_AddSupplier
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.Gray;
            ClientSize = new Size(499, 544);
            Controls.Add(panel1);
            Font = new Font("Segoe UI", 12F);
            FormBorderStyle = FormBorderStyle.None;
            Name = "Form_AddSupplier";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Form_AddSupplier";
            TopMost = true;
            Load += Form_AddSupplier_Load;
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)chkActive.Properties).EndInit();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ResumeLayout(false);

        }

        #endregion
    }
}
