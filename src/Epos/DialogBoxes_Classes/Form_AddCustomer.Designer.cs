namespace DataModel.DialogBoxes_Classes
{
    partial class Form_AddCustomer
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
        private TextBox txtCustomerName;
        private Label label2;
        private TextBox txtPhone;
        private Label label3;
        private TextBox txtAddress;
        private Label label4;
        private TextBox txtPostCode;
        private Label label5;
        private TextBox txtEmail;
        private Label label6;
        private CheckBox chkActivePoints;
        private Button button2;
        private Panel panel2;
        private Button button1;
        private Label label1;
        private System.Windows.Forms.Timer timer1;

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
            components = new System.ComponentModel.Container();
            panel1 = new Panel();
            txtCustomerName = new TextBox();
            label2 = new Label();
            txtPhone = new TextBox();
            label3 = new Label();
            txtAddress = new TextBox();
            label4 = new Label();
            txtPostCode = new TextBox();
            label5 = new Label();
            txtEmail = new TextBox();
            label6 = new Label();
            chkActivePoints = new CheckBox();
            button2 = new Button();
            panel2 = new Panel();
            button1 = new Button();
            label1 = new Label();
            timer1 = new System.Windows.Forms.Timer(components);
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackColor = Color.White;
            panel1.Controls.Add(txtCustomerName);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(txtPhone);
            panel1.Controls.Add(label3);
            panel1.Controls.Add(txtAddress);
            panel1.Controls.Add(label4);
            panel1.Controls.Add(txtPostCode);
            panel1.Controls.Add(label5);
            panel1.Controls.Add(txtEmail);
            panel1.Controls.Add(label6);
            panel1.Controls.Add(chkActivePoints);
            panel1.Controls.Add(button2);
            panel1.Controls.Add(panel2);
            panel1.Location = new Point(4, 3);
            panel1.Name = "panel1";
            panel1.Size = new Size(490, 357);
            panel1.TabIndex = 4;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(10, 68);
            label2.Name = "label2";
            label2.Size = new Size(110, 21);
            label2.TabIndex = 103;
            label2.Text = "Name:";
            // 
            // txtCustomerName
            // 
            txtCustomerName.Click += txt_Click;
            txtCustomerName.Location = new Point(128, 65);
            txtCustomerName.Name = "txtCustomerName";
            txtCustomerName.Size = new Size(353, 29);
            txtCustomerName.TabIndex = 2;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(10, 103);
            label3.Name = "label3";
            label3.Size = new Size(110, 21);
            label3.TabIndex = 104;
            label3.Text = "Phone:";
            // 
            // txtPhone
            // 
            txtPhone.Click += txt_Click;
            txtPhone.Location = new Point(128, 100);
            txtPhone.Name = "txtPhone";
            txtPhone.Size = new Size(353, 29);
            txtPhone.TabIndex = 4;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(10, 138);
            label4.Name = "label4";
            label4.Size = new Size(110, 21);
            label4.TabIndex = 105;
            label4.Text = "Address:";
            // 
            // txtAddress
            // 
            txtAddress.Click += txt_Click;
            txtAddress.Location = new Point(128, 135);
            txtAddress.Name = "txtAddress";
            txtAddress.Size = new Size(353, 29);
            txtAddress.TabIndex = 6;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(10, 173);
            label5.Name = "label5";
            label5.Size = new Size(110, 21);
            label5.TabIndex = 106;
            label5.Text = "Postcode:";
            // 
            // txtPostCode
            // 
            txtPostCode.Click += txt_Click;
            txtPostCode.Location = new Point(128, 170);
            txtPostCode.Name = "txtPostCode";
            txtPostCode.Size = new Size(353, 29);
            txtPostCode.TabIndex = 8;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(10, 208);
            label6.Name = "label6";
            label6.Size = new Size(110, 21);
            label6.TabIndex = 107;
            label6.Text = "Email:";
            // 
            // txtEmail
            // 
            txtEmail.Click += txt_Click;
            txtEmail.Location = new Point(128, 205);
            txtEmail.Name = "txtEmail";
            txtEmail.Size = new Size(353, 29);
            txtEmail.TabIndex = 10;
            // 
            // chkActivePoints
            // 
            chkActivePoints.AutoSize = true;
            chkActivePoints.Font = new Font("Segoe UI", 14.25F, FontStyle.Bold);
            chkActivePoints.Location = new Point(128, 240);
            chkActivePoints.Name = "chkActivePoints";
            chkActivePoints.Size = new Size(200, 36);
            chkActivePoints.TabIndex = 11;
            chkActivePoints.Text = "Loyalty points";
            chkActivePoints.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            button2.BackColor = Color.FromArgb(1, 175, 166);
            button2.FlatAppearance.BorderColor = Color.Black;
            button2.FlatAppearance.BorderSize = 2;
            button2.FlatStyle = FlatStyle.Flat;
            button2.Font = new Font("Segoe UI", 14.25F);
            button2.ForeColor = Color.White;
            button2.Location = new Point(373, 294);
            button2.Name = "button2";
            button2.Size = new Size(110, 55);
            button2.TabIndex = 10;
            button2.Text = "Save";
            button2.UseVisualStyleBackColor = false;
            button2.Click += button2_Click;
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
            button1.Font = new Font("Segoe UI", 14.25F, FontStyle.Bold);
            button1.ForeColor = Color.White;
            button1.Location = new Point(430, 0);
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
            label1.Size = new Size(115, 37);
            label1.TabIndex = 0;
            label1.Text = "Customer";
            // 
            // timer1
            // 
            timer1.Interval = 200;
            timer1.Tick += timer1_Tick;
            // 
            // Form_AddCustomer
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.Gray;
            ClientSize = new Size(499, 364);
            Controls.Add(panel1);
            Font = new Font("Segoe UI", 12F);
            FormBorderStyle = FormBorderStyle.None;
            Name = "Form_AddCustomer";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Form_AddCustomer";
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
