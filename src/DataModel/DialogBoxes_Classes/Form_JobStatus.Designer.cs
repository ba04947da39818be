using Common.Order_Classes;
using IRepository.OrderRepisotoryClasses;
using System.Threading.Tasks;
using System.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Drawing;
using DataModel.Order_Data_Classes;
namespace DataModel.DialogBoxes_Classes
{
    public partial class Form_JobStatus : Form
    {
        private IRepisotoryOrder _RepOrder;

        private System.ComponentModel.IContainer components = null;
        private Panel panel1;
        private FlowLayoutPanel flowLayoutPanel1;
        private Panel panel2;
        private Button button1;
        private Label label28;
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams handleParam = base.CreateParams;
                handleParam.ExStyle |= 0x02000000;
                return handleParam;
            }
        }
        public async Task LoadAllStatus()
        {
            _RepOrder = new OrderData();

            List<OrderStatus> list = await _RepOrder.GetAllOrderStatus();

            if (list.Count > 0)
            {
                flowLayoutPanel1.Controls.Clear();

                foreach (OrderStatus i in list)
                {
                    Button btn = new Button();
                    btn.Anchor = AnchorStyles.Top;
                    btn.BackColor = System.Drawing.Color.FromArgb(24, 65, 95);
                    btn.FlatAppearance.BorderColor = System.Drawing.Color.Black;
                    btn.FlatAppearance.BorderSize = 2;
                    btn.FlatStyle = FlatStyle.Flat;
                    btn.Font = new System.Drawing.Font("Segoe UI", 11F, FontStyle.Bold, GraphicsUnit.Point);
                    btn.ForeColor = Color.White;
                    btn.Location = new System.Drawing.Point(110, 110);
                    btn.Name = i.OrderStatusID.ToString();
                    btn.Size = new Size(105, 75);
                    btn.TabIndex = 57;
                    btn.Text = i.Status;
                    btn.Click += btn_Click;

                    flowLayoutPanel1.Controls.AddRange(new Control[] { btn });
                }
            }
        }
        public OrderStatus orderStatus { get; set; }
        public bool Send { get; set; }
        private void btn_Click(object sender, EventArgs e)
        {
            try
            {
                Button btn = (Button)sender;

                orderStatus = new OrderStatus()
                {
                    OrderStatusID = Convert.ToInt32(btn.Name),
                    Status = btn.Text,
                };

                Send = true;
                this.Dispose();
            }
            catch { }
        }
        public Form_JobStatus()
        {
            InitializeComponent();
        }
        private void button1_Click(object sender, EventArgs e)
        {
            Send = false;
            this.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_JobStatus));
            panel1 = new Panel();
            flowLayoutPanel1 = new FlowLayoutPanel();
            panel2 = new Panel();
            button1 = new Button();
            label28 = new Label();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackColor = Color.White;
            panel1.Controls.Add(flowLayoutPanel1);
            panel1.Controls.Add(panel2);
            panel1.Location = new System.Drawing.Point(3, 4);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(477, 371);
            panel1.TabIndex = 1;
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.AutoScroll = true;
            flowLayoutPanel1.Dock = DockStyle.Fill;
            flowLayoutPanel1.Location = new System.Drawing.Point(0, 49);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new System.Drawing.Size(477, 322);
            flowLayoutPanel1.TabIndex = 18;
            // 
            // panel2
            // 
            panel2.BackColor = Color.FromArgb(24, 65, 95);
            panel2.Controls.Add(button1);
            panel2.Controls.Add(label28);
            panel2.Dock = DockStyle.Top;
            panel2.Location = new System.Drawing.Point(0, 0);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(477, 49);
            panel2.TabIndex = 17;
            // 
            // button1
            // 
            button1.Dock = DockStyle.Right;
            button1.FlatAppearance.BorderSize = 0;
            button1.FlatStyle = FlatStyle.Flat;
            button1.Image = (Image)resources.GetObject("button1.Image");
            button1.Location = new System.Drawing.Point(370, 0);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(107, 49);
            button1.TabIndex = 5200;
            button1.UseVisualStyleBackColor = true;
            button1.Click += button1_Click;
            // 
            // label28
            // 
            label28.AutoSize = true;
            label28.Font = new System.Drawing.Font("Segoe UI", 21.75F, FontStyle.Regular, GraphicsUnit.Point);
            label28.ForeColor = Color.White;
            label28.Location = new System.Drawing.Point(2, 2);
            label28.Name = "label28";
            label28.Size = new System.Drawing.Size(159, 40);
            label28.TabIndex = 0;
            label28.Text = "Active Jobs";
            // 
            // Form_JobStatus
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.Gray;
            ClientSize = new System.Drawing.Size(484, 379);
            Controls.Add(panel1);
            Font = new System.Drawing.Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point);
            FormBorderStyle = FormBorderStyle.None;
            Name = "Form_JobStatus";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Form_JobStatus";
            TopMost = true;
            panel1.ResumeLayout(false);
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ResumeLayout(false);
        }
    }
}
