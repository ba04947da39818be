namespace DataModel.DialogBoxes_Classes
{
    partial class Form_Category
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
        private TextBox txtCategoryCode;
        private Label label2;
        private TextBox txtCategory;
        private Label label3;
        private CheckBox chkStatus;
        private CheckBox chkIsBarcode;
        private CheckBox chkAlphaOrder;
        private NumericUpDown numWidth;
        private Label label4;
        private NumericUpDown numHeight;
        private Label label5;
        private NumericUpDown numFontSize;
        private Label label6;
        private NumericUpDown numBtnPerPages;
        private Label label7;
        private Panel pnlColor;
        private Label label8;
        private Panel pnlForeColor;
        private Label label9;
        private DataGridView dgvPosition;
        private Label label10;
        private CheckBox chkUpdateAll;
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
            txtCategoryCode = new TextBox();
            label2 = new Label();
            txtCategory = new TextBox();
            label3 = new Label();
            chkStatus = new CheckBox();
            chkIsBarcode = new CheckBox();
            chkAlphaOrder = new CheckBox();
            numWidth = new NumericUpDown();
            label4 = new Label();
            numHeight = new NumericUpDown();
            label5 = new Label();
            numFontSize = new NumericUpDown();
            label6 = new Label();
            numBtnPerPages = new NumericUpDown();
            label7 = new Label();
            pnlColor = new Panel();
            label8 = new Label();
            pnlForeColor = new Panel();
            label9 = new Label();
            dgvPosition = new DataGridView();
            label10 = new Label();
            chkUpdateAll = new CheckBox();
            button2 = new Button();
            panel2 = new Panel();
            button1 = new Button();
            label1 = new Label();
            timer1 = new System.Windows.Forms.Timer(components);
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numWidth).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numHeight).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numFontSize).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numBtnPerPages).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dgvPosition).BeginInit();
            panel2.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackColor = Color.White;
            panel1.Controls.Add(txtCategoryCode);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(txtCategory);
            panel1.Controls.Add(label3);
            panel1.Controls.Add(chkStatus);
            panel1.Controls.Add(chkIsBarcode);
            panel1.Controls.Add(chkAlphaOrder);
            panel1.Controls.Add(numWidth);
            panel1.Controls.Add(label4);
            panel1.Controls.Add(numHeight);
            panel1.Controls.Add(label5);
            panel1.Controls.Add(numFontSize);
            panel1.Controls.Add(label6);
            panel1.Controls.Add(numBtnPerPages);
            panel1.Controls.Add(label7);
            panel1.Controls.Add(pnlColor);
            panel1.Controls.Add(label8);
            panel1.Controls.Add(pnlForeColor);
            panel1.Controls.Add(label9);
            panel1.Controls.Add(dgvPosition);
            panel1.Controls.Add(label10);
            panel1.Controls.Add(chkUpdateAll);
            panel1.Controls.Add(button2);
            panel1.Controls.Add(panel2);
            panel1.Location = new Point(4, 3);
            panel1.Name = "panel1";
            panel1.Size = new Size(490, 744);
            panel1.TabIndex = 4;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(10, 68);
            label2.Name = "label2";
            label2.Size = new Size(110, 21);
            label2.TabIndex = 103;
            label2.Text = "Code:";
            // 
            // txtCategoryCode
            // 
            txtCategoryCode.Click += txt_Click;
            txtCategoryCode.Location = new Point(128, 65);
            txtCategoryCode.Name = "txtCategoryCode";
            txtCategoryCode.Size = new Size(353, 29);
            txtCategoryCode.TabIndex = 2;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(10, 103);
            label3.Name = "label3";
            label3.Size = new Size(110, 21);
            label3.TabIndex = 104;
            label3.Text = "Category:";
            // 
            // txtCategory
            // 
            txtCategory.Click += txt_Click;
            txtCategory.Location = new Point(128, 100);
            txtCategory.Name = "txtCategory";
            txtCategory.Size = new Size(353, 29);
            txtCategory.TabIndex = 4;
            // 
            // chkStatus
            // 
            chkStatus.AutoSize = true;
            chkStatus.Font = new Font("Segoe UI", 14.25F, FontStyle.Bold);
            chkStatus.Location = new Point(128, 135);
            chkStatus.Name = "chkStatus";
            chkStatus.Size = new Size(200, 36);
            chkStatus.TabIndex = 5;
            chkStatus.Text = "Active";
            chkStatus.UseVisualStyleBackColor = true;
            // 
            // chkIsBarcode
            // 
            chkIsBarcode.AutoSize = true;
            chkIsBarcode.Font = new Font("Segoe UI", 14.25F, FontStyle.Bold);
            chkIsBarcode.Location = new Point(128, 177);
            chkIsBarcode.Name = "chkIsBarcode";
            chkIsBarcode.Size = new Size(200, 36);
            chkIsBarcode.TabIndex = 6;
            chkIsBarcode.Text = "Barcode category";
            chkIsBarcode.UseVisualStyleBackColor = true;
            // 
            // chkAlphaOrder
            // 
            chkAlphaOrder.AutoSize = true;
            chkAlphaOrder.Font = new Font("Segoe UI", 14.25F, FontStyle.Bold);
            chkAlphaOrder.Location = new Point(128, 219);
            chkAlphaOrder.Name = "chkAlphaOrder";
            chkAlphaOrder.Size = new Size(200, 36);
            chkAlphaOrder.TabIndex = 7;
            chkAlphaOrder.Text = "Alphabetical order";
            chkAlphaOrder.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(10, 264);
            label4.Name = "label4";
            label4.Size = new Size(110, 21);
            label4.TabIndex = 105;
            label4.Text = "Width:";
            // 
            // numWidth
            // 
            numWidth.Location = new Point(128, 261);
            numWidth.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            numWidth.Name = "numWidth";
            numWidth.Size = new Size(353, 29);
            numWidth.TabIndex = 9;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(10, 299);
            label5.Name = "label5";
            label5.Size = new Size(110, 21);
            label5.TabIndex = 106;
            label5.Text = "Height:";
            // 
            // numHeight
            // 
            numHeight.Location = new Point(128, 296);
            numHeight.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            numHeight.Name = "numHeight";
            numHeight.Size = new Size(353, 29);
            numHeight.TabIndex = 11;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(10, 334);
            label6.Name = "label6";
            label6.Size = new Size(110, 21);
            label6.TabIndex = 107;
            label6.Text = "Font size:";
            // 
            // numFontSize
            // 
            numFontSize.Location = new Point(128, 331);
            numFontSize.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            numFontSize.Name = "numFontSize";
            numFontSize.Size = new Size(353, 29);
            numFontSize.TabIndex = 13;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new Point(10, 369);
            label7.Name = "label7";
            label7.Size = new Size(110, 21);
            label7.TabIndex = 108;
            label7.Text = "Buttons/page:";
            // 
            // numBtnPerPages
            // 
            numBtnPerPages.Location = new Point(128, 366);
            numBtnPerPages.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            numBtnPerPages.Name = "numBtnPerPages";
            numBtnPerPages.Size = new Size(353, 29);
            numBtnPerPages.TabIndex = 15;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new Point(10, 404);
            label8.Name = "label8";
            label8.Size = new Size(110, 21);
            label8.TabIndex = 109;
            label8.Text = "Colour:";
            // 
            // pnlColor
            // 
            pnlColor.BorderStyle = BorderStyle.FixedSingle;
            pnlColor.Click += pnlColor_Click;
            pnlColor.Location = new Point(128, 401);
            pnlColor.Name = "pnlColor";
            pnlColor.Size = new Size(60, 29);
            pnlColor.TabIndex = 17;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new Point(10, 439);
            label9.Name = "label9";
            label9.Size = new Size(110, 21);
            label9.TabIndex = 110;
            label9.Text = "Text colour:";
            // 
            // pnlForeColor
            // 
            pnlForeColor.BorderStyle = BorderStyle.FixedSingle;
            pnlForeColor.Click += pnlColor_Click;
            pnlForeColor.Location = new Point(128, 436);
            pnlForeColor.Name = "pnlForeColor";
            pnlForeColor.Size = new Size(60, 29);
            pnlForeColor.TabIndex = 19;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new Point(10, 474);
            label10.Name = "label10";
            label10.Size = new Size(110, 21);
            label10.TabIndex = 111;
            label10.Text = "Positions:";
            // 
            // dgvPosition
            // 
            dgvPosition.AllowUserToAddRows = false;
            dgvPosition.AllowUserToDeleteRows = false;
            dgvPosition.DataError += dgvPosition_DataError;
            dgvPosition.Location = new Point(128, 471);
            dgvPosition.Name = "dgvPosition";
            dgvPosition.Size = new Size(353, 150);
            dgvPosition.TabIndex = 21;
            // 
            // chkUpdateAll
            // 
            chkUpdateAll.AutoSize = true;
            chkUpdateAll.Font = new Font("Segoe UI", 14.25F, FontStyle.Bold);
            chkUpdateAll.Location = new Point(128, 627);
            chkUpdateAll.Name = "chkUpdateAll";
            chkUpdateAll.Size = new Size(200, 36);
            chkUpdateAll.TabIndex = 22;
            chkUpdateAll.Text = "Apply to all categories";
            chkUpdateAll.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            button2.BackColor = Color.FromArgb(1, 175, 166);
            button2.FlatAppearance.BorderColor = Color.Black;
            button2.FlatAppearance.BorderSize = 2;
            button2.FlatStyle = FlatStyle.Flat;
            button2.Font = new Font("Segoe UI", 14.25F);
            button2.ForeColor = Color.White;
            button2.Location = new Point(373, 681);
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
            label1.Text = "Category";
            // 
            // timer1
            // 
            timer1.Interval = 200;
            timer1.Tick += timer1_Tick;
            // 
            // Form_Category
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.Gray;
            ClientSize = new Size(499, 751);
            Controls.Add(panel1);
            Font = new Font("Segoe UI", 12F);
            FormBorderStyle = FormBorderStyle.None;
            Name = "Form_Category";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Form_Category";
            TopMost = true;
            Load += Form_Category_Load;
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numWidth).EndInit();
            ((System.ComponentModel.ISupportInitialize)numHeight).EndInit();
            ((System.ComponentModel.ISupportInitialize)numFontSize).EndInit();
            ((System.ComponentModel.ISupportInitialize)numBtnPerPages).EndInit();
            ((System.ComponentModel.ISupportInitialize)dgvPosition).EndInit();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ResumeLayout(false);

        }

        #endregion
    }
}
