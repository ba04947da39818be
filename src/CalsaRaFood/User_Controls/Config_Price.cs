/*
 * A borderless, always-on-top keypad dialog that collects one number: a price or, when label1
 * reads "Enter Weight", a weight that a serial scale can also fill in. On Load,
 * LoadSerialPortSettings reads the scale type from the settings store, opens _port with matching
 * line settings, attaches one of three DataReceived handlers and sets _getweightmachine.
 * timer1_Tick uses that value to choose the request string it writes. Replies arrive on a worker
 * thread, are passed to the UI thread with BeginInvoke and written into txtPrice. OK or Enter
 * turns txtPrice into Amt and sets Sendpara, while the header button resets both; either path
 * closes the port and disposes the form, leaving Amt and Sendpara as the public result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DataModel.Properties;
using System.IO.Ports;
using IRepository.SettingsRepistoryClasses.TextFilesRepisotoryClasses;
using DataModel.Settings_Data_Model_Classes.Read_Write_Data_Classes;
using System.Text.RegularExpressions;

namespace CalsaRaFood.User_Controls
{
    public class Config_Price : Form
    {
        /// <summary>
        /// Recreated as a new ReadWriteData in each method that reads settings, so no settings
        /// state carries over between calls.
        /// </summary>
        IReadWriteRepisotory _TextFiles;
        private IContainer components;
        private Panel pnlAmt;
        private TextBox txtPrice;
        private Button button10;
        private Button button11;
        private Button button12;
        private Button button7;
        private Button button8;
        private Button button9;
        private Button button4;
        private Button button5;
        private Button button6;
        private Button button3;
        private Button button2;
        private Button button13;
        private Panel panel2;
        private Button button1;
        private Button button14;
        private Timer timer1;
        public Label label1;
        private Button button16;
        private Button button15;
        /// <summary>
        /// Picks the polling protocol for timer1_Tick: "Normal", "Data" or "Dibal" once a scale
        /// port has been set up, "Amt" (no polling) otherwise; LoadSerialPortSettings is the only
        /// shown writer.
        /// </summary>
        public string _getweightmachine { get; set; } = "Amt";
        public Config_Price()
        {
            InitializeComponent();
        }
        /// <summary>
        /// WS_EX_COMPOSITED makes Windows paint the form and all its child controls double-buffered
        /// in one pass, which keeps the keypad from flickering while it redraws.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams handleParam = base.CreateParams;
                handleParam.ExStyle |= 0x02000000;   // WS_EX_COMPOSITED       
                return handleParam;
            }
        }
        /// <summary>
        /// Enter anywhere in the form, including inside txtPrice, acts as the OK button; the key is
        /// still passed on to the base handler afterwards.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Enter)
            {              
                  button10.PerformClick();
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        /// <summary>
        /// Header close button: stops polling, sets the result to Amt 0 and Sendpara false, and
        /// closes the port before disposing the form.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                timer1.Enabled = false;
                Amt = 0;
                Sendpara = false;
                try
                {
                    CloseSerailPortSettings();
                }
                catch
                {

                }
                Dispose();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Shared by every digit key and the "00", "." and "-" keys. Focusing txtPrice first makes
        /// SendKeys type the caption there as keystrokes, so it goes in at the caret or replaces
        /// the selection like real typing.
        /// </summary>
        private void button13_Click(object sender, EventArgs e)
        {
            
            try
            {
                Button ch = (Button)sender;
                txtPrice.Focus();
                SendKeys.Send(ch.Text);
            }
            catch
            {
            }
        }

        private void button12_Click(object sender, EventArgs e)
        {
            try
            {
                // The X key only empties the box; Amt, Sendpara and the port are left alone.
                txtPrice.Text = string.Empty;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Created by LoadSerialPortSettings; every use of it sits inside a try/catch that swallows
        /// errors, so a null or closed port makes those calls quietly do nothing.
        /// </summary>
        public SerialPort _port { get; set; }
        /// <summary>
        /// Sendpara and Amt are the dialog's result: OK sets Sendpara true with the converted
        /// value, and the close button sets false and 0.
        /// </summary>
        public bool Sendpara { get; set; }
        public double Amt { get; set; }
        private async void button10_Click(object sender, EventArgs e)
        {
            try
            {
                _TextFiles = new ReadWriteData();
                // An empty box makes OK do nothing and leaves the form open.
                if (txtPrice.Text != string.Empty)
                {
                    // Weights are taken as typed. Prices are divided by 100 unless the ActivePound
                    // setting is true, so typing 250 gives Amt 2.5, or 250 with ActivePound on.
                    if (label1.Text == "Enter Weight")
                    {
                        Amt = Convert.ToDouble(txtPrice.Text);
                    }
                    else
                    {
                        if (_TextFiles.ReadBool("ActivePound") == true)
                        {
                            Amt = Convert.ToDouble(txtPrice.Text);
                        }
                        else
                        {
                            Amt = Convert.ToDouble(txtPrice.Text) / 100;
                        }
                    }
                    Sendpara = true;
                    try
                    {
                        // A failure while closing the port is ignored, so the form is still
                        // disposed.
                        CloseSerailPortSettings();
                    }
                    catch
                    {

                    }
                    Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        public string inputData { get; set; }

        public void DoUpdate()
        {
            try
            {
                // Splits the collected reply on runs of anything that is not a digit or dot. Only the
                // second piece is used, so "  0.512kg" gives ["", "0.512", ""] and shows 0.512. A reply
                // that starts with a digit shows its second number instead. The number is taken only
                // once something follows it, so a reply split over several events is not cut short.
                string[] numList = Regex.Split(inputData ?? string.Empty, @"[^0-9\.]+");
                if (numList.Length > 2 && numList[1] != string.Empty)
                {
                    // Clearing the buffer after a match starts the next reading fresh, and
                    // stopping timer1 ends the "P\r\n" polling, so Normal mode fills the box once.
                    inputData = string.Empty;
                    txtPrice.Text = numList[1];
                    timer1.Enabled = false;
                }
            }
            catch
            {
            }
             
        }
        /// <summary>
        /// Dibal reply handler. A reply of exactly "0" or "00" sends the "$\r\n" request again, so
        /// the scale is asked repeatedly until it answers with anything else, which is copied into
        /// txtPrice as it is.
        /// </summary>
        public void DoUpdate2()
        {
            try
            {
                if (inputData == "0" || inputData == "00")
                {
                    _port.Write("$\r\n");
                }
                else
                {
                    txtPrice.Text = inputData;
                }                                
            }
            catch
            {
            }
        }

        void _port_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            try
            {
                inputData += _port.ReadExisting();
                // DataReceived runs on a worker thread, so the text box must be updated through
                // BeginInvoke, which does not wait, so closing the port on the UI thread is not held.
                this.BeginInvoke(new Action(() => DoUpdate()));
            }
            catch
            {
            }
        }
        void _port_DataReceived2(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            try
            {
                // Replaces rather than appends, so DoUpdate2 sees only the text of this one read.
                inputData = _port.ReadExisting();
                this.BeginInvoke(new Action(() => DoUpdate2()));
            }
            catch
            {
            }
        }

        /// <summary>
        /// DataLogic handler: reads into the private InputData field, which is separate from the
        /// inputData property, and skips empty reads, so SetText always gets at least one
        /// character.
        /// </summary>
        void _port_DataReceived1(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {         
            try
            {
                InputData = _port.ReadExisting();
                if (InputData != String.Empty)
                {
                    this.BeginInvoke(new SetTextCallback(SetText), new object[] { InputData });
                }
            }
            catch
            {
            }
        }
        private string InputData = String.Empty;
        private delegate void SetTextCallback(string text);
        /// <summary>
        /// Drops the first character of the reply and shows the rest if decimal.TryParse accepts
        /// it, otherwise "0"; a one-character reply leaves an empty string and so also shows "0".
        /// It does not stop timer1, so in Data mode the "W" polling goes on while the form is open.
        /// </summary>
        private void SetText(string text)
        {
            try
            {
                string newtext = text.Substring(1);
                decimal number;
                if (decimal.TryParse(newtext, out number))
                {
                    txtPrice.Text = newtext;
                }
                else
                {
                    txtPrice.Text = "0";
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Must run after label1 has been set, because only the "Enter Weight" caption opens a
        /// port; any other caption, or WType "None", selects Amt mode with the timer off.
        /// </summary>
        public void LoadSerialPortSettings()
        {
            try
            {
                _TextFiles = new ReadWriteData();
                if (label1.Text == "Enter Weight")
                {

                    // WType is read again for each comparison; a value other than None, Other,
                    // DataLogic or Dibal leaves _getweightmachine and timer1 as they were.
                    if (_TextFiles.Read("WeightType", "WType") != "None")
                    {
                        if (_TextFiles.Read("WeightType", "WType") == "Other")
                        {
                            // The timer is switched on before the port is opened. If opening
                            // fails, the catch shows the error and switches it off again, while
                            // _getweightmachine stays "Normal".
                            timer1.Enabled = true;
                            _getweightmachine = "Normal";
                            try
                            {
                                _port = new SerialPort();
                                _port.PortName = _TextFiles.Read("WeightPole", "WeightPole");
                                _port.BaudRate = _TextFiles.ReadInt("BaudRate");
                                _port.Parity = Parity.None;
                                // A threshold of 1 raises DataReceived as soon as any byte
                                // arrives, which is why _port_DataReceived appends to inputData
                                // and DoUpdate waits for a complete number.
                                _port.ReceivedBytesThreshold = 1;
                                _port.DataBits = 8;
                                _port.StopBits = StopBits.One;
                                _port.Handshake = Handshake.None;
                                _port.RtsEnable = true;
                                if (!_port.IsOpen)
                                {
                                    _port.Open();
                                }
                                _port.DataReceived += new SerialDataReceivedEventHandler(_port_DataReceived);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message);
                                timer1.Enabled = false;
                            }
                        }                     
                        else if (_TextFiles.Read("WeightType", "WType") == "DataLogic")
                        {
                            _getweightmachine = "Data";
                            // With CustomSettingsBits on, parity and data bits come from settings,
                            // and unrecognised parity text falls back to None. Otherwise the port
                            // uses 9600 baud, 7 data bits and no parity. Stop bits are always one.
                            if (_TextFiles.ReadBol("CustomSettingsBits") == true)
                            {
                                if (_TextFiles.Read("Parity", "Par") == "Even")
                                {
                                    _port = new SerialPort(_TextFiles.Read("WeightPole", "WeightPole"), _TextFiles.ReadInt("BaudRate"), Parity.Even, Convert.ToInt32(_TextFiles.Read("DataBits", "Bits")), StopBits.One);
                                }
                                else if (_TextFiles.Read("Parity", "Par") == "Odd")
                                {
                                    _port = new SerialPort(_TextFiles.Read("WeightPole", "WeightPole"), _TextFiles.ReadInt("BaudRate"), Parity.Odd, Convert.ToInt32(_TextFiles.Read("DataBits", "Bits")), StopBits.One);
                                }
                                else if (_TextFiles.Read("Parity", "Par") == "Mark")
                                {
                                    _port = new SerialPort(_TextFiles.Read("WeightPole", "WeightPole"), _TextFiles.ReadInt("BaudRate"), Parity.Mark, Convert.ToInt32(_TextFiles.Read("DataBits", "Bits")), StopBits.One);
                                }
                                else if (_TextFiles.Read("Parity", "Par") == "Space")
                                {
                                    _port = new SerialPort(_TextFiles.Read("WeightPole", "WeightPole"), _TextFiles.ReadInt("BaudRate"), Parity.Space, Convert.ToInt32(_TextFiles.Read("DataBits", "Bits")), StopBits.One);
                                }
                                else
                                {
                                    _port = new SerialPort(_TextFiles.Read("WeightPole", "WeightPole"), _TextFiles.ReadInt("BaudRate"), Parity.None, Convert.ToInt32(_TextFiles.Read("DataBits", "Bits")), StopBits.One);
                                }
                            }
                            else
                            {
                                _port = new SerialPort(_TextFiles.Read("WeightPole", "WeightPole"), 9600, Parity.None, 7, StopBits.One);
                            }
                            // Unlike the Other branch, an open failure here has no local catch and
                            // ends in the outer catch without a message.
                            if (!_port.IsOpen)
                            {
                                _port.Open();
                            }
                         _port.DataReceived += new SerialDataReceivedEventHandler(_port_DataReceived1);
                            timer1.Enabled = true;
                        }
                        else if (_TextFiles.Read("WeightType", "WType") == "Dibal")
                        {
                            _getweightmachine = "Dibal";
                            _port = new SerialPort(_TextFiles.Read("WeightPole", "WeightPole"), _TextFiles.ReadInt("BaudRate"), Parity.None, 8, StopBits.One);
                            if (!_port.IsOpen)
                            {
                                _port.Open();
                            }
                            // The first weight request is written here rather than by the timer,
                            // which this branch turns off; later requests come from DoUpdate2 when
                            // the scale answers 0 or 00.
                            _port.Write("$\r\n");
                            _port.DataReceived += new SerialDataReceivedEventHandler(_port_DataReceived2);                            
                            timer1.Enabled = false;
                        }                        
                    }
                    else
                    {
                        _getweightmachine = "Amt";
                        timer1.Enabled = false;
                    }
                }
                else
                {
                    _getweightmachine = "Amt";
                    timer1.Enabled = false;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Synchronous read: opens the port if needed, sends "W\n", blocks the calling thread for
        /// 500 ms, then reads whatever has arrived and drops its first character, as SetText does.
        /// No reply or an unparsable one shows "0" and leaves the timer running; a parsed number is
        /// shown and stops the timer.
        /// </summary>
        public void ReadWeight()
        {
            try
            {
                _TextFiles = new ReadWriteData();
                if (!_port.IsOpen)
                {
                    _port.Open();
                }
                if (_port.IsOpen == true)
                {
                    _port.Write("W\n");
                    System.Threading.Thread.Sleep(500);
                    try
                    {
                        string data = _port.ReadExisting();
                        if (data == string.Empty || data == null)
                        {
                            txtPrice.Text = "0";
                        }
                        else
                        {
                            string newdata = data.Substring(1);
                            decimal number;
                            if (decimal.TryParse(newdata, out number))
                            {
                                txtPrice.Text = newdata;
                                timer1.Enabled = false;
                            }
                            else
                            {
                                txtPrice.Text = "0";
                            }
                        }
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Error in measuring the weight");
                        timer1.Enabled = false;
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Does nothing when no port was created or it is already closed, so both exit buttons can
        /// call it unconditionally.
        /// </summary>
        public void CloseSerailPortSettings()
        {
            try
            {
                if (_port != null && _port.IsOpen)
                {
                    _port.Close();
                }
            }
            catch
            {
            }
        }

        private void Config_Price_Load(object sender, EventArgs e)
        {
            try
            {
                LoadSerialPortSettings();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs on the UI thread at the designer's default interval while enabled. Each mode writes
        /// its own request string, but once label1 no longer reads "Enter Weight" the timer stops
        /// itself instead. In Amt mode no branch matches, so ticks do nothing.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                if (_getweightmachine == "Data")
                {
                    if (label1.Text == "Enter Weight")
                    {
                        _port.Write("W");
                    }
                    else
                    {
                        timer1.Enabled = false;
                    }
                }
                else if (_getweightmachine == "Normal")
                {
                    if (label1.Text == "Enter Weight")
                    {
                        _port.Write("P\r\n");
                    }
                    else
                    {
                        timer1.Enabled = false;
                    }
                }
                else if (_getweightmachine == "Dibal")
                {
                    if (label1.Text == "Enter Weight")
                    {
                        _port.Write("$\r\n");
                    }
                    else
                    {
                        timer1.Enabled = false;
                    }
                }
            }
            catch
            {
            }
        }

        private void Config_Price_FormClosed(object sender, FormClosedEventArgs e)
        {

        }

        /// <summary>
        /// timer1 was created with the components container, so disposing components here also
        /// disposes the timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the keypad: every digit key plus "00", "." and "-" is wired to button13_Click,
        /// button12 (X) to clear, button10 (OK) to accept and the header button1 to cancel. timer1
        /// starts enabled, and LoadSerialPortSettings decides on Load whether it keeps running.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Config_Price));
            this.pnlAmt = new Panel();
            this.button16 = new Button();
            this.button15 = new Button();
            this.button14 = new Button();
            this.txtPrice = new TextBox();
            this.button10 = new Button();
            this.button11 = new Button();
            this.button12 = new Button();
            this.button7 = new Button();
            this.button8 = new Button();
            this.button9 = new Button();
            this.button4 = new Button();
            this.button5 = new Button();
            this.button6 = new Button();
            this.button3 = new Button();
            this.button2 = new Button();
            this.button13 = new Button();
            this.panel2 = new Panel();
            this.button1 = new Button();
            this.label1 = new Label();
            this.timer1 = new Timer(this.components);
            this.pnlAmt.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlAmt
            // 
            this.pnlAmt.BackColor = Color.White;
            this.pnlAmt.Controls.Add(this.button16);
            this.pnlAmt.Controls.Add(this.button15);
            this.pnlAmt.Controls.Add(this.button14);
            this.pnlAmt.Controls.Add(this.txtPrice);
            this.pnlAmt.Controls.Add(this.button10);
            this.pnlAmt.Controls.Add(this.button11);
            this.pnlAmt.Controls.Add(this.button12);
            this.pnlAmt.Controls.Add(this.button7);
            this.pnlAmt.Controls.Add(this.button8);
            this.pnlAmt.Controls.Add(this.button9);
            this.pnlAmt.Controls.Add(this.button4);
            this.pnlAmt.Controls.Add(this.button5);
            this.pnlAmt.Controls.Add(this.button6);
            this.pnlAmt.Controls.Add(this.button3);
            this.pnlAmt.Controls.Add(this.button2);
            this.pnlAmt.Controls.Add(this.button13);
            this.pnlAmt.Controls.Add(this.panel2);
            this.pnlAmt.Location = new Point(3, 4);
            this.pnlAmt.Name = "pnlAmt";
            this.pnlAmt.Size = new Size(309, 399);
            this.pnlAmt.TabIndex = 1;
            // 
            // button16
            // 
            this.button16.BackColor = Color.FromArgb(24, 65, 95);
            this.button16.FlatAppearance.BorderColor = Color.Black;
            this.button16.FlatAppearance.BorderSize = 2;
            this.button16.FlatStyle = FlatStyle.Flat;
            this.button16.Font = new Font("Segoe UI", 15.75F, FontStyle.Bold, GraphicsUnit.Point);
            this.button16.ForeColor = Color.White;
            this.button16.Location = new Point(195, 266);
            this.button16.Name = "button16";
            this.button16.Size = new Size(85, 53);
            this.button16.TabIndex = 43;
            this.button16.Text = ".";
            this.button16.UseVisualStyleBackColor = false;
            this.button16.Click += new EventHandler(this.button13_Click);
            // 
            // button15
            // 
            this.button15.BackColor = Color.FromArgb(24, 65, 95);
            this.button15.FlatAppearance.BorderColor = Color.Black;
            this.button15.FlatAppearance.BorderSize = 2;
            this.button15.FlatStyle = FlatStyle.Flat;
            this.button15.Font = new Font("Segoe UI", 15.75F, FontStyle.Bold, GraphicsUnit.Point);
            this.button15.ForeColor = Color.White;
            this.button15.Location = new Point(25, 266);
            this.button15.Name = "button15";
            this.button15.Size = new Size(85, 53);
            this.button15.TabIndex = 42;
            this.button15.Text = "00";
            this.button15.UseVisualStyleBackColor = false;
            this.button15.Click += new EventHandler(this.button13_Click);
            // 
            // button14
            // 
            this.button14.BackColor = Color.FromArgb(24, 65, 95);
            this.button14.FlatAppearance.BorderColor = Color.Black;
            this.button14.FlatAppearance.BorderSize = 2;
            this.button14.FlatStyle = FlatStyle.Flat;
            this.button14.Font = new Font("Segoe UI", 20.25F, FontStyle.Bold, GraphicsUnit.Point);
            this.button14.ForeColor = Color.White;
            this.button14.Location = new Point(195, 60);
            this.button14.Name = "button14";
            this.button14.Size = new Size(85, 43);
            this.button14.TabIndex = 41;
            this.button14.Text = "-";
            this.button14.TextAlign = ContentAlignment.TopCenter;
            this.button14.UseVisualStyleBackColor = false;
            this.button14.Click += new EventHandler(this.button13_Click);
            // 
            // txtPrice
            // 
            this.txtPrice.Font = new Font("Segoe UI", 20.25F, FontStyle.Regular, GraphicsUnit.Point);
            this.txtPrice.Location = new Point(25, 60);
            this.txtPrice.Name = "txtPrice";
            this.txtPrice.Size = new Size(170, 43);
            this.txtPrice.TabIndex = 0;
            // 
            // button10
            // 
            this.button10.BackColor = Color.FromArgb(1, 175, 166);
            this.button10.FlatAppearance.BorderColor = Color.Black;
            this.button10.FlatAppearance.BorderSize = 2;
            this.button10.FlatStyle = FlatStyle.Flat;
            this.button10.Font = new Font("Segoe UI", 15.75F, FontStyle.Bold, GraphicsUnit.Point);
            this.button10.ForeColor = Color.White;
            this.button10.Image = Resources.icons8_Ok_32px;
            this.button10.Location = new Point(151, 330);
            this.button10.Name = "button10";
            this.button10.Size = new Size(129, 62);
            this.button10.TabIndex = 39;
            this.button10.Text = "OK";
            this.button10.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.button10.UseVisualStyleBackColor = false;
            this.button10.Click += new EventHandler(this.button10_Click);
            // 
            // button11
            // 
            this.button11.BackColor = Color.FromArgb(24, 65, 95);
            this.button11.FlatAppearance.BorderColor = Color.Black;
            this.button11.FlatAppearance.BorderSize = 2;
            this.button11.FlatStyle = FlatStyle.Flat;
            this.button11.Font = new Font("Segoe UI", 15.75F, FontStyle.Bold, GraphicsUnit.Point);
            this.button11.ForeColor = Color.White;
            this.button11.Location = new Point(110, 266);
            this.button11.Name = "button11";
            this.button11.Size = new Size(85, 53);
            this.button11.TabIndex = 38;
            this.button11.Text = "0";
            this.button11.UseVisualStyleBackColor = false;
            this.button11.Click += new EventHandler(this.button13_Click);
            // 
            // button12
            // 
            this.button12.BackColor = Color.Red;
            this.button12.FlatAppearance.BorderColor = Color.Black;
            this.button12.FlatAppearance.BorderSize = 2;
            this.button12.FlatStyle = FlatStyle.Flat;
            this.button12.Font = new Font("Segoe UI", 15.75F, FontStyle.Bold, GraphicsUnit.Point);
            this.button12.ForeColor = Color.White;
            this.button12.Location = new Point(25, 330);
            this.button12.Name = "button12";
            this.button12.Size = new Size(126, 62);
            this.button12.TabIndex = 37;
            this.button12.Text = "X";
            this.button12.UseVisualStyleBackColor = false;
            this.button12.Click += new EventHandler(this.button12_Click);
            // 
            // button7
            // 
            this.button7.BackColor = Color.FromArgb(24, 65, 95);
            this.button7.FlatAppearance.BorderColor = Color.Black;
            this.button7.FlatAppearance.BorderSize = 2;
            this.button7.FlatStyle = FlatStyle.Flat;
            this.button7.Font = new Font("Segoe UI", 15.75F, FontStyle.Bold, GraphicsUnit.Point);
            this.button7.ForeColor = Color.White;
            this.button7.Location = new Point(195, 213);
            this.button7.Name = "button7";
            this.button7.Size = new Size(85, 53);
            this.button7.TabIndex = 36;
            this.button7.Text = "9";
            this.button7.UseVisualStyleBackColor = false;
            this.button7.Click += new EventHandler(this.button13_Click);
            // 
            // button8
            // 
            this.button8.BackColor = Color.FromArgb(24, 65, 95);
            this.button8.FlatAppearance.BorderColor = Color.Black;
            this.button8.FlatAppearance.BorderSize = 2;
            this.button8.FlatStyle = FlatStyle.Flat;
            this.button8.Font = new Font("Segoe UI", 15.75F, FontStyle.Bold, GraphicsUnit.Point);
            this.button8.ForeColor = Color.White;
            this.button8.Location = new Point(110, 213);
            this.button8.Name = "button8";
            this.button8.Size = new Size(85, 53);
            this.button8.TabIndex = 35;
            this.button8.Text = "8";
            this.button8.UseVisualStyleBackColor = false;
            this.button8.Click += new EventHandler(this.button13_Click);
            // 
            // button9
            // 
            this.button9.BackColor = Color.FromArgb(24, 65, 95);
            this.button9.FlatAppearance.BorderColor = Color.Black;
            this.button9.FlatAppearance.BorderSize = 2;
            this.button9.FlatStyle = FlatStyle.Flat;
            this.button9.Font = new Font("Segoe UI", 15.75F, FontStyle.Bold, GraphicsUnit.Point);
            this.button9.ForeColor = Color.White;
            this.button9.Location = new Point(25, 213);
            this.button9.Name = "button9";
            this.button9.Size = new Size(85, 53);
            this.button9.TabIndex = 34;
            this.button9.Text = "7";
            this.button9.UseVisualStyleBackColor = false;
            this.button9.Click += new EventHandler(this.button13_Click);
            // 
            // button4
            // 
            this.button4.BackColor = Color.FromArgb(24, 65, 95);
            this.button4.FlatAppearance.BorderColor = Color.Black;
            this.button4.FlatAppearance.BorderSize = 2;
            this.button4.FlatStyle = FlatStyle.Flat;
            this.button4.Font = new Font("Segoe UI", 15.75F, FontStyle.Bold, GraphicsUnit.Point);
            this.button4.ForeColor = Color.White;
            this.button4.Location = new Point(195, 160);
            this.button4.Name = "button4";
            this.button4.Size = new Size(85, 53);
            this.button4.TabIndex = 33;
            this.button4.Text = "6";
            this.button4.UseVisualStyleBackColor = false;
            this.button4.Click += new EventHandler(this.button13_Click);
            // 
            // button5
            // 
            this.button5.BackColor = Color.FromArgb(24, 65, 95);
            this.button5.FlatAppearance.BorderColor = Color.Black;
            this.button5.FlatAppearance.BorderSize = 2;
            this.button5.FlatStyle = FlatStyle.Flat;
            this.button5.Font = new Font("Segoe UI", 15.75F, FontStyle.Bold, GraphicsUnit.Point);
            this.button5.ForeColor = Color.White;
            this.button5.Location = new Point(110, 160);
            this.button5.Name = "button5";
            this.button5.Size = new Size(85, 53);
            this.button5.TabIndex = 32;
            this.button5.Text = "5";
            this.button5.UseVisualStyleBackColor = false;
            this.button5.Click += new EventHandler(this.button13_Click);
            // 
            // button6
            // 
            this.button6.BackColor = Color.FromArgb(24, 65, 95);
            this.button6.FlatAppearance.BorderColor = Color.Black;
            this.button6.FlatAppearance.BorderSize = 2;
            this.button6.FlatStyle = FlatStyle.Flat;
            this.button6.Font = new Font("Segoe UI", 15.75F, FontStyle.Bold, GraphicsUnit.Point);
            this.button6.ForeColor = Color.White;
            this.button6.Location = new Point(25, 160);
            this.button6.Name = "button6";
            this.button6.Size = new Size(85, 53);
            this.button6.TabIndex = 31;
            this.button6.Text = "4";
            this.button6.UseVisualStyleBackColor = false;
            this.button6.Click += new EventHandler(this.button13_Click);
            // 
            // button3
            // 
            this.button3.BackColor = Color.FromArgb(24, 65, 95);
            this.button3.FlatAppearance.BorderColor = Color.Black;
            this.button3.FlatAppearance.BorderSize = 2;
            this.button3.FlatStyle = FlatStyle.Flat;
            this.button3.Font = new Font("Segoe UI", 15.75F, FontStyle.Bold, GraphicsUnit.Point);
            this.button3.ForeColor = Color.White;
            this.button3.Location = new Point(195, 107);
            this.button3.Name = "button3";
            this.button3.Size = new Size(85, 53);
            this.button3.TabIndex = 30;
            this.button3.Text = "3";
            this.button3.UseVisualStyleBackColor = false;
            this.button3.Click += new EventHandler(this.button13_Click);
            // 
            // button2
            // 
            this.button2.BackColor = Color.FromArgb(24, 65, 95);
            this.button2.FlatAppearance.BorderColor = Color.Black;
            this.button2.FlatAppearance.BorderSize = 2;
            this.button2.FlatStyle = FlatStyle.Flat;
            this.button2.Font = new Font("Segoe UI", 15.75F, FontStyle.Bold, GraphicsUnit.Point);
            this.button2.ForeColor = Color.White;
            this.button2.Location = new Point(110, 107);
            this.button2.Name = "button2";
            this.button2.Size = new Size(85, 53);
            this.button2.TabIndex = 29;
            this.button2.Text = "2";
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new EventHandler(this.button13_Click);
            // 
            // button13
            // 
            this.button13.BackColor = Color.FromArgb(24, 65, 95);
            this.button13.FlatAppearance.BorderColor = Color.Black;
            this.button13.FlatAppearance.BorderSize = 2;
            this.button13.FlatStyle = FlatStyle.Flat;
            this.button13.Font = new Font("Segoe UI", 15.75F, FontStyle.Bold, GraphicsUnit.Point);
            this.button13.ForeColor = Color.White;
            this.button13.Location = new Point(25, 107);
            this.button13.Name = "button13";
            this.button13.Size = new Size(85, 53);
            this.button13.TabIndex = 28;
            this.button13.Text = "1";
            this.button13.UseVisualStyleBackColor = false;
            this.button13.Click += new EventHandler(this.button13_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.FromArgb(24, 65, 95);
            this.panel2.Controls.Add(this.button1);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(309, 48);
            this.panel2.TabIndex = 2;
            // 
            // button1
            // 
            this.button1.Dock = DockStyle.Right;
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatStyle = FlatStyle.Flat;
            this.button1.Image = (Image)resources.GetObject("button1.Image");
            this.button1.Location = new Point(223, 0);
            this.button1.Name = "button1";
            this.button1.Size = new Size(86, 48);
            this.button1.TabIndex = 2000;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Segoe UI", 20.25F, FontStyle.Regular, GraphicsUnit.Point);
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(2, 5);
            this.label1.Name = "label1";
            this.label1.Size = new Size(74, 37);
            this.label1.TabIndex = 0;
            this.label1.Text = "Price";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // Config_Price
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.Gray;
            this.ClientSize = new Size(316, 406);
            this.Controls.Add(this.pnlAmt);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "Config_Price";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.FormClosed += new FormClosedEventHandler(this.Config_Price_FormClosed);
            this.Load += new EventHandler(this.Config_Price_Load);
            this.pnlAmt.ResumeLayout(false);
            this.pnlAmt.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
