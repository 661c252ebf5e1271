/*
 * A serial-port terminal form. It opens a COM port with the chosen baud rate, data bits, parity,
 * stop bits, RTS and DTR settings. It sends bytes from the typed send area, from a whole file, on
 * a timer, or from a 60-row command list that a worker thread walks through. Received bytes are
 * shown in a rich text box, or appended to a file. On Load it checks for a newer version, clones
 * the command rows, reads settings through MyConfig and then loads the command-list XML; on
 * closing it writes every setting back and ends the process. All sends go through
 * SerialPortSendData_Method, and received data reaches the UI through BeginInvoke into
 * SerialPortRecv_Method, LogTextPack and LogTextDisplay_Method. The Tag values of the open and
 * list-send buttons act as shared running flags, and LanguageTag picks Chinese or English for
 * every visible string.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Management;
using System.Net;
using System.Reflection;
using System.Runtime.Remoting.Contexts;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Linq;

namespace FreeAT
{
    /// <summary>
    /// Main form; besides the designer controls it keeps the byte counters, the language flag, the
    /// file paths and the 60 cloned command rows that every handler below reads and writes.
    /// </summary>
    public class FreeAT : Form
    {
        /// <summary>
        /// Worker running ListCmdSendThread_Method; created fresh on every list start, aborted by
        /// the stop button, by itself when a pass ends or a send fails, and by
        /// CloseSerialPortMethod, which also sets it back to null.
        /// </summary>
        Thread ListCmdSendThread = null;
        /// <summary>
        /// Increased only after a successful Write, by the number of bytes written; shown as "TX:n"
        /// and zeroed by bntRestCount_Click.
        /// </summary>
        int SendDataCount = 0;//串口发送数据计数
        /// <summary>
        /// Whole content of the file picked as the send source, read completely when the box is
        /// ticked; SendFileData_Method later writes it out in 4096-byte pieces, so the file on disk
        /// is not reread for each send.
        /// </summary>
        byte[] SendFileData;
        /// <summary>
        /// Only changed inside SerialPortRecv_Method, which runs on the UI thread, so the receive
        /// event thread never touches it directly.
        /// </summary>
        int RecvDataCount = 0;//串口接收数据计数
        /// <summary>
        /// True selects Chinese captions and messages, false English; set from the saved config or
        /// the language menu, and nearly every user-visible string below branches on it.
        /// </summary>
        bool LanguageTag = true;
        /// <summary>
        /// Rate that cboBaudRate_SelectedIndexChanged applies when the custom entry (index 0) is
        /// chosen while the port is open.
        /// </summary>
        int UserBaudRate = 115200;
        #region 发送指令面板组件
        /// <summary>
        /// Scrollable host for the 60 row panels built by CmdListInitShow_Method; FreeAT_Load puts
        /// it inside pnlCmdParm before the rows are created.
        /// </summary>
        PanelWithoutAutoScroll pnlCmdList = new PanelWithoutAutoScroll()//发送指令框面板
        {
            Size = new Size(515, 390),
            Location = new Point(3, 27),
            AutoScroll = true
        };
        /// <summary>
        /// 发送指令框面板去掉自动滚动,防止显示错位
        /// </summary>
        class PanelWithoutAutoScroll : Panel
        {
            /// <summary>
            /// A Panel normally scrolls a child into view when it gets focus; returning the current
            /// DisplayRectangle location keeps the scroll offset where it is, so clicking a row's
            /// text box does not make the list jump.
            /// </summary>
            protected override Point ScrollToControl(Control activeControl)
            {
                return DisplayRectangle.Location;
            }
        }
        /// <summary>
        /// Holds the 60 rows as parallel arrays: index i of every array belongs to row i, and the
        /// row number is also stored in the Tag of the text box, hex box and note button so their
        /// shared event handlers can find their row.
        /// </summary>
        class Command_Line
        {
            /// <summary>
            /// Bounds every row loop and the "Number" attribute read from list files; a file row
            /// number outside 0..59 throws IndexOutOfRange, which each reader's catch handles.
            /// </summary>
            public const int Number = 60;
            /// <summary>
            /// The arrays start filled with nulls; CmdListInitShow_Method must create the controls
            /// before anything touches a row, which is why Form_Interface_Init runs ahead of config
            /// and list loading in FreeAT_Load.
            /// </summary>
            public Panel[] CmdPane { get; set; } = new Panel[Number];
            public TextBox[] CmdText { get; set; } = new TextBox[Number];
            /// <summary>
            /// The row's button shows the note text and sends that row alone when clicked.
            /// </summary>
            public Button[] CmdNotes { get; set; } = new Button[Number];
            /// <summary>
            /// Milliseconds the list thread sleeps after sending the row; MaxLength 5 caps it at
            /// 99999.
            /// </summary>
            public TextBox[] CmdDelay { get; set; } = new TextBox[Number];
            public CheckBox[] CmdChoice { get; set; } = new CheckBox[Number];
            public CheckBox[] CmdEnter { get; set; } = new CheckBox[Number];
            public CheckBox[] CmdHex { get; set; } = new CheckBox[Number];
        }
        /// <summary>
        /// The single row set for the form; all loaders, savers and the send thread share it.
        /// </summary>
        Command_Line command_Line = new Command_Line();
        #endregion
        #region 配置文件内容
        /// <summary>
        /// Same path that ConfigInfoInit_Method assigns to MyConfig.ConfigFilePath.
        /// </summary>
        string configFileUrl = Application.StartupPath + "\\FreeAT.cfg";//配置文件路径
        /// <summary>
        /// Empty until the user picks a save target; LogTextDisplay_Method appends to it while
        /// chkReadFile is ticked, and it is stored under RecvParm/RecvFilePath.
        /// </summary>
        string RecvSaveFilePath = string.Empty;//接收保存的文件路径
        /// <summary>
        /// Last file used as the send source; it seeds the open dialog and is stored under
        /// SendParm/SendFileUrl.
        /// </summary>
        string SendSaveFilePath = string.Empty;//发送打开的文件路径
        /// <summary>
        /// Current command-list XML; comes from the config, falls back to Default.ini in the
        /// startup folder, changes on open and save-as, and is written back on close.
        /// </summary>
        string ListCmdFilePath = string.Empty;//指令文件的保存路径
        #endregion
        #region 委托 & 主窗体初始化等函数
        /// <summary>
        /// 串口发送数据
        /// </summary>
        public delegate bool SerialPortSendData_Delegate(byte[] data, int length);
        /// <summary>
        /// 串口发送文件数据函数委托
        /// </summary>
        public delegate void SendFileData_Delegate();
        /// <summary>
        /// 串口接收打印函数
        /// </summary>
        public delegate void SerialPortRecvShow(byte[] data, int length);
        /// <summary>
        ///  打开串口失败函数
        /// </summary>
        public delegate void SerialPortSendDataError_Delegate();
        /// <summary>
        /// 在接收区显示发送的数据
        /// </summary>
        public delegate void LogTextDisplay_Delegate(string text, Color color);
        /// <summary>
        /// Only builds the designer controls; rows, settings and the list file are loaded later in
        /// FreeAT_Load.
        /// </summary>
        public FreeAT()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 延时函数   milliSecond：延时的毫秒数
        /// </summary>
        public static void Delay(int milliSecond)
        {
            // Busy-waits while pumping the message queue, so the window keeps repainting but other
            // event handlers can run during the wait; Delay(500) loops until at least 500 ms of
            // TickCount have passed.
            int start = Environment.TickCount;
            while (Math.Abs(Environment.TickCount - start) < milliSecond)  //毫秒
            {
                Application.DoEvents();
            }
        }
        /// <summary>
        /// 自动更新
        /// </summary>
        private void Update_Method()
        {
            // Any exception from the download, the version parsing or the dialogs is swallowed by
            // the outer catch, so startup always goes on.
            try
            {
                string selfVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();//获取本程序的版本号
                using (WebClient client = new WebClient())
                {
                    // The downloaded text is trimmed of whitespace and parsed; text that is not a
                    // valid version throws and ends the check silently.
                    Version latestVersion = new Version(client.DownloadString("http://wwww.obvenix.example/freecom/FreeAT.txt").Trim());//获取最新的版本号
                    // Version compares component by component, so 1.2.10 counts as newer than
                    // 1.2.9, which plain string comparison would get wrong.
                    if (new Version(selfVersion) < latestVersion)//判读是否是最新的版本
                    {
                        DialogResult dResult;
                        if (LanguageTag)
                        {
                            dResult = MessageBox.Show("检测到程序有新的版本，请确定后下载最新版本!", "提示信息", MessageBoxButtons.OKCancel);
                        }
                        else
                        {
                            dResult = MessageBox.Show("Have a new version of the program has been detected, \r\nplease confirm and download the latest version!", "Tip", MessageBoxButtons.OKCancel);
                        }

                        if (dResult == DialogResult.OK)
                        {
                            try
                            {
                                // The saved file name embeds the remote version, for example
                                // "FreeAT_1.3.0.0.exe" for version 1.3.0.0.
                                string exename = "FreeAT_" + latestVersion + ".exe";
                                client.DownloadFile("http://wwww.obvenix.example/freecom/FreeAT.exe", exename);//下载最新版本
                                if (LanguageTag)
                                {
                                    MessageBox.Show("更新成功！", "提示");
                                }
                                else
                                {
                                    MessageBox.Show("Update success!", "Tip");
                                }
                                // The new executable is started from the startup folder before
                                // this instance quits.
                                System.Diagnostics.Process.Start(Application.StartupPath + "/" + exename);//启动最新版本
                                // A half-second message-pumping pause between starting the new
                                // process and exiting this one.
                                Delay(500);
                                Application.Exit();//关闭旧版本程序 
                            }
                            catch (Exception)
                            {
                                if (LanguageTag)
                                {
                                    MessageBox.Show("更新失败,请检查网络环境!", "提示");
                                }
                                else
                                {
                                    MessageBox.Show("Update failed, please check the network environment!", "Tip");
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }
        private void FreeAT_Load(object sender, EventArgs e)
        {
            Text = string.Format("{0}(V{1})", Application.ProductName, Application.ProductVersion.Substring(0, 5));
            //自动更新
            Update_Method();
            // pnlCmdList must be inside pnlCmdParm before the rows are added to it, so it takes
            // part in the panel's layout.
            pnlCmdParm.Controls.Add(pnlCmdList);
            // Order matters: rows must exist before LoadConfigInfo_Method calls
            // LanguageTextShow_Method, which sets row tooltips, and the config must be read before
            // ListCmdFileInit because it supplies ListCmdFilePath.
            Form_Interface_Init();//界面初始化
            ConfigInfoInit_Method();//读取并加载配置文件
            ListCmdFileInit();
            // Only writes the names of COM devices to the console; the combo box is not touched.
            GetComList();
        }
        #endregion

        #region 串口设置面板
        /// <summary>
        /// Rebuilds the port list from WMI Win32_PnPEntity every time the drop-down opens, so newly
        /// attached adapters show up without a restart.
        /// </summary>
        private void CboSerialNum_DropDown(object sender, EventArgs e)
        {

            // Saved because Clear empties the text, and the old choice is reselected afterwards if
            // it is still present.
            string TextOld = cboSerialNum.Text;
            cboSerialNum.Items.Clear();
            try
            {
                using (var searcher = new ManagementObjectSearcher("select * from Win32_PnPEntity"))
                {
                    foreach (var item in searcher.Get())
                    {
                        // Keeps only devices whose display name contains "(COM"; devices without a
                        // Name value are skipped.
                        if (item.Properties["Name"].Value != null && item.Properties["Name"].Value.ToString().Contains("(COM"))
                        {
                            string com_item = item.Properties["Name"].Value.ToString();
                            // Trace for "USB Serial Port (COM3)": index1 is 17 (the C), index2 is
                            // 21 (the closing parenthesis), and the entry becomes "COM3:USB Serial
                            // Port ". The text before ':' is the port name that the open code cuts
                            // out.
                            int index1 = com_item.IndexOf("(COM") + 1;
                            int index2 = com_item.IndexOf(")", index1);
                            com_item = com_item.Substring(index1, index2 - index1) + ":" + com_item.Substring(0, index1 - 1);
                            cboSerialNum.Items.Add(com_item);
                        }
                    }
                }
                // IndexOf returns -1 when the previous port has gone, which leaves nothing
                // selected; any WMI failure is swallowed.
                cboSerialNum.SelectedIndex = cboSerialNum.Items.IndexOf(TextOld);
            }
            catch
            {

            }
        }
        /// <summary>
        /// 串口选择改变事件
        /// </summary>
        private void cboSerialNum_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The Tag starts as the string "false" from the designer and later holds a bool;
            // Convert.ToBoolean reads both. The port is switched only while it is marked open.
            if (Convert.ToBoolean(bntOpenSerialPort.Tag))
            {
                // Entries built by the WMI scan always contain ':', and the port name is
                // everything before the first one.
                int startIndex = cboSerialNum.Text.IndexOf(":");
                string portName = cboSerialNum.Text.Substring(0, startIndex);
                // Choosing the same port again does nothing; a different port closes the current
                // one, including the list thread, and opens the new one with the serial settings
                // already on serialPort.
                if (string.Compare(serialPort.PortName, portName) != 0)
                {
                    CloseSerialPortMethod();
                    try
                    {
                        serialPort.PortName = portName;
                        serialPort.Open();
                        bntOpenSerialPort.Tag = true;
                        bntOpenSerialPort.ImageIndex = 1;
                        bntOpenSerialPort.Text = LanguageTag ? "关闭串口" : "Close";
                    }
                    catch (Exception)
                    {
                        // The failure is posted to SerialPortError_Method, which closes the port
                        // and writes a red warning into the receive box.
                        SerialPortError_Msg();
                    }
                }
            }
        }
        /// <summary>
        /// 查找可用的com列表
        /// </summary>
        static void GetComList()
        {

            // WMI failures are swallowed here as in the other scans.
            try
            {
                using (var searcher = new ManagementObjectSearcher("select * from Win32_PnPEntity"))
                {
                    foreach (var item in searcher.Get())
                    {
                        if (item.Properties["Name"].Value != null && item.Properties["Name"].Value.ToString().Contains("(COM"))
                        {
                            string com_item = item.Properties["Name"].Value.ToString();
                            Console.WriteLine(com_item);
                        }
                    }


                }
            }
            catch
            {

            }
        }
        #endregion
        #region 指令发送面板
        /// <summary>
        /// Picks the command-list file: the configured path if it exists, otherwise Default.ini in
        /// the startup folder, which is created with default rows when missing. File.Exists is
        /// false for an empty path, so a blank config value also falls back.
        /// </summary>
        private void ListCmdFileInit()
        {
            if (!File.Exists(ListCmdFilePath))
            {
                ListCmdFilePath = Application.StartupPath + "\\Default.ini";
                if (!File.Exists(ListCmdFilePath))
                    CreateListFile_Method();
            }
            try
            {
                // If loading throws, Default.ini is regenerated from defaults and loaded once
                // more, this time outside any try.
                OpenListCfgFileMethod();
            }
            catch (Exception)
            {
                ListCmdFilePath = Application.StartupPath + "\\Default.ini";
                CreateListFile_Method();
                OpenListCfgFileMethod();
            }
        }
        /// <summary>
        /// 打开指令配置文件
        /// </summary>
        private void OpenListCfgFileMethod()
        {
            // Same XML reader as BootOpenFile_Method and OpenListFileMethod; on a read failure it
            // hands over to BootOpenFile_Method, whose catch provides the Default.ini fallback.
            if (File.Exists(GetListFileName()))
            {
                try
                {
                    XmlDocument CmdListXml = new XmlDocument();
                    // A null XmlResolver stops the loader from fetching external DTDs or entities
                    // named in the file.
                    CmdListXml.XmlResolver = null;
                    CmdListXml.Load(GetListFileName());
                    // Expected layout: a CmdList root with Cmd elements, each carrying a Number
                    // attribute and six children read by position (Select, Text, Enter, Hex,
                    // Notes, Delay), which is the order ConfigFileSave_Method writes. Rows missing
                    // from the file keep their current contents.
                    var CmdList = CmdListXml.SelectSingleNode("CmdList");
                    foreach (XmlNode Cmd in CmdList.ChildNodes)
                    {
                        XmlElement Item = (XmlElement)Cmd;
                        // The attribute is the row index; it is also written back as the row's
                        // checkbox caption.
                        int num = Convert.ToInt32(Item.GetAttribute("Number"));
                        command_Line.CmdChoice[num].Text = Item.GetAttribute("Number");
                        XmlNodeList nodes = Item.ChildNodes;//得到该节点的子节点   
                        command_Line.CmdChoice[num].Checked = Convert.ToBoolean(nodes.Item(0).InnerText);
                        string SendText = nodes.Item(1).InnerText;
                        command_Line.CmdEnter[num].Checked = Convert.ToBoolean(nodes.Item(2).InnerText);
                        // Hex is only read into a local here because setting CmdHex.Checked fires
                        // CmdHex_CheckedChanged, which rewrites the row text.
                        bool hex = Convert.ToBoolean(nodes.Item(3).InnerText);
                        command_Line.CmdNotes[num].Text = nodes.Item(4).InnerText;
                        command_Line.CmdDelay[num].Text = nodes.Item(5).InnerText;

                        // The hex box is set first and the text after it, so any conversion
                        // triggered by the checkbox is overwritten and the file's text is kept
                        // exactly as stored.
                        command_Line.CmdHex[num].Checked = hex;
                        command_Line.CmdText[num].Text = SendText;
                    }
                    txtListFileName.Text = Path.GetFileName(ListCmdFilePath);
                }
                catch (Exception)
                {
                    // A parse failure (missing node, bad boolean, out-of-range Number) retries
                    // through BootOpenFile_Method, whose own catch switches to Default.ini.
                    BootOpenFile_Method(ListCmdFilePath);
                }
            }
            else
            {
                BootOpenFile_Method(ListCmdFilePath);
            }
        }
        /// <summary>
        /// 发送面板指令读取方法
        /// </summary>
        private void BootOpenFile_Method(string filename)
        {
            try
            {
                XmlDocument CmdListXml = new XmlDocument();
                CmdListXml.XmlResolver = null;
                CmdListXml.Load(filename);
                var CmdList = CmdListXml.SelectSingleNode("CmdList");
                foreach (XmlNode Cmd in CmdList.ChildNodes)
                {
                    XmlElement Item = (XmlElement)Cmd;
                    int num = Convert.ToInt32(Item.GetAttribute("Number"));
                    command_Line.CmdChoice[num].Text = Item.GetAttribute("Number");
                    XmlNodeList nodes = Item.ChildNodes;//得到该节点的子节点   
                    command_Line.CmdChoice[num].Checked = Convert.ToBoolean(nodes.Item(0).InnerText);
                    string SendText = nodes.Item(1).InnerText;
                    command_Line.CmdEnter[num].Checked = Convert.ToBoolean(nodes.Item(2).InnerText);
                    bool hex = Convert.ToBoolean(nodes.Item(3).InnerText);
                    command_Line.CmdNotes[num].Text = nodes.Item(4).InnerText;
                    command_Line.CmdDelay[num].Text = nodes.Item(5).InnerText;

                    command_Line.CmdHex[num].Checked = hex;
                    command_Line.CmdText[num].Text = SendText;
                }
                // Reached only when every row parsed, so a broken file never becomes the current
                // list path.
                ListCmdFilePath = filename;
                txtListFileName.Text = Path.GetFileName(ListCmdFilePath);
            }
            catch (Exception )
            {
                // Default.ini is regenerated when the failing file was Default.ini itself or when
                // it does not exist; the recursion ends once Default.ini parses, and a freshly
                // generated file always has the layout the reader expects.
                ListCmdFilePath = Application.StartupPath + "\\Default.ini";
                if (filename == ListCmdFilePath || !File.Exists(ListCmdFilePath))
                    CreateListFile_Method();
                BootOpenFile_Method(ListCmdFilePath);
            }

        }
        #endregion

        #region  配置文件的创建和读写
        /// <summary>
        /// 配置文件信息初始化
        /// </summary>
        private void ConfigInfoInit_Method()
        {
            // Settings use a fixed file beside the executable, created with defaults when missing.
            MyConfig.ConfigFilePath = Application.StartupPath + "\\FreeAT.cfg";
            if (!File.Exists(MyConfig.ConfigFilePath))//如果不存在配置文件则创建
            {
                CreateConfigFile_Method();
            }
            try
            {
                // If reading fails, for example on a value Convert.ToBoolean cannot parse, the
                // config file is deleted, rebuilt from defaults and read again.
                LoadConfigInfo_Method();
            }
            catch (Exception)//匹配到异常则删除配置文件重新创建新配置文件
            {
                File.Delete(MyConfig.ConfigFilePath);
                CreateConfigFile_Method();
                LoadConfigInfo_Method();
            }
        }
        /// <summary>
        /// 创建默认配置文件
        /// </summary>
        private void CreateConfigFile_Method()
        {
            // Default values. Each key here is also read in LoadConfigInfo_Method and written in
            // FreeAT_FormClosing, so a new setting needs all three places.
            MyConfig.ContentWrite("BasicParm", "Language", "Chinese");//语言选择

            MyConfig.ContentWrite("SerialPort", "COM", "");
            // Text that LoadConfigInfo_Method looks up in the baud-rate items.
            MyConfig.ContentWrite("SerialPort", "BaudRate", "115200");
            MyConfig.ContentWrite("SerialPort", "DataBits", "8");
            MyConfig.ContentWrite("SerialPort", "Parity", "None");
            MyConfig.ContentWrite("SerialPort", "StopBits", "1");
            // Booleans are stored as text and read back with Convert.ToBoolean, so "false" and
            // "False" both work.
            MyConfig.ContentWrite("SerialPort", "RTS", "false");
            MyConfig.ContentWrite("SerialPort", "DTR", "false");

            MyConfig.ContentWrite("RecvParm", "RecvFormat", "ascii");
            MyConfig.ContentWrite("RecvParm", "RecvLog", "true");
            MyConfig.ContentWrite("RecvParm", "RecvAutoEnter", "false");
            MyConfig.ContentWrite("RecvParm", "RecvFilePath", "");
            MyConfig.ContentWrite("RecvParm", "PauseRecv", "false");

            MyConfig.ContentWrite("SendParm", "SendFormat", "ascii");
            MyConfig.ContentWrite("SendParm", "SendFileUrl", "");
            MyConfig.ContentWrite("SendParm", "SendCycleTime", "1000");
            MyConfig.ContentWrite("SendParm", "SendAutoEnter", "true");
            // True keeps the command panel shown; the designer also starts chkCmdPanel ticked.
            MyConfig.ContentWrite("SendParm", "CmdPanel", "true");
            MyConfig.ContentWrite("SendParm", "SendText", "");

            MyConfig.ContentWrite("CmdPanelParm", "ListCfgFileUrl", "");
            // Loop count 0; with the cycle box ticked this makes the list repeat without end (see
            // ListCmdSendThread_Method).
            MyConfig.ContentWrite("CmdPanelParm", "ListCycleTimes", "0");
        }
        /// <summary>
        /// 读取配置信息
        /// </summary>
        private void LoadConfigInfo_Method()
        {
            ///**************************语言选择*******************************/
            switch (MyConfig.ContentReader("BasicParm", "Language").ToLower())
            {
                // The stored value is lower-cased first, so "Chinese" and "CHINESE" match; any
                // unknown value falls back to Chinese.
                case "chinese":
                    {
                        LanguageTag = true;
                        tsmChinese.Checked = true;
                        tsmEnglish.Checked = false;
                    }
                    break;
                case "english":
                    {
                        LanguageTag = false;
                        tsmChinese.Checked = false;
                        tsmEnglish.Checked = true;
                    }
                    break;
                default:
                    {
                        LanguageTag = true;
                        tsmChinese.Checked = true;
                        tsmEnglish.Checked = false;
                    }
                    break;
            }
            // Captions are applied once LanguageTag is known; this needs the cloned rows for their
            // tooltips and cboBaudRate item 0 for the custom label.
            LanguageTextShow_Method();
            /**************************串口配置*******************************/
            if (MyConfig.ContentReader("SerialPort", "COM") != "")
            {
                // A saved port is added as the only item without checking that it still exists;
                // selecting it fires cboSerialNum_SelectedIndexChanged, which does nothing while
                // the port is closed.
                cboSerialNum.Items.Add(MyConfig.ContentReader("SerialPort", "COM"));
                cboSerialNum.SelectedIndex = 0;
            }
            else
            {
                // With no saved port, the list is filled by the same WMI scan as the drop-down.
                cboSerialNum.Items.Clear();
                try
                {
                    using (var searcher = new ManagementObjectSearcher("select * from Win32_PnPEntity"))
                    {
                        foreach (var item in searcher.Get())
                        {
                            if (item.Properties["Name"].Value != null && item.Properties["Name"].Value.ToString().Contains("(COM"))
                            {
                                string com_item = item.Properties["Name"].Value.ToString();
                                int index1 = com_item.IndexOf("(COM") + 1;
                                int index2 = com_item.IndexOf(")", index1);
                                com_item = com_item.Substring(index1, index2 - index1) + ":" + com_item.Substring(0, index1 - 1);
                                cboSerialNum.Items.Add(com_item);
                            }
                        }
                    }
                    // With no COM device found, index 0 does not exist and the throw is swallowed,
                    // leaving nothing selected.
                    cboSerialNum.SelectedIndex = 0;
                }
                catch
                {

                }
            }
            if (MyConfig.ContentReader("SerialPort", "BaudRate") != "")
            {
                try
                {
                    // IndexOf gives -1 for a rate not in the list, which just clears the
                    // selection. Selecting an item fires cboBaudRate_SelectedIndexChanged, which
                    // pushes that rate to serialPort at once.
                    cboBaudRate.SelectedIndex = cboBaudRate.Items.IndexOf(MyConfig.ContentReader("SerialPort", "BaudRate"));
                }
                catch (Exception)
                {

                    cboBaudRate.SelectedIndex = cboBaudRate.Items.IndexOf("115200");
                }
            }
            // Each selection fires its SelectedIndexChanged handler, which copies the value to
            // serialPort right away, so the port object is configured before it is ever opened.
            cboDataBits.SelectedIndex = cboDataBits.Items.IndexOf(MyConfig.ContentReader("SerialPort", "DataBits"));
            cboParity.SelectedIndex = cboParity.Items.IndexOf(MyConfig.ContentReader("SerialPort", "Parity"));
            cboStopBits.SelectedIndex = cboStopBits.Items.IndexOf(MyConfig.ContentReader("SerialPort", "StopBits"));
            // Text other than true/false makes Convert.ToBoolean throw, which sends
            // ConfigInfoInit_Method into its rebuild-from-defaults path.
            chkRts.Checked = Convert.ToBoolean(MyConfig.ContentReader("SerialPort", "RTS"));
            chkDtr.Checked = Convert.ToBoolean(MyConfig.ContentReader("SerialPort", "DTR"));
            /**************************接收选项*******************************/

            switch (MyConfig.ContentReader("RecvParm", "RecvFormat").ToLower())
            {
                // Checking a receive radio only decides how later data is formatted; no handler
                // converts anything here.
                case "ascii":
                    {
                        rdoRecvAscii.Checked = true;
                    }
                    break;
                case "hex":
                    {
                        rdoRecvHex.Checked = true;
                    }
                    break;
                default:
                    {
                        rdoRecvAscii.Checked = true;
                    }
                    break;
            }
            chkRecvLog.Checked = Convert.ToBoolean(MyConfig.ContentReader("RecvParm", "RecvLog"));
            chkRecvEnter.Checked = Convert.ToBoolean(MyConfig.ContentReader("RecvParm", "RecvAutoEnter"));
            chkPauseRecv.Checked = Convert.ToBoolean(MyConfig.ContentReader("RecvParm", "PauseRecv"));
            RecvSaveFilePath = MyConfig.ContentReader("RecvParm", "RecvFilePath");
            /**************************发送选项*******************************/

            switch (MyConfig.ContentReader("SendParm", "SendFormat").ToLower())
            {
                // Checking a send radio fires its conversion handler, but txtSend is still empty
                // at this point, so nothing is converted. Loading SendText before this switch
                // would convert the saved text.
                case "ascii":
                    {
                        rdoSendAscii.Checked = true;
                    }
                    break;
                case "hex":
                    {
                        rdoSendHex.Checked = true;
                    }
                    break;
                default:
                    {
                        rdoSendAscii.Checked = true;
                    }
                    break;
            }
            // Passed to HexOrASCIIStringToByte as the line-end flag for text typed in the send
            // area.
            chkWordwrap.Checked = Convert.ToBoolean(MyConfig.ContentReader("SendParm", "SendAutoEnter"));
            SendSaveFilePath = MyConfig.ContentReader("SendParm", "SendFileUrl");
            // txtSendcycle's TextChanged handler refills it with "1000" if the stored value is
            // empty.
            txtSendcycle.Text = MyConfig.ContentReader("SendParm", "SendCycleTime");
            // Loaded after the format radios so the stored text is not converted by their
            // handlers.
            txtSend.Text = MyConfig.ContentReader("SendParm", "SendText");
            // The designer starts this ticked; setting false fires chkCmdPanel_CheckedChanged,
            // which hides the panel and narrows the form, while setting true again fires nothing.
            chkCmdPanel.Checked = Convert.ToBoolean(MyConfig.ContentReader("SendParm", "CmdPanel"));
            /**************************指令面板*******************************/

            txtListLoopCount.Text = MyConfig.ContentReader("CmdPanelParm", "ListCycleTimes");
            // Only recorded here; ListCmdFileInit, which runs next in FreeAT_Load, decides whether
            // this file is usable.
            ListCmdFilePath = MyConfig.ContentReader("CmdPanelParm", "ListCfgFileUrl");
            txtListFileName.Text = Path.GetFileName(ListCmdFilePath);
        }
       #endregion

        #region 窗体关闭时保存配置
        /// <summary>
        /// Persists every setting on close and then calls Environment.Exit(0), which ends the
        /// process at once, including a running list thread.
        /// </summary>
        private void FreeAT_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (LanguageTag)
            {
                // The language is stored as "Chinese" or "English", the two values
                // LoadConfigInfo_Method recognizes.
                MyConfig.ContentWrite("BasicParm", "Language", "Chinese");
            }
            else
            {
                MyConfig.ContentWrite("BasicParm", "Language", "English");
            }
            // The full "COMn:description" text is stored and later restored as the only list item.
            MyConfig.ContentWrite("SerialPort", "COM", cboSerialNum.Text);

            // Index 0 is the custom entry; a typed custom rate is not stored, and 115200 is
            // written in its place.
            if (cboBaudRate.SelectedIndex == 0)//自定义波特率
            {
                MyConfig.ContentWrite("SerialPort", "BaudRate", "115200");
            }
            else
            {
                MyConfig.ContentWrite("SerialPort", "BaudRate", cboBaudRate.Text);
            }
            MyConfig.ContentWrite("SerialPort", "DataBits", cboDataBits.Text);

            MyConfig.ContentWrite("SerialPort", "Parity", cboParity.Text);
            MyConfig.ContentWrite("SerialPort", "StopBits", cboStopBits.Text);
            MyConfig.ContentWrite("SerialPort", "RTS", chkRts.Checked.ToString());
            MyConfig.ContentWrite("SerialPort", "DTR", chkDtr.Checked.ToString());
            /*********************指令列表方式****************************/
            MyConfig.ContentWrite("CmdPanelParm", "ListCfgFileUrl", "");
            MyConfig.ContentWrite("CmdPanelParm", "ListCycleTimes", "");
            /********************接收选项********************************/
            if (rdoRecvAscii.Checked)
            {
                MyConfig.ContentWrite("RecvParm", "RecvFormat", "ascii");
            }
            else
            {
                MyConfig.ContentWrite("RecvParm", "RecvFormat", "hex");
            }
            MyConfig.ContentWrite("RecvParm", "RecvLog", chkRecvLog.Checked.ToString());
            MyConfig.ContentWrite("RecvParm", "RecvAutoEnter", chkRecvEnter.Checked.ToString());
            MyConfig.ContentWrite("RecvParm", "RecvFilePath", RecvSaveFilePath);
            MyConfig.ContentWrite("RecvParm", "PauseRecv", chkPauseRecv.Checked.ToString());
            /*****************发送选项***********************************/
            if (rdoSendAscii.Checked)
            {
                MyConfig.ContentWrite("SendParm", "SendFormat", "ascii");
            }
            else
            {
                MyConfig.ContentWrite("SendParm", "SendFormat", "hex");
            }
            MyConfig.ContentWrite("SendParm", "SendAutoEnter", chkWordwrap.Checked.ToString());
            MyConfig.ContentWrite("SendParm", "SendCycleTime", txtSendcycle.Text);
            // While a file is the send source, txtSend holds the file notice, so the previously
            // stored SendText is kept instead.
            if (!chbSendFile.Checked)
            {
                MyConfig.ContentWrite("SendParm", "SendText", txtSend.Text);
            }
            MyConfig.ContentWrite("SendParm", "SendFileUrl", SendSaveFilePath);
            MyConfig.ContentWrite("SendParm", "CmdPanel", chkCmdPanel.Checked.ToString());
            /*****************指令面板***********************************/
            MyConfig.ContentWrite("CmdPanelParm", "ListCfgFileUrl", ListCmdFilePath);
            MyConfig.ContentWrite("CmdPanelParm", "ListCycleTimes", txtListLoopCount.Text);
            Environment.Exit(0);
        }
        #endregion
        #region 文件数据源和保存到文件

        /// <summary>
        /// 接收数据保存到文件
        /// </summary>
        private void chkReadFile_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking asks where to save received data; cancelling unticks the box, which
            // re-enters this handler with Checked false and does nothing.
            if (chkReadFile.Checked)
            {
                SaveFileDialog sDialog = new SaveFileDialog();
                try
                {
                    // Directory.GetParent throws for an empty path, so the first time the dialog
                    // opens in the application folder.
                    sDialog.InitialDirectory = Directory.GetParent(RecvSaveFilePath).FullName;
                }
                catch (Exception)
                {

                    sDialog.InitialDirectory = Application.StartupPath;
                }
                sDialog.Title = LanguageTag ? "保存接收区数据到文件..." : " Save received data to file...";
                sDialog.Filter = (LanguageTag ? "文件" : " File") + "|*.*";
                sDialog.DefaultExt = "txt";
                if (sDialog.ShowDialog() == DialogResult.OK)
                {
                    // From now on LogTextDisplay_Method appends to this file instead of the
                    // on-screen box.
                    RecvSaveFilePath = sDialog.FileName;
                }
                else
                {
                    chkReadFile.Checked = false;
                }
            }
        }
        /// <summary>
        /// 打开文件数据源发送
        /// </summary>
        private void ChbSendFile_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking loads the chosen file completely into SendFileData and disables txtSend,
            // which then shows a notice instead of editable data; unticking gives the send area
            // back empty.
            if (chbSendFile.Checked)
            {
                OpenFileDialog oDialog = new OpenFileDialog();
                try
                {
                    // Reopens the dialog at the previous source file; an empty or invalid path
                    // lands in the catch.
                    oDialog.InitialDirectory = Directory.GetParent(SendSaveFilePath).FullName;
                    oDialog.FileName = Path.GetFileName(SendSaveFilePath);
                }
                catch (Exception)
                {

                    oDialog.InitialDirectory = Application.StartupPath;
                    oDialog.FileName = "";
                }
                oDialog.Title = LanguageTag ? "打开文件数据源..." : "Send Form file";
                oDialog.Filter = (LanguageTag ? "文件" : "File") + "|*.*";
                if (oDialog.ShowDialog() == DialogResult.OK)
                {
                    SendSaveFilePath = oDialog.FileName;
                    // This notice replaces the typed text. The format radios and the timed send
                    // both skip txtSend while the file box is ticked, so the notice itself is
                    // never sent.
                    txtSend.Text = (LanguageTag ? "外部数据源文件：\r\n" : "Use extern file data source:\r\n") + oDialog.FileName + "\r\n";
                    txtSend.Enabled = false;
                    // FileShare.ReadWrite allows the file to be opened even if another program is
                    // writing it.
                    using (FileStream fs = new FileStream(oDialog.FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        fs.Seek(0, SeekOrigin.Begin);
                        long FileLen = fs.Length;
                        long ReadLen = 0;
                        // The buffer is sized to the whole file and filled 4096 bytes at a time; a
                        // 10000-byte file is copied as 4096, 4096 and 1808 bytes at offsets 0,
                        // 4096 and 8192.
                        SendFileData = new byte[FileLen];
                        while (ReadLen < fs.Length)
                        {
                            byte[] buf = new byte[4096];
                            int Len = fs.Read(buf, 0, 4096);
                            Array.Copy(buf, 0, SendFileData, ReadLen, Len);
                            ReadLen += Len;
                        }
                    }
                }
                else
                {
                    // Cancelling unticks the box; that re-enters this handler and takes the else
                    // branch below.
                    chbSendFile.Checked = false;
                }
            }
            else
            {
                // The send area is re-enabled and emptied, dropping the file notice; SendFileData
                // keeps the old bytes until another file is chosen.
                txtSend.Enabled = true;
                txtSend.Clear();
            }
        }
        #endregion
        #region 界面初始化和加载配置
        /// <summary>
        /// 进入界面后对组件大小设置和组件位置做Anchor设置
        /// </summary>
        private void Form_Interface_Init()
        {
            // Anchors set in code so the receive and send areas stretch with the form while the
            // side panels stay pinned to their edges.
            txtRecv.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            txtSend.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            bntSend.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            bntRestCount.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            splDataShow.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);

            pnlCmdParm.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right);
            pnlCmdList.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom);
            panel1.Anchor = (AnchorStyles.Bottom);

            lblRecvCount.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            lblSendDataCount.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            bntSend.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right);
            gbSendCfg.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            cboSerialNum.DropDownWidth = 200;
            // Rows are built last, after the anchors, and before any caller needs them.
            CmdListInitShow_Method();//发送指令框显示
        }
        /// <summary>
        /// 多条命令发送
        /// </summary>
        private void chkCmdPanel_CheckedChanged(object sender, EventArgs e)
        {
            // Showing the panel widens the form by the panel's width. splDataShow is briefly
            // anchored to the top-left so the width change does not stretch it, then it gets its
            // full anchors back.
            if (chkCmdPanel.Checked)
            {

                pnlCmdParm.Visible = true;
                splDataShow.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                Width += pnlCmdParm.Width;
                splDataShow.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            }
            else
            {
                pnlCmdParm.Visible = false;
                splDataShow.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                Width -= pnlCmdParm.Width;
                splDataShow.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            }
        }
        #endregion
        #region  串口打开和串口接收发送方式
        /// <summary>
        /// 打开串口
        /// </summary>
        private void OpenSerialPort_Method()
        {

            // Copies every combo value onto serialPort and opens it. Any failure (entry without
            // ':', non-numeric rate, busy or missing port) goes to SerialPortError_Msg, which
            // closes the port.
            try
            {
                // Port name is the text before ':', as in "COM3" from "COM3:USB Serial Port ".
                int startIndex = cboSerialNum.Text.IndexOf(":");//截取：前面的com
                string portName = cboSerialNum.Text.Substring(0, startIndex);
                serialPort.PortName = portName;

                //*******************************************************************//

                serialPort.BaudRate = Convert.ToInt32(cboBaudRate.Text);//波特率

                //*******************************************************************//

                serialPort.DataBits = Convert.ToInt32(cboDataBits.Text);//数据位

                //*******************************************************************//
                switch (cboParity.SelectedIndex)//校驗位
                {
                    case 0:
                        {
                            serialPort.Parity = Parity.None;
                        }
                        break;
                    case 1:
                        {
                            serialPort.Parity = Parity.Odd;
                        }
                        break;
                    case 2:
                        {
                            serialPort.Parity = Parity.Even;
                        }
                        break;
                    case 3:
                        {
                            serialPort.Parity = Parity.Mark;
                        }
                        break;
                    case 4:
                        {
                            serialPort.Parity = Parity.Space;
                        }
                        break;
                }
                //*******************************************************************//

                switch (cboStopBits.SelectedIndex)//停止位
                {
                    case 0:
                        {
                            serialPort.StopBits = StopBits.One;
                        }
                        break;
                    case 1:
                        {
                            serialPort.StopBits = StopBits.OnePointFive;
                        }
                        break;
                    case 2:
                        {
                            serialPort.StopBits = StopBits.Two;
                        }
                        break;
                }
                //*******************************************************************//

                if (chkRts.Checked)//讲硬件流控
                {
                    // Only switched on here; unticking is handled by chkRts_CheckedChanged, which
                    // writes the box state straight to the port.
                    serialPort.RtsEnable = true;
                }
                //*******************************************************************//

                if (chkDtr.Checked)//DTR使能
                {
                    serialPort.DtrEnable = true;
                }
                serialPort.Open();
                // The Tag becomes a real bool, and image index 1 is the "on" picture in
                // imageList1.
                bntOpenSerialPort.Tag = true;
                bntOpenSerialPort.ImageIndex = 1;
                bntOpenSerialPort.Text = LanguageTag ? "关闭串口" : "Close";

            }
            catch (Exception)
            {
                SerialPortError_Msg();
            }
        }
        /// <summary>
        /// 点击按钮打开或者关闭串口
        /// </summary>
        private void BntOpenSerialPort_Click(object sender, EventArgs e)
        {
            // The Tag decides the action, so the button toggles between closing and opening.
            if (Convert.ToBoolean(bntOpenSerialPort.Tag))
            {
                CloseSerialPortMethod();
            }
            else
            {
                OpenSerialPort_Method();
            }
        }
        #endregion
        #region 发送指令显示
        /// <summary>
        /// 指令发送列表显示
        /// </summary>
        private void CmdListInitShow_Method()
        {

            // Clones the designer template row pnlCmd 60 times, copying only sizes and positions.
            // Rows are stacked by the template height; with a 25-pixel row, row 3 sits 75 pixels
            // below the template's Y.
            for (int i = 0; i < Command_Line.Number; i++)
            {
                command_Line.CmdPane[i] = new Panel()
                {
                    Size = pnlCmd.Size,
                    Location = new Point(pnlCmd.Location.X, pnlCmd.Location.Y + (pnlCmd.Size.Height * i))
                };
                command_Line.CmdChoice[i] = new CheckBox()
                {
                    Size = chkChoice.Size,
                    Location = chkChoice.Location,
                    Text = i.ToString(),
                    TextAlign = ContentAlignment.MiddleCenter
                };
                command_Line.CmdText[i] = new TextBox()
                {
                    Size = txtCmd.Size,
                    Location = txtCmd.Location,
                    Tag = i
                };
                command_Line.CmdText[i].MouseDoubleClick += CmdText_MouseDoubleClick;
                command_Line.CmdText[i].KeyPress += new KeyPressEventHandler(this.CmdTextHex_KeyPress);
                command_Line.CmdHex[i] = new CheckBox()
                {
                    Size = chkCmdHex.Size,
                    Location = chkCmdHex.Location,
                    Tag = i
                };
                // Toggling converts the row's text between characters and hex pairs through
                // Utility.
                command_Line.CmdHex[i].CheckedChanged += CmdHex_CheckedChanged;
                command_Line.CmdEnter[i] = new CheckBox()
                {
                    Size = chkEnter.Size,
                    Location = chkEnter.Location
                };
                // The Tag holds the row index that CmdSend_Click sends; the caption is the row's
                // note.
                command_Line.CmdNotes[i] = new Button()
                {
                    Size = btnCmdSend.Size,
                    Location = btnCmdSend.Location,
                    Tag = i,
                    TextAlign = ContentAlignment.MiddleCenter
                };
                command_Line.CmdNotes[i].Click += CmdSend_Click; //当注释被点击后，开始发送，快捷用
                // Defaults to 1000 ms and is kept non-empty and digits-only by the two handlers
                // below, so the send thread's Convert.ToInt32 gets a number.
                command_Line.CmdDelay[i] = new TextBox()
                {
                    Size = txtCmdDelay.Size,
                    Location = txtCmdDelay.Location,
                    Text = "1000",
                    TextAlign = HorizontalAlignment.Center,
                    MaxLength = 5
                };
                command_Line.CmdDelay[i].TextChanged += CmdDelay_TextChanged;
                command_Line.CmdDelay[i].KeyPress += new KeyPressEventHandler(this.txtSendcycle_KeyPress);


                command_Line.CmdPane[i].Controls.Add(command_Line.CmdChoice[i]);
                command_Line.CmdPane[i].Controls.Add(command_Line.CmdText[i]);
                command_Line.CmdPane[i].Controls.Add(command_Line.CmdHex[i]);
                command_Line.CmdPane[i].Controls.Add(command_Line.CmdEnter[i]);
                command_Line.CmdPane[i].Controls.Add(command_Line.CmdNotes[i]);
                command_Line.CmdPane[i].Controls.Add(command_Line.CmdDelay[i]);
                // Raises the text box to the front of its row's z-order.
                command_Line.CmdText[i].BringToFront();
                // Each row is a Panel of its own inside pnlCmdList, which supplies the scrolling.
                pnlCmdList.Controls.Add(command_Line.CmdPane[i]);
            }
        }
        /// <summary>
        /// 发送延时非法字符判断
        /// </summary>
        private void txtSendcycle_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Keeps only digits and backspace (code 8); shared by the row delay boxes, the
            // timed-send cycle box and the loop-count box.
            if ((e.KeyChar != 8) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Shared by the row delay boxes and txtSendcycle: an emptied box is refilled with "1000".
        /// AppendText raises TextChanged again, but the length is then 4, so it stops.
        /// </summary>
        private void CmdDelay_TextChanged(object sender, EventArgs e)
        {
            TextBox item = (TextBox)sender;
            if (item.TextLength == 0)
            {
                item.AppendText("1000");
            }
        }

        /// <summary>
        /// 每条指令的发送按键
        /// </summary>
        private void CmdSend_Click(object sender, EventArgs e)
        {
            // Row comes from the button's Tag; an empty row sends nothing.
            int Num = Convert.ToInt32(((Button)sender).Tag);
            if (command_Line.CmdText[Num].TextLength == 0)
            {
                return;
            }
            // Converted with the row's own hex and line-end flags.
            byte[] data = Utility.HexOrASCIIStringToByte(command_Line.CmdText[Num].Text, command_Line.CmdHex[Num].Checked, command_Line.CmdEnter[Num].Checked);
            if (!SerialPortSendData_Method(data, data.Length))
            {
                return;
            }
            // The echo's HEX/ASCII formatting follows the send area's rdoSendHex, not the row's
            // hex box.
            if (chkRecvLog.Checked)
            {
                //向接收区打印发送的数据
                this.BeginInvoke(new LogTextDisplay_Delegate(LogTextDisplay_Method), LogTextPack(data, rdoSendHex.Checked,false), Color.Blue);
            }
        }
        /// <summary>
        /// 发送指令框双击事件
        /// </summary>
        private void CmdText_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Opens the note dialog for this row with the current note; its TransfEvent comes back
            // through ListInsertTransfEvent, where type 2 renames the note.
            int num = Convert.ToInt32(((TextBox)sender).Tag);
            using (Form2 notesDialog = new Form2(LanguageTag, 2, num, command_Line.CmdNotes[num].Text))
            {
                notesDialog.TransfEvent += new TransfDelegate(ListInsertTransfEvent);
                notesDialog.StartPosition = FormStartPosition.CenterParent;
                notesDialog.ShowDialog();//弹出新的窗体
            }
        }
        /// <summary>
        /// 指令非法字符判断
        /// </summary>
        private void CmdTextHex_KeyPress(object sender, KeyPressEventArgs e)
        {
            // In hex rows only space, 0-9, A-F and backspace get through; ToUpper lets 'a' through
            // as typed, while 'g' is blocked. Rows in text mode accept any key.
            int Num = Convert.ToInt32(((TextBox)sender).Tag);
            if (command_Line.CmdHex[Num].Checked)
                e.Handled = " 0123456789ABCDEF\b".IndexOf(char.ToUpper(e.KeyChar)) < 0;
        }
        /// <summary>
        /// 每条发送切换字符转换方式
        /// </summary>
        private void CmdHex_CheckedChanged(object sender, EventArgs e)
        {
            // Converts the row's existing text whenever the hex box flips; empty rows return
            // early. The list loaders rely on setting the text after this fires.
            CheckBox item = (CheckBox)sender;
            int num = Convert.ToInt32(item.Tag);
            if (command_Line.CmdText[num].TextLength == 0)
            {
                return;
            }
            command_Line.CmdText[num].Text = item.Checked ? Utility.ASCIIToHEX_String(command_Line.CmdText[num].Text) : Utility.HEXToASCII_String(command_Line.CmdText[num].Text);
        }
        #endregion


        #region 语言显示
        /// <summary>
        /// 语言切换示显
        /// </summary>
        private void LanguageTextShow_Method()
        {
            // The language menu caption is shown in the other language: "Language" in Chinese mode
            // and the Chinese word in English mode.
            tsLanguage.Text = LanguageTag ? "Language" : "语言";
            tsHelp.Text = LanguageTag ? "关于" : "About";

            gbSerialPortCfg.Text = LanguageTag ? "串口设置" : "SerialPort Options";
            lblSerialName.Text = LanguageTag ? "串口号" : "SerialNum";
            lblBaudRate.Text = LanguageTag ? "波特率" : "BaudRate";
            // Only item 0 is relabelled; index 0 is what cboBaudRate_SelectedIndexChanged and
            // FreeAT_FormClosing treat as the custom rate.
            cboBaudRate.Items[0] = LanguageTag ? "自定义" : "Custom";
            lblDataBits.Text = LanguageTag ? "数据位" : "DataBits";
            lblParity.Text = LanguageTag ? "校验位" : "Parity";
            lblStopBits.Text = LanguageTag ? "停止位" : "StopBits";
            // The button caption follows the open state held in its Tag.
            if (Convert.ToBoolean(bntOpenSerialPort.Tag))
            {
                bntOpenSerialPort.Text = LanguageTag ? "关闭串口" : "Close";
            }
            else
            {
                bntOpenSerialPort.Text = LanguageTag ? "打开串口" : "Open";
            }

            gbRecvCfg.Text = LanguageTag ? "接收设置" : "Recv Options";
            chkRecvLog.Text = LanguageTag ? "日志模式显示" : "Log mode display";
            chkRecvEnter.Text = LanguageTag ? "接收完自动换行" : "Auto linefeed";
            chkPauseRecv.Text = LanguageTag ? "暂停接收区显示" : "Pause receiving";
            linkLabel1.Text = LanguageTag ? "其它选项" : "More...";
            lblRecvClear.Text = LanguageTag ? "清除接收" : "Clear";
            chkReadFile.Text = LanguageTag ? "接收保存到文件" : "Save Recv to file";

            gbSendCfg.Text = LanguageTag ? "发送设置" : "Send Options";
            chkWordwrap.Text = LanguageTag ? "发送新行" : "Auto append CR+L";
            chbSendFile.Text = LanguageTag ? "打开文件数据源..." : "Send Form file";
            chkTiming.Text = LanguageTag ? "定时发送" : "Cycle Send";
            lblSendClaer.Text = LanguageTag ? "清除发送" : "Clear";
            linkLabel3.Text = LanguageTag ? "其它选项" : "More...";
            chkCmdPanel.Text = LanguageTag ? "多条命令发送" : "Multi Cmd Send";

            bntSend.Text = LanguageTag ? "发送" : "Send";
            bntRestCount.Text = LanguageTag ? "复位计数" : "Reset";


            choSelectAll.Text = LanguageTag ? "选择全部" : "Choose all";
            lklInsert.Text = LanguageTag ? "插入行" : "Insert row";
            lklDelete.Text = LanguageTag ? "移除行" : "Remove row";
            lblListEnter.Text = LanguageTag ? "发送新行" : "CR+L";
            lblListSendText.Text = LanguageTag ? "点击发送" : "Click send";
            lblListDelay.Text = LanguageTag ? "延时(ms)" : "Delay(ms)";
            lblListFile.Text = LanguageTag ? "配置文件" : "File";
            chkLoopCount.Text = LanguageTag ? "循环周期" : "Cycle";
            btnListOpen.Text = LanguageTag ? "打开" : "Open";
            btnListFileSave.Text = LanguageTag ? "保存" : "Save";
            btnListFileSaveAs.Text = LanguageTag ? "另存为" : "Save As";
            bntListFileClaer.Text = LanguageTag ? "清除" : "Clear";
            // Same idea for the list-send button, whose Tag is true while the worker thread runs.
            if (Convert.ToBoolean(btnListSend.Tag))
            {
                btnListSend.Text = LanguageTag ? "停止发送" : "Stop Send";
            }
            else
            {
                btnListSend.Text = LanguageTag ? "开始发送" : "Start Send";
            }
            // Tooltips are set per row, so the rows must already exist when this runs.
            for (int i = 0; i < Command_Line.Number; i++)
            {
                toolTip.SetToolTip(command_Line.CmdNotes[i], LanguageTag ? "点击发送" : "Click send");
                toolTip.SetToolTip(command_Line.CmdText[i], LanguageTag ? "双击添加注释" : "Double click to add notes");
            }

            tsCompanySlogan.Text = LanguageTag ? "torvavex-让设计更简单！" : "Telvitor makes design easier!";
        }
        /// <summary>
        /// 删除所有命令
        /// </summary>
        private void bntListFileClaer_Click(object sender, EventArgs e)
        {
            // Text is cleared before the hex box is unticked, so CmdHex_CheckedChanged sees an
            // empty row and converts nothing.
            for (int i = 0; i < Command_Line.Number; i++)
            {
                command_Line.CmdChoice[i].Checked = false;
                command_Line.CmdText[i].Text = "";
                command_Line.CmdHex[i].Checked = false;
                command_Line.CmdEnter[i].Checked = false;
                command_Line.CmdNotes[i].Text = LanguageTag ? "无注释" : "No explanatory note";
                command_Line.CmdDelay[i].Text = "1000";
            }
            // Only the shown name is cleared; ListCmdFilePath stays, but btnListFileSave_Click
            // refuses to save while this box is empty.
            txtListFileName.Text = "";
        }
        /// <summary>
        /// 指令发送面板启动/停止按钮
        /// </summary>
        private void btnListSend_Click(object sender, EventArgs e)
        {
            // The Tag starts as the string "false" from the designer; when true, the list thread
            // is running.
            if (Convert.ToBoolean(btnListSend.Tag))//如果是打开状态
            {
                btnListSend.Text = LanguageTag ? "开始发送" : "Start Send";
                btnListSend.Tag = false;
                // Abort stops the worker wherever it is, including during a row's delay sleep.
                ListCmdSendThread.Abort();
            }
            else
            {
                btnListSend.Text = LanguageTag ? "停止发送" : "Stop Send";
                btnListSend.Tag = true;
                // A new thread for every start, running the full pass logic of
                // ListCmdSendThread_Method.
                ListCmdSendThread = new Thread(new ThreadStart(ListCmdSendThread_Method));//创建子线程
                ListCmdSendThread.Start();
            }
        }
        #endregion
        #region 发送指令操作函数
        /// <summary>
        /// 发送面板的打开按键
        /// </summary>
        private void btnListOpen_Click(object sender, EventArgs e)
        {
            // The dialog opens at the current list file and shows only *.ini files.
            OpenFileDialog oDialog = new OpenFileDialog();
            oDialog.FileName = Path.GetFileName(ListCmdFilePath);
            oDialog.InitialDirectory = Directory.GetParent(ListCmdFilePath).FullName;
            oDialog.Filter = (LanguageTag ? "文件" : "File") + "|*.ini";
            oDialog.Title = LanguageTag ? "打开文件" : "Open File";
            if (oDialog.ShowDialog() == DialogResult.OK)
            {
                OpenListFileMethod(oDialog.FileName);
            }
        }
        /// <summary>
        /// Same reader as the start-up loaders, but a failure only shows a message and keeps the
        /// old path; rows read before the failing element keep their new values.
        /// </summary>
        private void OpenListFileMethod(string FileName)
        {
            try
            {
                XmlDocument CmdListXml = new XmlDocument();
                CmdListXml.XmlResolver = null;
                CmdListXml.Load(FileName);
                var CmdList = CmdListXml.SelectSingleNode("CmdList");
                foreach (XmlNode Cmd in CmdList.ChildNodes)
                {
                    XmlElement Item = (XmlElement)Cmd;
                    int num = Convert.ToInt32(Item.GetAttribute("Number"));
                    command_Line.CmdChoice[num].Text = Item.GetAttribute("Number");
                    XmlNodeList nodes = Item.ChildNodes;//得到该节点的子节点   
                    command_Line.CmdChoice[num].Checked = Convert.ToBoolean(nodes.Item(0).InnerText);
                    string SendText = nodes.Item(1).InnerText;
                    command_Line.CmdEnter[num].Checked = Convert.ToBoolean(nodes.Item(2).InnerText);
                    bool hex = Convert.ToBoolean(nodes.Item(3).InnerText);
                    command_Line.CmdNotes[num].Text = nodes.Item(4).InnerText;
                    command_Line.CmdDelay[num].Text = nodes.Item(5).InnerText;

                    // Hex is set before the text for the same reason as in OpenListCfgFileMethod.
                    command_Line.CmdHex[num].Checked = hex;
                    command_Line.CmdText[num].Text = SendText;
                }
                ListCmdFilePath = FileName;
                txtListFileName.Text = Path.GetFileName(ListCmdFilePath);
            }
            catch (Exception)
            {
                MessageBox.Show(LanguageTag ? "配置文件信息错误" : "File error.", LanguageTag ? "提示" : "Messages");
            }

        }
        /// <summary>
        /// 保存按键
        /// </summary>
        private void btnListFileSave_Click(object sender, EventArgs e)
        {
            // Saves over the current file only while a file name is shown, which
            // bntListFileClaer_Click empties.
            if (txtListFileName.Text.Length > 0)
            {
                ConfigFileSave_Method(ListCmdFilePath);
            }
            else
            {
                MessageBox.Show(LanguageTag ? "文件路径不存在" : "File path does not exist.", LanguageTag ? "提示" : "Messages");
            }
        }
        /// <summary>
        /// Indirection over ListCmdFilePath, used by OpenListCfgFileMethod.
        /// </summary>
        private string GetListFileName()
        {
            return ListCmdFilePath;
        }
        /// <summary>
        /// 保存配置信息到配置文件
        /// </summary>
        private void ConfigFileSave_Method(string FileName)
        {
            //声明此xml的版本和使用的字符编码
            XmlDocument doc = new XmlDocument();
            XmlNode xmldecl;
            xmldecl = doc.CreateXmlDeclaration("1.0", "utf-8", null);
            doc.AppendChild(xmldecl);
            XmlNode root = doc.CreateElement("CmdList");
            doc.AppendChild(root);
            for (int i = 0; i < Command_Line.Number; i++)
            {
                XmlElement child = doc.CreateElement("Cmd");
                child.SetAttribute("Number", i.ToString());
                root.AppendChild(child);
                XmlElement child1 = doc.CreateElement("Select");
                child1.InnerText = command_Line.CmdChoice[i].Checked.ToString();
                child.AppendChild(child1);
                XmlElement child2 = doc.CreateElement("Text");
                child2.InnerText = command_Line.CmdText[i].Text;
                child.AppendChild(child2);

                XmlElement child3 = doc.CreateElement("Enter");
                child3.InnerText = command_Line.CmdEnter[i].Checked.ToString();
                child.AppendChild(child3);
                XmlElement child4 = doc.CreateElement("Hex");
                child4.InnerText = command_Line.CmdHex[i].Checked.ToString();
                child.AppendChild(child4);
                XmlElement child5 = doc.CreateElement("Notes");
                child5.InnerText = command_Line.CmdNotes[i].Text;
                child.AppendChild(child5);
                XmlElement child6 = doc.CreateElement("Delay");
                child6.InnerText = command_Line.CmdDelay[i].Text;
                child.AppendChild(child6);
            }
            try
            {
                // Overwrites the target file and reports success or failure in a message box.
                doc.Save(FileName);
                MessageBox.Show(LanguageTag ? "保存成功" : "Save successfully.", LanguageTag ? "提示" : "Messages");
            }
            catch (Exception)
            {
                MessageBox.Show(LanguageTag ? "保存失败" : "Save failed.", LanguageTag ? "提示" : "Messages");
            }
        }

        /// <summary>
        /// 创建指令列表配置文件
        /// </summary>
        private void CreateListFile_Method()
        {
            //声明此xml的版本和使用的字符编码
            XmlDocument doc = new XmlDocument();
            XmlNode xmldecl;
            xmldecl = doc.CreateXmlDeclaration("1.0", "utf-8", null);
            doc.AppendChild(xmldecl);
            XmlNode root = doc.CreateElement("CmdList");
            doc.AppendChild(root);
            for (int i = 0; i < Command_Line.Number; i++)
            {
                XmlElement child = doc.CreateElement("Cmd");
                child.SetAttribute("Number", i.ToString());
                root.AppendChild(child);
                XmlElement child1 = doc.CreateElement("Select");
                child1.InnerText = "false";
                child.AppendChild(child1);
                XmlElement child2 = doc.CreateElement("Text");
                // Only rows 0 to 2 get sample text; the rest are empty, so the list thread skips
                // them.
                switch (i)
                {
                    case 0:
                        {
                            child2.InnerText = "Telvitor";
                        }
                        break;
                    case 1:
                        {
                            child2.InnerText = "测试功能请导入对应的*.ini文件";
                        }
                        break;
                    case 2:
                        {
                            child2.InnerText = "双击输入框添加注释";
                        }
                        break;
                    default:
                        {
                            child2.InnerText = "";
                        }
                        break;
                }
                child.AppendChild(child2);

                XmlElement child3 = doc.CreateElement("Enter");
                child3.InnerText = "false";
                child.AppendChild(child3);
                XmlElement child4 = doc.CreateElement("Hex");
                child4.InnerText = "false";
                child.AppendChild(child4);
                XmlElement child5 = doc.CreateElement("Notes");
                // Row 0 gets its own note; the others get the Chinese "no note" text.
                if (i == 0)
                {
                    child5.InnerText = "深圳市飞思创电子科技有限公司";
                }
                else
                {
                    child5.InnerText = "无注释";
                }

                child.AppendChild(child5);
                // Default delay matching the value the row delay boxes fall back to.
                XmlElement child6 = doc.CreateElement("Delay");  //延时
                child6.InnerText = "1000";
                child.AppendChild(child6);
            }
            doc.Save(ListCmdFilePath);
        }
        /// <summary>
        /// 指令面板另存为按键
        /// </summary>
        private void btnListFileSaveAs_Click(object sender, EventArgs e)
        {
            // The path and the shown name change before the write, so they point at the new file
            // even if saving then fails.
            SaveFileDialog sDialog = new SaveFileDialog();
            sDialog.InitialDirectory = Directory.GetParent(ListCmdFilePath).FullName;
            sDialog.Title = LanguageTag ? "文件另存为..." : "File save as ...";
            sDialog.Filter = (LanguageTag ? "文件" : "File") + "|*.ini";
            sDialog.DefaultExt = ".ini";
            if (sDialog.ShowDialog() == DialogResult.OK)
            {
                ListCmdFilePath = sDialog.FileName;
                txtListFileName.Text = Path.GetFileName(ListCmdFilePath);
                ConfigFileSave_Method(sDialog.FileName);
            }
        }

        /// <summary>
        /// 指令面板全选方式
        /// </summary>
        private void choSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            // Ticks or unticks every row's send box in one go; the list thread only sends ticked
            // rows.
            if (choSelectAll.Checked)
            {
                for (int i = 0; i < Command_Line.Number; i++)
                {
                    command_Line.CmdChoice[i].Checked = true;
                }
            }
            else
            {
                for (int i = 0; i < Command_Line.Number; i++)
                {
                    command_Line.CmdChoice[i].Checked = false;
                }
            }
        }

        /// <summary>
        /// 语言选择，切换语言
        /// </summary>
        private void tsmChinese_Click(object sender, EventArgs e)
        {
            // Switches the captions at once; the choice is stored when the form closes.
            tsmChinese.Checked = true;
            tsmEnglish.Checked = false;
            LanguageTag = true;
            LanguageTextShow_Method();

        }

        private void tsmEnglish_Click(object sender, EventArgs e)
        {
            tsmEnglish.Checked = true;
            tsmChinese.Checked = false;
            LanguageTag = false;
            LanguageTextShow_Method();
        }
        #endregion

        #region 发送指令面板组件的右键选项函数
        /// <summary>
        ///指令面板右键选项入口函数
        /// </summary>
        public void ListInsertTransfEvent(int type, int num, string msg)
        {
            // Single callback for the Form2 dialogs: type 0 inserts before row num, 1 removes row
            // num, 2 sets row num's note to msg, and 3 uses num as a custom baud rate.
            switch (type)
            {
                case 0://插入行
                    {
                        ListInsert_Method(num);
                    }
                    break;
                case 1://移除行
                    {
                        ListRemove_Method(num);
                    }
                    break;
                case 2://更改注释名
                    {
                        ListCmdNotes_Method(num, msg);
                    }
                    break;
                case 3:
                    {
                        CustomBaudRate_Method(num);
                    }
                    break;
                default:
                    break;
            }
        }
        private void CustomBaudRate_Method(int num)
        {
            // The rate goes straight to serialPort, even while it is open; the combo becomes
            // editable so it can show a number that is not in its list.
            serialPort.BaudRate = num;
            cboBaudRate.DropDownStyle = ComboBoxStyle.DropDown;
            // Setting Text fires cboBaudRate_TextChanged, which only reacts to empty text.
            cboBaudRate.Text = num.ToString();
        }
        /// <summary>
        /// 指令面板的移除行
        /// </summary>
        private void ListRemove_Method(int num)
        {
            // Shifts rows num+1..59 up by one and resets row 59; with num 5, row 5 takes row 6 and
            // row 58 takes row 59. Row-number captions do not move, and the hex box is copied
            // before the text, so the copied text survives the conversion handler.
            for (int i = num; i < Command_Line.Number - 1; i++)
            {
                command_Line.CmdChoice[i].Checked = command_Line.CmdChoice[i + 1].Checked;
                command_Line.CmdEnter[i].Checked = command_Line.CmdEnter[i + 1].Checked;
                command_Line.CmdHex[i].Checked = command_Line.CmdHex[i + 1].Checked;
                command_Line.CmdText[i].Text = command_Line.CmdText[i + 1].Text;
                command_Line.CmdDelay[i].Text = command_Line.CmdDelay[i + 1].Text;
                command_Line.CmdNotes[i].Text = command_Line.CmdNotes[i + 1].Text;
            }
            // The freed last row gets default values: unticked, empty, delay 1000, and the "no
            // note" text.
            command_Line.CmdChoice[Command_Line.Number - 1].Checked = false;
            command_Line.CmdEnter[Command_Line.Number - 1].Checked = false;
            command_Line.CmdHex[Command_Line.Number - 1].Checked = false;
            command_Line.CmdText[Command_Line.Number - 1].Text = "";
            command_Line.CmdDelay[Command_Line.Number - 1].Text = "1000";
            command_Line.CmdNotes[Command_Line.Number - 1].Text = LanguageTag ? "无注释" : "No Content";
        }
        /// <summary>
        /// 指令面板的插入行
        /// </summary>
        private void ListInsert_Method(int num)
        {
            // Shifts rows num..58 down by one, and row 59's old contents are lost; with num 5 the
            // loop runs i = 59 down to 6, then row 5 is cleared as the new empty row.
            for (int i = Command_Line.Number - 1; i > num; i--)
            {
                command_Line.CmdChoice[i].Checked = command_Line.CmdChoice[i - 1].Checked;
                command_Line.CmdEnter[i].Checked = command_Line.CmdEnter[i - 1].Checked;
                command_Line.CmdHex[i].Checked = command_Line.CmdHex[i - 1].Checked;
                command_Line.CmdText[i].Text = command_Line.CmdText[i - 1].Text;
                command_Line.CmdDelay[i].Text = command_Line.CmdDelay[i - 1].Text;
                command_Line.CmdNotes[i].Text = command_Line.CmdNotes[i - 1].Text;
            }
            // The hex box is unticked before the text is emptied; the conversion this may trigger
            // works on the old text, which is then replaced.
            command_Line.CmdChoice[num].Checked = false;
            command_Line.CmdEnter[num].Checked = false;
            command_Line.CmdHex[num].Checked = false;
            command_Line.CmdText[num].Text = "";
            command_Line.CmdDelay[num].Text = "1000";
            command_Line.CmdNotes[num].Text = LanguageTag ? "无注释" : "No content";
        }
        /// <summary>
        /// 修改注释名
        /// </summary>
        private void ListCmdNotes_Method(int num, string msg)
        {
            // Only the button caption changes; the row is saved to the list file on the next save.
            command_Line.CmdNotes[num].Text = msg;
        }
        /// <summary>
        /// 指令面板的插入行
        /// </summary>
        private void lklInsert_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Dialog mode 0 with row 0 passed; the dialog reports the chosen row back through
            // ListInsertTransfEvent.
            using (Form2 insertDialog = new Form2(LanguageTag, 0, 0, ""))
            {
                insertDialog.TransfEvent += new TransfDelegate(ListInsertTransfEvent);
                insertDialog.StartPosition = FormStartPosition.CenterParent;
                insertDialog.ShowDialog();//弹出新的窗体
            }
        }
        /// <summary>
        /// 移除行
        /// </summary>
        private void lklDelete_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Dialog mode 1, answered the same way as insert.
            using (Form2 removeDialog = new Form2(LanguageTag, 1, 0, ""))
            {
                removeDialog.TransfEvent += new TransfDelegate(ListInsertTransfEvent);
                removeDialog.StartPosition = FormStartPosition.CenterParent;
                removeDialog.ShowDialog();//弹出新的窗体
            }
        }
        #endregion
        #region 清除选项
        private void lblRecvClear_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Clears only the screen, not the receive file or the counters.
            txtRecv.Clear();
        }

        /// <summary>
        ///  清除串口发送区数据
        /// </summary>
        private void lblSendClaer_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            txtSend.Clear();
        }
        #endregion
        #region 指令发送面板的线程处理
        /// <summary>
        ///  指令发送面板线程
        /// </summary>
        private void ListCmdSendThread_Method()
        {
            // Runs on the worker thread. Each pass walks rows 0..59 and sends every ticked,
            // non-empty row, sleeping that row's delay after it. SendCount counts completed passes
            // for the cycle limit.
            int SendCount = 0;  //用于计循环次数
            // With the port closed, a warning is posted and the thread ends without sending.
            if (!serialPort.IsOpen)
            {
                SerialPortError_Msg();
                return;
            }
            while (true)
            {
                for (int i = 0; i < Command_Line.Number; i++)
                {
                    if (command_Line.CmdChoice[i].Checked && command_Line.CmdText[i].Text.Length != 0)
                    {
                        byte[] data = Utility.HexOrASCIIStringToByte(command_Line.CmdText[i].Text, command_Line.CmdHex[i].Checked, command_Line.CmdEnter[i].Checked);
                        // On a failed write the thread aborts itself; SerialPortSendData_Method
                        // has already posted the error, which closes the port.
                        if (!SerialPortSendData_Method(data, data.Length))
                        {
                            ListCmdSendThread.Abort();
                            return;
                        }
                        // The echo uses the row's own hex flag, unlike CmdSend_Click.
                        if (chkRecvLog.Checked)
                        {
                            //向接收区打印发送的数据
                            this.BeginInvoke(new LogTextDisplay_Delegate(LogTextDisplay_Method), LogTextPack(data, command_Line.CmdHex[i].Checked, false), Color.Blue);
                        }
                        // The delay text is kept non-empty and digits-only by the delay box
                        // handlers; 5 digits allow up to 99999 ms.
                        Thread.Sleep(Convert.ToInt32(command_Line.CmdDelay[i].Text)); //发送延时
                    }
                }
                // With the cycle box ticked and N greater than 0, the thread stops after N passes
                // (N=3: SendCount 1, 2, 3, stop). With N = 0 it repeats without end. With the box
                // unticked it makes exactly one pass.
                if (chkLoopCount.Checked)
                {
                    if (Convert.ToInt32(txtListLoopCount.Text) > 0)
                    {
                        SendCount++;
                        if (Convert.ToInt32(txtListLoopCount.Text) == SendCount)
                        {
                            // The button reset is posted to the UI thread, and return ends this
                            // thread's loop.
                            this.BeginInvoke((MethodInvoker)delegate
                            {
                                btnListSend.Text = LanguageTag ? "开始发送" : "Start Send";
                                btnListSend.Tag = false;
                                ListCmdSendThread.Abort();
                            });
                            return;
                        }
                    }
                }
                else
                {
                    this.BeginInvoke((MethodInvoker)delegate
                    {
                        btnListSend.Text = LanguageTag ? "开始发送" : "Start Send";
                        btnListSend.Tag = false;
                        ListCmdSendThread.Abort();
                    });
                    return;
                }
                // The 1 ms sleep between passes keeps a list with no ticked rows from spinning at
                // full speed.
                Thread.Sleep(1);//防止CPU被占
            }
        }
        #endregion



        private void lnlSendOption_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }
        /// <summary>
        /// 检测波特率手动输入发生改变
        /// </summary>
        private void cboBaudRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the custom entry: with the port open it applies UserBaudRate and keeps
            // the list fixed; with the port closed it makes the combo editable so a rate can be
            // typed.
            if (cboBaudRate.SelectedIndex == 0)
            {
                if (serialPort.IsOpen)
                {
                    cboBaudRate.DropDownStyle = ComboBoxStyle.DropDownList;
                    serialPort.BaudRate = UserBaudRate;
                }
                else
                {
                    cboBaudRate.DropDownStyle = ComboBoxStyle.DropDown;
                }
            }
            else
            {
                // Any listed rate is parsed from the item text and applied at once, also while the
                // port is open.
                serialPort.BaudRate = Convert.ToInt32(cboBaudRate.Text);//波特率
                cboBaudRate.DropDownStyle = ComboBoxStyle.DropDownList;
            }
        }
        /// <summary>
        /// 数据位改变
        /// </summary>
        private void cboDataBits_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Index 0..3 maps to 5..8 data bits. A value the port rejects throws, and that
                // goes to the error path, which closes the port.
                switch (cboDataBits.SelectedIndex)//数据位
                {
                    case 0:
                        {
                            serialPort.DataBits = 5;
                        }
                        break;
                    case 1:
                        {
                            serialPort.DataBits = 6;
                        }
                        break;
                    case 2:
                        {
                            serialPort.DataBits = 7;
                        }
                        break;
                    case 3:
                        {
                            serialPort.DataBits = 8;
                        }
                        break;

                }
            }
            catch (Exception)
            {
                SerialPortError_Msg();
            }
        }
        /// <summary>
        /// 停止位改变
        /// </summary>
        private void CboStopBits_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Same index mapping as in OpenSerialPort_Method; a rejected value closes the port
                // through SerialPortError_Msg.
                switch (cboStopBits.SelectedIndex)//设置停止位
                {
                    case 0:
                        {
                            serialPort.StopBits = StopBits.One;
                        }
                        break;
                    case 1:
                        {
                            serialPort.StopBits = StopBits.OnePointFive;
                        }
                        break;
                    case 2:
                        {
                            serialPort.StopBits = StopBits.Two;
                        }
                        break;
                }
            }
            catch (Exception)
            {
                SerialPortError_Msg();
            }
        }
        /// <summary>
        /// 校验位改变
        /// </summary>
        private void CboParity_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Same parity mapping as in OpenSerialPort_Method, applied immediately.
                switch (cboParity.SelectedIndex)//设置校检位
                {
                    case 0:
                        {
                            serialPort.Parity = Parity.None;
                        }
                        break;
                    case 1:
                        {
                            serialPort.Parity = Parity.Odd;
                        }
                        break;
                    case 2:
                        {
                            serialPort.Parity = Parity.Even;
                        }
                        break;
                    case 3:
                        {
                            serialPort.Parity = Parity.Mark;
                        }
                        break;
                    case 4:
                        {
                            serialPort.Parity = Parity.Space;
                        }
                        break;
                }
            }
            catch (Exception)
            {
                SerialPortError_Msg();
            }
        }
        #region 发送设置
        /// <summary>
        /// 发送切换ASCII
        /// </summary>
        private void rdoSendAscii_CheckedChanged(object sender, EventArgs e)
        {
            // Switching to ASCII turns the current hex text back into characters; this is skipped
            // for an empty box or while it holds the file notice.
            if (rdoSendAscii.Checked && txtSend.TextLength > 0 && !chbSendFile.Checked)
            {
                txtSend.Text = Utility.HEXToASCII_String(txtSend.Text);
            }
        }
        /// <summary>
        /// 发送切换HEX
        /// </summary>
        private void rdoSendHex_CheckedChanged(object sender, EventArgs e)
        {
            // Switching to HEX turns the typed characters into hex pairs, under the same
            // conditions as the ASCII switch.
            if (rdoSendHex.Checked && txtSend.TextLength > 0 && !chbSendFile.Checked)
            {
                txtSend.Text = Utility.ASCIIToHEX_String(txtSend.Text);
            }
        }
        /// <summary>
        /// 发送区非法字符判断
        /// </summary>
        private void txtSend_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same key filter as the hex rows.
            if (rdoSendHex.Checked)//如果是16进制模式下,就不允许输入非十六进制数
                e.Handled = " 0123456789ABCDEF\b".IndexOf(char.ToUpper(e.KeyChar)) < 0;
        }
        /// <summary>
        /// 定时发送
        /// </summary>
        private void tmSerialSend_Tick(object sender, EventArgs e)
        {
            // Timed sending only repeats typed text; while a file is the source each tick does
            // nothing.
            if (!chbSendFile.Checked)
            {
                byte[] data = Utility.HexOrASCIIStringToByte(txtSend.Text, rdoSendHex.Checked, chkWordwrap.Checked);
                if (!SerialPortSendData_Method(data, data.Length))
                {
                    // On a failed write timed sending turns itself off; unticking chkTiming also
                    // runs chkTiming_CheckedChanged, which repeats the re-enabling and stop below.
                    chkTiming.Checked = false;
                    txtSendcycle.Enabled = true;
                    txtSend.Enabled = true;
                    bntSend.Enabled = true;
                    tmSerialSend.Stop();
                    return;
                }
                if (chkRecvLog.Checked)
                {
                    //向接收区打印发送的数据
                    this.BeginInvoke(new LogTextDisplay_Delegate(LogTextDisplay_Method), LogTextPack(data, rdoSendHex.Checked, false), Color.Blue);
                }
            }
        }
        /// <summary>
        ///发送区选择选择时间发送
        /// </summary>
        private void chkTiming_CheckedChanged(object sender, EventArgs e)
        {
            // While ticked the send area, cycle box and send button are locked. The interval is
            // the cycle plus 10 ms, so "1000" gives 1010 ms, and the Timer always gets a positive
            // interval even for 0.
            if (chkTiming.Checked)//选中
            {
                txtSendcycle.Enabled = false;
                txtSend.Enabled = false;
                bntSend.Enabled = false;
                if (txtSendcycle.TextLength > 0)
                {
                    tmSerialSend.Interval = Convert.ToInt32(txtSendcycle.Text) + 10;
                    tmSerialSend.Start();
                }
                else
                {
                    // An empty cycle box is shown as 0 and runs the timer every 10 ms.
                    txtSendcycle.Text = "0";
                    tmSerialSend.Interval = 10;
                    tmSerialSend.Start();
                }
            }
            else
            {
                txtSendcycle.Enabled = true;
                txtSend.Enabled = true;
                bntSend.Enabled = true;
                tmSerialSend.Stop();
            }
        }
        #endregion


        /// <summary>
        /// An emptied loop-count box warns and becomes "0"; AppendText raises TextChanged again,
        /// but the length is then 1.
        /// </summary>
        private void TxtListLoopCount_TextChanged(object sender, EventArgs e)
        {
            if (txtListLoopCount.TextLength == 0)
            {
                MessageBox.Show(LanguageTag ? "输入值为空，请尝试重新输入" : "The input value is empty,please try retyping", LanguageTag ? "提示" : "Messages");
                txtListLoopCount.AppendText("0");
            }
        }






        /// <summary>
        /// Same XML writer as ConfigFileSave_Method, but it shows no message and swallows save
        /// errors.
        /// </summary>
        private void CloseSaveFileMethod(string FileName)
        {
            //声明此xml的版本和使用的字符编码
            XmlDocument doc = new XmlDocument();
            XmlNode xmldecl;
            xmldecl = doc.CreateXmlDeclaration("1.0", "utf-8", null);
            doc.AppendChild(xmldecl);
            XmlNode root = doc.CreateElement("CmdList");
            doc.AppendChild(root);
            for (int i = 0; i < Command_Line.Number; i++)
            {
                XmlElement child = doc.CreateElement("Cmd");
                child.SetAttribute("Number", i.ToString());
                root.AppendChild(child);
                XmlElement child1 = doc.CreateElement("Select");
                child1.InnerText = command_Line.CmdChoice[i].Checked.ToString();
                child.AppendChild(child1);
                XmlElement child2 = doc.CreateElement("Text");
                child2.InnerText = command_Line.CmdText[i].Text;
                child.AppendChild(child2);
                XmlElement child3 = doc.CreateElement("Enter");
                child3.InnerText = command_Line.CmdEnter[i].Checked.ToString();
                child.AppendChild(child3);
                XmlElement child4 = doc.CreateElement("Hex");
                child4.InnerText = command_Line.CmdHex[i].Checked.ToString();
                child.AppendChild(child4);
                XmlElement child5 = doc.CreateElement("Notes");
                child5.InnerText = command_Line.CmdNotes[i].Text;
                child.AppendChild(child5);
                XmlElement child6 = doc.CreateElement("Delay");  //延时
                child6.InnerText = command_Line.CmdDelay[i].Text;
                child.AppendChild(child6);
            }
            try
            {
                doc.Save(FileName);
            }
            catch (Exception)
            {
            }
        }
        #region 串口设置的控制权判断
        /// <summary>
        /// Clearing the typed custom rate warns and goes back to index 0, which fires
        /// cboBaudRate_SelectedIndexChanged.
        /// </summary>
        private void cboBaudRate_TextChanged(object sender, EventArgs e)
        {
            if (cboBaudRate.Text.Length == 0)
            {
                MessageBox.Show(LanguageTag ? "输入值为空，请尝试重新输入" : "|The input value is empty:please try retyping", LanguageTag ? "提示" : "Messages");
                cboBaudRate.SelectedIndex = 0;
            }
        }
        #endregion

        #region 时间显示，帮助，清除计数函数的选择
        /// <summary>
        /// Fires every 1000 ms: refreshes the status-bar clock and, when the button says open but
        /// the port is no longer open, runs the error path to close it.
        /// </summary>
        private void tmDateDisplay_Tick(object sender, EventArgs e)
        {
            tsDateDisplay.Text = DateTime.Now.ToString();
            if (Convert.ToBoolean(bntOpenSerialPort.Tag))
            {
                if (!serialPort.IsOpen)
                {
                    SerialPortError_Msg();
                }
            }
        }

        private void tsHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show(LanguageTag ? "深圳市飞思创电子科技有限公司\r\n网站：www.telvitor.example\r\n邮箱：support@telvitor.example\r\n电话：000-00000000" : "ShenZhen Telvitor Technology Ltd.\r\nWeb:www.telvitor.example\r\nEmail:support@telvitor.example\r\nTel:000-00000000",
                LanguageTag ? "关于" : "About");
            // Form4 gets 0 for Chinese and 1 for English.
            using (Form4 updateLog = new Form4(LanguageTag ? 0 : 1))
            {
                updateLog.StartPosition = FormStartPosition.CenterParent;
                updateLog.ShowDialog();//弹出新的窗体
            }
        }
        #endregion
        #region 串口发送信息
        /// <summary>
        /// 串口发送区数据
        /// </summary>
        public bool SerialPortSendData_Method(byte[] data, int length)
        {
            // Called from the UI thread and from the list thread. It returns false after posting
            // an error when the port is closed or Write throws, and true after a full write.
            if (serialPort.IsOpen)
            {
                try
                {
                    serialPort.Write(data, 0, length);
                    SendDataCount += length;
                    // The label update is posted with BeginInvoke, so this method is also usable
                    // from the worker thread.
                    this.BeginInvoke(new EventHandler(delegate { lblSendDataCount.Text = "TX:" + SendDataCount.ToString(); }));
                }
                catch (Exception)
                {
                    SerialPortError_Msg();
                    return false;
                }
            }
            else
            {
                SerialPortError_Msg();
                return false;
            }
            return true;
        }
        /// <summary>
        /// 串口打开失败
        /// </summary>
        public void SerialPortError_Method()
        {
            // Runs on the UI thread and closes the port first. The red warning goes straight into
            // txtRecv, ignoring the pause and save-to-file boxes.
            CloseSerialPortMethod();
            txtRecv.SelectionColor = Color.Red;
            txtRecv.AppendText(string.Format("\r\n[{0}] [Warn] \r\n{1} \r\n", DateTime.Now.ToString(), LanguageTag ? "打开串口失败，串口不存在、串口被其它程序占用或其它错误！" : "Failed to open the serial port.Serial interface does not exits or \r\ntoken up by other applications or other error."));
            txtRecv.SelectionStart = txtRecv.TextLength;//设置插入位置
            txtRecv.ScrollToCaret();//反馈鼠标位置
        }
        /// <summary>
        /// 串口发送数据失败投递
        /// </summary>
        private void SerialPortError_Msg()
        {
            // Always posts through BeginInvoke, so any thread can call it; each call adds its own
            // warning.
            SerialPortSendDataError_Delegate myDelegate = new SerialPortSendDataError_Delegate(SerialPortError_Method);
            this.BeginInvoke(myDelegate);
        }
        /// <summary>
        /// 关闭串口
        /// </summary>
        private void CloseSerialPortMethod()
        {
            // Resets the list button state, aborts the worker before the port closes so it stops
            // writing, then marks the open button as closed.
            if (Convert.ToBoolean(btnListSend.Tag))
            {
                btnListSend.Text = LanguageTag ? "开始发送" : "Start Send";
                btnListSend.Tag = false;
            }
            if (ListCmdSendThread != null)
            {
                ListCmdSendThread.Abort();
                ListCmdSendThread = null;
            }
            serialPort.Close();
            bntOpenSerialPort.Tag = false;
            bntOpenSerialPort.ImageIndex = 0;
            bntOpenSerialPort.Text = LanguageTag ? "打开串口" : "Open";
        }
        #endregion

        public void SendFileData_Method()
        {
            // Runs on the UI thread, posted by bntSend_Click. Pieces are at most 4096 bytes: 10000
            // bytes go out as 4096, 4096 and 1808, with SendTotalLen 4096, 8192 and 10000.
            int Len = SendFileData.Length;
            int SendTotalLen = 0;
            int SendLen = 0;
            string Senddata = string.Empty;
            // The log header is written once per file, not once per piece.
            if (chkRecvLog.Checked)
            {
                this.LogTextDisplay_Method(string.Format("\r\n[{0}] {1} {2}->\r\n", DateTime.Now.ToString(), "# SEND", rdoSendHex.Checked ? "HEX" : "ASCII"), Color.Blue);
            }
            while (Len > SendTotalLen)
            {
                byte[] buf = new byte[4096];
                // Exactly 4096 remaining bytes take the else branch, which also gives SendLen
                // 4096.
                if (Len - SendTotalLen > 4096)
                {
                    SendLen = 4096;
                    Array.Copy(SendFileData, SendTotalLen, buf, 0, SendLen);
                    SendTotalLen += 4096;
                }
                else
                {
                    SendLen = Len - SendTotalLen;
                    Array.Copy(SendFileData, SendTotalLen, buf, 0, SendLen);
                    SendTotalLen += Len - SendTotalLen;
                }
                // A failed piece ends the send; bytes already written stay sent.
                if (!SerialPortSendData_Method(buf, SendLen))
                {
                    return;
                }

                if (chkRecvLog.Checked)
                {
                    if (rdoSendHex.Checked)
                    {
                        for (int k = 0; k < SendLen; k++)
                        {
                            Senddata += string.Format("{0:X2} ", buf[k]);
                        }
                    }
                    else
                    {
                        // Each piece is decoded on its own, so a double-byte character cut at a
                        // 4096 boundary shows as two separate halves.
                        Senddata += Encoding.GetEncoding("GB2312").GetString(buf, 0, SendLen);//接收完成刷新数据结果
                    }
                    this.LogTextDisplay_Method(Senddata, Color.Blue);
                    Senddata = string.Empty;
                }
            }
            // Reached only when every piece was written.
            this.LogTextDisplay_Method("\r\n", Color.Blue);
        }

        /// <summary>
        /// 发送按钮事件
        /// </summary>
        private void bntSend_Click(object sender, EventArgs e)
        {
            // In file mode the send is posted with BeginInvoke, so it starts after this click
            // handler returns but still on the UI thread.
            if (chbSendFile.Checked)
            {
                SendFileData_Delegate myDelegate = new SendFileData_Delegate(SendFileData_Method);
                this.BeginInvoke(myDelegate);
                return;
            }
            // Converted with the send area's hex and line-end flags.
            byte[] data = Utility.HexOrASCIIStringToByte(txtSend.Text, rdoSendHex.Checked, chkWordwrap.Checked);

            if (!SerialPortSendData_Method(data, data.Length))
            {
                return;
            }
            if (chkRecvLog.Checked)
            {
                //向接收区打印发送的数据
                this.BeginInvoke(new LogTextDisplay_Delegate(LogTextDisplay_Method), LogTextPack(data, rdoSendHex.Checked,false), Color.Blue);
            }
        }
        #region 接收区信息显示


        /// <summary>
        /// 向接收区负责显示数据
        /// </summary>
        public void LogTextDisplay_Method(string text, Color color)
        {
            // While paused, text is dropped, not kept for later.
            if (chkPauseRecv.Checked)  //暂停接收判断
            {
                return;
            }
            if (chkReadFile.Checked)  //保存到文件中判断
            {
                // AppendAllText creates the file if it is missing; the color only matters on
                // screen.
                File.AppendAllText(RecvSaveFilePath, text);
            }
            else
            {
                // Setting SelectionColor before AppendText colors just the new text; moving the
                // caret to the end and scrolling keeps the newest data visible.
                txtRecv.SelectionColor = color;
                txtRecv.AppendText(text);
                txtRecv.SelectionStart = txtRecv.TextLength;//设置插入位置
                txtRecv.ScrollToCaret();//反馈鼠标位置
            }
        }

        /// <summary>
        /// Builds the display text. A timestamped RECV/SEND header is added only in log mode; hex
        /// mode gives two upper-case digits and a space per byte, so {0x41, 0x0D} becomes "41 0D ".
        /// Text mode decodes GB2312, and an optional CRLF is appended.
        /// </summary>
        public string LogTextPack(byte[] data, bool hex, bool received)
        {
            string text = string.Empty;
            if (chkRecvLog.Checked)   //如果选择日志模式
            {
                text += string.Format("\r\n[{0}] {1} {2}->\r\n", DateTime.Now.ToString(),
                   received ? "# RECV" : "# SEND",
                   hex ? "HEX" : "ASCII");
            }
            if (hex)
            {
                foreach (byte t in data)
                {
                    text += string.Format("{0:X2} ", t);
                }
            }
            else
            {
                text += Encoding.GetEncoding("GB2312").GetString(data);//接收完成刷新数据结果
                // Collapses doubled carriage returns, so "\r\r\n" shows as a single line break.
                text = text.Replace("\r\r", "\r");
            }
            if (chkRecvEnter.Checked)   //如果接收自动换行被选中
            {
                text += "\r\n";
            }
            return text;
        }

        /// <summary>
        /// 串口接收显示
        /// </summary>
        /// <param name="data">接收数据值</param>
        /// <param name="length">接收数据长度</param>
        private void SerialPortRecv_Method(byte[] data, int length)
        {
            // Runs on the UI thread through BeginInvoke, so the counter and label are only touched
            // there; log mode shows received text in green, otherwise black.
            RecvDataCount += length;
            lblRecvCount.Text = "RX:" + RecvDataCount.ToString();
            LogTextDisplay_Method(LogTextPack(data, rdoRecvHex.Checked, true), chkRecvLog.Checked ? Color.Green : Color.Black);
        }
        /// <summary>
        /// 串口接收事件
        /// </summary>
        private void serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                // Runs on the port's event thread. It waits 30 ms and reads only if the byte count
                // did not change, so a burst is shown as one block; if more bytes arrived
                // meanwhile, this call reads nothing and leaves them buffered.
                int length0 = serialPort.BytesToRead;//读取原始缓存器中的长度
                Thread.Sleep(30);//等待30ms让缓存稳定
                if (serialPort.BytesToRead == length0 && length0 > 0)//判断30ms后是否有新数据 
                {
                    byte[] data = new byte[length0];
                    serialPort.Read(data, 0, length0);
                    // Display is handed to the UI thread; the read buffer belongs to that call
                    // from here on.
                    this.BeginInvoke(new SerialPortRecvShow(SerialPortRecv_Method), data, length0);
                }
            }
            catch (Exception)
            {

            }
        }
        #endregion
        /// <summary>
        /// 计数复位按钮
        /// </summary>
        private void bntRestCount_Click(object sender, EventArgs e)
        {
            // Resets both counters and their labels; bytes already shown stay on screen.
            RecvDataCount = 0;
            SendDataCount = 0;
            lblRecvCount.Text = "RX:0";
            lblSendDataCount.Text = "TX:0";
        }
        /// <summary>
        /// 暂停接收判断
        /// </summary>
        private void chkPauseRecv_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// RTS改变
        /// </summary>
        private void chkRts_CheckedChanged(object sender, EventArgs e)
        {
            // Applied at once, open or not; SerialPort keeps the value for the next Open.
            serialPort.RtsEnable = chkRts.Checked;
        }
        /// <summary>
        /// DTR改变
        /// </summary>
        private void chkDtr_CheckedChanged(object sender, EventArgs e)
        {
            serialPort.DtrEnable = chkDtr.Checked;
        }

        #region 窗体设计器生成的代码
        /// <summary>
        /// Container for the designer's non-visual parts (port, timers, image list, tooltip),
        /// released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// One port object reused across close and reopen, so settings pushed by the combo handlers
        /// persist.
        /// </summary>
        private SerialPort serialPort;
        private CheckBox choSelectAll;
        private Label label1;
        private LinkLabel lklDelete;
        private LinkLabel lklInsert;
        private Label lblListDelay;
        private Label lblListSendText;
        private LinkLabel linkLabel2;
        private SplitContainer splDataShow;
        private ComboBox cboStopBits;
        private Label lblStopBits;
        private ComboBox cboParity;
        private Label lblParity;
        private ComboBox cboDataBits;
        private Label lblDataBits;
        private ComboBox cboBaudRate;
        private Label lblBaudRate;
        private ComboBox cboSerialNum;
        private Label lblSerialName;
        /// <summary>
        /// Tag holds the open flag ("false" from the designer, then a bool); ImageIndex 0 or 1
        /// picks the off or on picture.
        /// </summary>
        private Button bntOpenSerialPort;
        private CheckBox chkDtr;
        private CheckBox chkRts;
        private LinkLabel lblRecvClear;
        private CheckBox chkPauseRecv;
        private CheckBox chkRecvEnter;
        private CheckBox chkRecvLog;
        private RadioButton rdoRecvAscii;
        private RadioButton rdoRecvHex;
        private LinkLabel lblSendClaer;
        private Label label8;
        private TextBox txtSendcycle;
        private CheckBox chkTiming;
        private CheckBox chkWordwrap;
        private RadioButton rdoSendAscii;
        private RadioButton rdoSendHex;
        private GroupBox gbSendCfg;
        private GroupBox gbRecvCfg;
        private GroupBox gbSerialPortCfg;
        private Button bntSend;
        private CheckBox chbSendFile;
        /// <summary>
        /// Tag is true while the list thread runs.
        /// </summary>
        private Button btnListSend;
        private TextBox txtListLoopCount;
        private CheckBox chkLoopCount;
        private Button btnListFileSaveAs;
        private Button btnListFileSave;
        private Button btnListOpen;
        private TextBox txtListFileName;
        private Label lblListFile;
        private Label lblListEnter;
        private TextBox txtSend;
        private ToolTip toolTip;
        /// <summary>
        /// Periodic send timer; its interval is set in chkTiming_CheckedChanged.
        /// </summary>
        private System.Windows.Forms.Timer tmSerialSend;
        private Button bntListFileClaer;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel tsDateDisplay;
        /// <summary>
        /// Enabled from the start with a 1000 ms interval in InitializeComponent.
        /// </summary>
        private System.Windows.Forms.Timer tmDateDisplay;
        private ImageList imageList1;
        /// <summary>
        /// Read-only receive box; text is colored per entry by LogTextDisplay_Method.
        /// </summary>
        private RichTextBox txtRecv;
        private Panel pnlCmdParm;
        private ToolStripStatusLabel tsCompanySlogan;
        private Panel panel1;
        private CheckBox chkReadFile;
        private CheckBox chkCmdPanel;
        private LinkLabel linkLabel1;
        private LinkLabel linkLabel3;
        private ToolStripDropDownButton tsLanguage;
        private ToolStripMenuItem tsmChinese;
        private ToolStripMenuItem tsmEnglish;
        private ToolStripDropDownButton tsHelp;
        private ToolStrip toolStrip1;
        private ToolStripStatusLabel tsSendNum;
        private Label lblSendDataCount;
        private Label lblRecvCount;
        private Button bntRestCount;
        /// <summary>
        /// Row template: it is never added to the form's controls, and CmdListInitShow_Method only
        /// copies its geometry and that of its children.
        /// </summary>
        private Panel pnlCmd;
        private TextBox txtCmdDelay;
        private Button btnCmdSend;
        private CheckBox chkEnter;
        private CheckBox chkCmdHex;
        private TextBox txtCmd;
        private CheckBox chkChoice;

        /// <summary>
        /// Releases the container's components together with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: creates the controls, applies localized sizes and texts from resources,
        /// fills the combos (baud item 0 is the custom entry), sets the string Tag "false" on both
        /// state buttons, and wires every event handler used above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FreeAT));
            this.splDataShow = new SplitContainer();
            this.txtRecv = new RichTextBox();
            this.bntRestCount = new Button();
            this.lblSendDataCount = new Label();
            this.lblRecvCount = new Label();
            this.bntSend = new Button();
            this.txtSend = new TextBox();
            this.txtListLoopCount = new TextBox();
            this.btnListSend = new Button();
            this.lblListFile = new Label();
            this.chkLoopCount = new CheckBox();
            this.txtListFileName = new TextBox();
            this.bntListFileClaer = new Button();
            this.btnListFileSaveAs = new Button();
            this.btnListFileSave = new Button();
            this.lblListEnter = new Label();
            this.lblListDelay = new Label();
            this.lblListSendText = new Label();
            this.label1 = new Label();
            this.lklDelete = new LinkLabel();
            this.lklInsert = new LinkLabel();
            this.choSelectAll = new CheckBox();
            this.btnListOpen = new Button();
            this.serialPort = new SerialPort(this.components);
            this.linkLabel2 = new LinkLabel();
            this.bntOpenSerialPort = new Button();
            this.imageList1 = new ImageList(this.components);
            this.chkDtr = new CheckBox();
            this.chkRts = new CheckBox();
            this.cboStopBits = new ComboBox();
            this.lblStopBits = new Label();
            this.cboParity = new ComboBox();
            this.lblParity = new Label();
            this.cboDataBits = new ComboBox();
            this.lblDataBits = new Label();
            this.cboBaudRate = new ComboBox();
            this.lblBaudRate = new Label();
            this.cboSerialNum = new ComboBox();
            this.lblSerialName = new Label();
            this.lblRecvClear = new LinkLabel();
            this.chkPauseRecv = new CheckBox();
            this.chkRecvEnter = new CheckBox();
            this.chkRecvLog = new CheckBox();
            this.rdoRecvAscii = new RadioButton();
            this.rdoRecvHex = new RadioButton();
            this.lblSendClaer = new LinkLabel();
            this.label8 = new Label();
            this.txtSendcycle = new TextBox();
            this.chkTiming = new CheckBox();
            this.chbSendFile = new CheckBox();
            this.chkWordwrap = new CheckBox();
            this.rdoSendAscii = new RadioButton();
            this.rdoSendHex = new RadioButton();
            this.gbRecvCfg = new GroupBox();
            this.linkLabel1 = new LinkLabel();
            this.chkReadFile = new CheckBox();
            this.gbSerialPortCfg = new GroupBox();
            this.gbSendCfg = new GroupBox();
            this.linkLabel3 = new LinkLabel();
            this.chkCmdPanel = new CheckBox();
            this.toolTip = new ToolTip(this.components);
            this.tmSerialSend = new System.Windows.Forms.Timer(this.components);
            this.statusStrip1 = new StatusStrip();
            this.tsCompanySlogan = new ToolStripStatusLabel();
            this.tsSendNum = new ToolStripStatusLabel();
            this.tsDateDisplay = new ToolStripStatusLabel();
            this.tmDateDisplay = new System.Windows.Forms.Timer(this.components);
            this.pnlCmdParm = new Panel();
            this.panel1 = new Panel();
            this.tsLanguage = new ToolStripDropDownButton();
            this.tsmChinese = new ToolStripMenuItem();
            this.tsmEnglish = new ToolStripMenuItem();
            this.tsHelp = new ToolStripDropDownButton();
            this.toolStrip1 = new ToolStrip();
            this.pnlCmd = new Panel();
            this.txtCmdDelay = new TextBox();
            this.btnCmdSend = new Button();
            this.chkEnter = new CheckBox();
            this.chkCmdHex = new CheckBox();
            this.txtCmd = new TextBox();
            this.chkChoice = new CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.splDataShow)).BeginInit();
            this.splDataShow.Panel1.SuspendLayout();
            this.splDataShow.Panel2.SuspendLayout();
            this.splDataShow.SuspendLayout();
            this.gbRecvCfg.SuspendLayout();
            this.gbSerialPortCfg.SuspendLayout();
            this.gbSendCfg.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.pnlCmdParm.SuspendLayout();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.pnlCmd.SuspendLayout();
            this.SuspendLayout();
            // 
            // splDataShow
            // 
            this.splDataShow.BorderStyle = BorderStyle.Fixed3D;
            this.splDataShow.FixedPanel = FixedPanel.Panel2;
            resources.ApplyResources(this.splDataShow, "splDataShow");
            this.splDataShow.Name = "splDataShow";
            this.splDataShow.Panel1.Controls.Add(this.txtRecv);
            this.splDataShow.Panel2.Controls.Add(this.bntRestCount);
            this.splDataShow.Panel2.Controls.Add(this.lblSendDataCount);
            this.splDataShow.Panel2.Controls.Add(this.lblRecvCount);
            this.splDataShow.Panel2.Controls.Add(this.bntSend);
            this.splDataShow.Panel2.Controls.Add(this.txtSend);
            // 
            // txtRecv
            // 
            resources.ApplyResources(this.txtRecv, "txtRecv");
            this.txtRecv.Name = "txtRecv";
            this.txtRecv.ReadOnly = true;
            // 
            // bntRestCount
            // 
            resources.ApplyResources(this.bntRestCount, "bntRestCount");
            this.bntRestCount.Name = "bntRestCount";
            this.bntRestCount.UseVisualStyleBackColor = true;
            this.bntRestCount.Click += new EventHandler(this.bntRestCount_Click);
            // 
            // lblSendDataCount
            // 
            resources.ApplyResources(this.lblSendDataCount, "lblSendDataCount");
            this.lblSendDataCount.Name = "lblSendDataCount";
            // 
            // lblRecvCount
            // 
            resources.ApplyResources(this.lblRecvCount, "lblRecvCount");
            this.lblRecvCount.Name = "lblRecvCount";
            // 
            // bntSend
            // 
            resources.ApplyResources(this.bntSend, "bntSend");
            this.bntSend.Name = "bntSend";
            this.bntSend.UseVisualStyleBackColor = true;
            this.bntSend.Click += new EventHandler(this.bntSend_Click);
            // 
            // txtSend
            // 
            resources.ApplyResources(this.txtSend, "txtSend");
            this.txtSend.Name = "txtSend";
            this.txtSend.KeyPress += new KeyPressEventHandler(this.txtSend_KeyPress);
            // 
            // txtListLoopCount
            // 
            resources.ApplyResources(this.txtListLoopCount, "txtListLoopCount");
            this.txtListLoopCount.Name = "txtListLoopCount";
            this.txtListLoopCount.TextChanged += new EventHandler(this.TxtListLoopCount_TextChanged);
            this.txtListLoopCount.KeyPress += new KeyPressEventHandler(this.txtSendcycle_KeyPress);
            // 
            // btnListSend
            // 
            resources.ApplyResources(this.btnListSend, "btnListSend");
            this.btnListSend.Name = "btnListSend";
            this.btnListSend.Tag = "false";
            this.btnListSend.UseVisualStyleBackColor = true;
            this.btnListSend.Click += new EventHandler(this.btnListSend_Click);
            // 
            // lblListFile
            // 
            resources.ApplyResources(this.lblListFile, "lblListFile");
            this.lblListFile.Name = "lblListFile";
            // 
            // chkLoopCount
            // 
            resources.ApplyResources(this.chkLoopCount, "chkLoopCount");
            this.chkLoopCount.Name = "chkLoopCount";
            this.chkLoopCount.UseVisualStyleBackColor = true;
            // 
            // txtListFileName
            // 
            resources.ApplyResources(this.txtListFileName, "txtListFileName");
            this.txtListFileName.Name = "txtListFileName";
            this.txtListFileName.ReadOnly = true;
            // 
            // bntListFileClaer
            // 
            resources.ApplyResources(this.bntListFileClaer, "bntListFileClaer");
            this.bntListFileClaer.Name = "bntListFileClaer";
            this.bntListFileClaer.UseVisualStyleBackColor = true;
            this.bntListFileClaer.Click += new EventHandler(this.bntListFileClaer_Click);
            // 
            // btnListFileSaveAs
            // 
            resources.ApplyResources(this.btnListFileSaveAs, "btnListFileSaveAs");
            this.btnListFileSaveAs.Name = "btnListFileSaveAs";
            this.btnListFileSaveAs.UseVisualStyleBackColor = true;
            this.btnListFileSaveAs.Click += new EventHandler(this.btnListFileSaveAs_Click);
            // 
            // btnListFileSave
            // 
            resources.ApplyResources(this.btnListFileSave, "btnListFileSave");
            this.btnListFileSave.Name = "btnListFileSave";
            this.btnListFileSave.UseVisualStyleBackColor = true;
            this.btnListFileSave.Click += new EventHandler(this.btnListFileSave_Click);
            // 
            // lblListEnter
            // 
            resources.ApplyResources(this.lblListEnter, "lblListEnter");
            this.lblListEnter.Name = "lblListEnter";
            // 
            // lblListDelay
            // 
            resources.ApplyResources(this.lblListDelay, "lblListDelay");
            this.lblListDelay.Name = "lblListDelay";
            // 
            // lblListSendText
            // 
            resources.ApplyResources(this.lblListSendText, "lblListSendText");
            this.lblListSendText.Name = "lblListSendText";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lklDelete
            // 
            resources.ApplyResources(this.lklDelete, "lklDelete");
            this.lklDelete.Name = "lklDelete";
            this.lklDelete.TabStop = true;
            this.lklDelete.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lklDelete_LinkClicked);
            // 
            // lklInsert
            // 
            resources.ApplyResources(this.lklInsert, "lklInsert");
            this.lklInsert.Name = "lklInsert";
            this.lklInsert.TabStop = true;
            this.lklInsert.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lklInsert_LinkClicked);
            // 
            // choSelectAll
            // 
            resources.ApplyResources(this.choSelectAll, "choSelectAll");
            this.choSelectAll.Name = "choSelectAll";
            this.choSelectAll.UseVisualStyleBackColor = true;
            this.choSelectAll.CheckedChanged += new EventHandler(this.choSelectAll_CheckedChanged);
            // 
            // btnListOpen
            // 
            resources.ApplyResources(this.btnListOpen, "btnListOpen");
            this.btnListOpen.Name = "btnListOpen";
            this.btnListOpen.UseVisualStyleBackColor = true;
            this.btnListOpen.Click += new EventHandler(this.btnListOpen_Click);
            // 
            // serialPort
            // 
            this.serialPort.BaudRate = 115200;
            this.serialPort.DataReceived += new SerialDataReceivedEventHandler(this.serialPort_DataReceived);
            // 
            // linkLabel2
            // 
            resources.ApplyResources(this.linkLabel2, "linkLabel2");
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.TabStop = true;
            // 
            // bntOpenSerialPort
            // 
            this.bntOpenSerialPort.BackColor = Color.Transparent;
            resources.ApplyResources(this.bntOpenSerialPort, "bntOpenSerialPort");
            this.bntOpenSerialPort.ImageList = this.imageList1;
            this.bntOpenSerialPort.Name = "bntOpenSerialPort";
            this.bntOpenSerialPort.Tag = "false";
            this.bntOpenSerialPort.UseVisualStyleBackColor = false;
            this.bntOpenSerialPort.Click += new EventHandler(this.BntOpenSerialPort_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "off.png");
            this.imageList1.Images.SetKeyName(1, "on.png");
            // 
            // chkDtr
            // 
            resources.ApplyResources(this.chkDtr, "chkDtr");
            this.chkDtr.Name = "chkDtr";
            this.chkDtr.UseVisualStyleBackColor = true;
            this.chkDtr.CheckedChanged += new EventHandler(this.chkDtr_CheckedChanged);
            // 
            // chkRts
            // 
            resources.ApplyResources(this.chkRts, "chkRts");
            this.chkRts.Name = "chkRts";
            this.chkRts.UseVisualStyleBackColor = true;
            this.chkRts.CheckedChanged += new EventHandler(this.chkRts_CheckedChanged);
            // 
            // cboStopBits
            // 
            this.cboStopBits.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboStopBits.FormattingEnabled = true;
            this.cboStopBits.Items.AddRange(new object[] {
            resources.GetString("cboStopBits.Items"),
            resources.GetString("cboStopBits.Items1"),
            resources.GetString("cboStopBits.Items2")});
            resources.ApplyResources(this.cboStopBits, "cboStopBits");
            this.cboStopBits.Name = "cboStopBits";
            this.cboStopBits.SelectedIndexChanged += new EventHandler(this.CboStopBits_SelectedIndexChanged);
            // 
            // lblStopBits
            // 
            resources.ApplyResources(this.lblStopBits, "lblStopBits");
            this.lblStopBits.Name = "lblStopBits";
            // 
            // cboParity
            // 
            this.cboParity.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboParity.FormattingEnabled = true;
            this.cboParity.Items.AddRange(new object[] {
            resources.GetString("cboParity.Items"),
            resources.GetString("cboParity.Items1"),
            resources.GetString("cboParity.Items2"),
            resources.GetString("cboParity.Items3"),
            resources.GetString("cboParity.Items4")});
            resources.ApplyResources(this.cboParity, "cboParity");
            this.cboParity.Name = "cboParity";
            this.cboParity.SelectedIndexChanged += new EventHandler(this.CboParity_SelectedIndexChanged);
            // 
            // lblParity
            // 
            resources.ApplyResources(this.lblParity, "lblParity");
            this.lblParity.Name = "lblParity";
            // 
            // cboDataBits
            // 
            this.cboDataBits.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboDataBits.FormattingEnabled = true;
            this.cboDataBits.Items.AddRange(new object[] {
            resources.GetString("cboDataBits.Items"),
            resources.GetString("cboDataBits.Items1"),
            resources.GetString("cboDataBits.Items2"),
            resources.GetString("cboDataBits.Items3")});
            resources.ApplyResources(this.cboDataBits, "cboDataBits");
            this.cboDataBits.Name = "cboDataBits";
            this.cboDataBits.SelectedIndexChanged += new EventHandler(this.cboDataBits_SelectedIndexChanged);
            // 
            // lblDataBits
            // 
            resources.ApplyResources(this.lblDataBits, "lblDataBits");
            this.lblDataBits.Name = "lblDataBits";
            // 
            // cboBaudRate
            // 
            this.cboBaudRate.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboBaudRate.FormattingEnabled = true;
            this.cboBaudRate.Items.AddRange(new object[] {
            resources.GetString("cboBaudRate.Items"),
            resources.GetString("cboBaudRate.Items1"),
            resources.GetString("cboBaudRate.Items2"),
            resources.GetString("cboBaudRate.Items3"),
            resources.GetString("cboBaudRate.Items4"),
            resources.GetString("cboBaudRate.Items5"),
            resources.GetString("cboBaudRate.Items6"),
            resources.GetString("cboBaudRate.Items7"),
            resources.GetString("cboBaudRate.Items8"),
            resources.GetString("cboBaudRate.Items9"),
            resources.GetString("cboBaudRate.Items10"),
            resources.GetString("cboBaudRate.Items11"),
            resources.GetString("cboBaudRate.Items12"),
            resources.GetString("cboBaudRate.Items13"),
            resources.GetString("cboBaudRate.Items14"),
            resources.GetString("cboBaudRate.Items15"),
            resources.GetString("cboBaudRate.Items16")});
            resources.ApplyResources(this.cboBaudRate, "cboBaudRate");
            this.cboBaudRate.Name = "cboBaudRate";
            this.cboBaudRate.SelectedIndexChanged += new EventHandler(this.cboBaudRate_SelectedIndexChanged);
            this.cboBaudRate.TextChanged += new EventHandler(this.cboBaudRate_TextChanged);
            // 
            // lblBaudRate
            // 
            resources.ApplyResources(this.lblBaudRate, "lblBaudRate");
            this.lblBaudRate.Name = "lblBaudRate";
            // 
            // cboSerialNum
            // 
            this.cboSerialNum.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboSerialNum.FormattingEnabled = true;
            resources.ApplyResources(this.cboSerialNum, "cboSerialNum");
            this.cboSerialNum.Name = "cboSerialNum";
            this.cboSerialNum.DropDown += new EventHandler(this.CboSerialNum_DropDown);
            this.cboSerialNum.SelectedIndexChanged += new EventHandler(this.cboSerialNum_SelectedIndexChanged);
            // 
            // lblSerialName
            // 
            resources.ApplyResources(this.lblSerialName, "lblSerialName");
            this.lblSerialName.Name = "lblSerialName";
            // 
            // lblRecvClear
            // 
            resources.ApplyResources(this.lblRecvClear, "lblRecvClear");
            this.lblRecvClear.Name = "lblRecvClear";
            this.lblRecvClear.TabStop = true;
            this.lblRecvClear.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lblRecvClear_LinkClicked);
            // 
            // chkPauseRecv
            // 
            resources.ApplyResources(this.chkPauseRecv, "chkPauseRecv");
            this.chkPauseRecv.Name = "chkPauseRecv";
            this.chkPauseRecv.UseVisualStyleBackColor = true;
            this.chkPauseRecv.CheckedChanged += new EventHandler(this.chkPauseRecv_CheckedChanged);
            // 
            // chkRecvEnter
            // 
            resources.ApplyResources(this.chkRecvEnter, "chkRecvEnter");
            this.chkRecvEnter.Name = "chkRecvEnter";
            this.chkRecvEnter.UseVisualStyleBackColor = true;
            // 
            // chkRecvLog
            // 
            resources.ApplyResources(this.chkRecvLog, "chkRecvLog");
            this.chkRecvLog.Name = "chkRecvLog";
            this.chkRecvLog.UseVisualStyleBackColor = true;
            // 
            // rdoRecvAscii
            // 
            resources.ApplyResources(this.rdoRecvAscii, "rdoRecvAscii");
            this.rdoRecvAscii.Name = "rdoRecvAscii";
            this.rdoRecvAscii.UseVisualStyleBackColor = true;
            // 
            // rdoRecvHex
            // 
            resources.ApplyResources(this.rdoRecvHex, "rdoRecvHex");
            this.rdoRecvHex.Name = "rdoRecvHex";
            this.rdoRecvHex.UseVisualStyleBackColor = true;
            // 
            // lblSendClaer
            // 
            resources.ApplyResources(this.lblSendClaer, "lblSendClaer");
            this.lblSendClaer.Name = "lblSendClaer";
            this.lblSendClaer.TabStop = true;
            this.lblSendClaer.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lblSendClaer_LinkClicked);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // txtSendcycle
            // 
            resources.ApplyResources(this.txtSendcycle, "txtSendcycle");
            this.txtSendcycle.Name = "txtSendcycle";
            this.txtSendcycle.TextChanged += new EventHandler(this.CmdDelay_TextChanged);
            this.txtSendcycle.KeyPress += new KeyPressEventHandler(this.txtSendcycle_KeyPress);
            // 
            // chkTiming
            // 
            resources.ApplyResources(this.chkTiming, "chkTiming");
            this.chkTiming.Name = "chkTiming";
            this.chkTiming.UseVisualStyleBackColor = true;
            this.chkTiming.CheckedChanged += new EventHandler(this.chkTiming_CheckedChanged);
            // 
            // chbSendFile
            // 
            resources.ApplyResources(this.chbSendFile, "chbSendFile");
            this.chbSendFile.Name = "chbSendFile";
            this.chbSendFile.UseVisualStyleBackColor = true;
            this.chbSendFile.CheckedChanged += new EventHandler(this.ChbSendFile_CheckedChanged);
            // 
            // chkWordwrap
            // 
            resources.ApplyResources(this.chkWordwrap, "chkWordwrap");
            this.chkWordwrap.Name = "chkWordwrap";
            this.chkWordwrap.UseVisualStyleBackColor = true;
            // 
            // rdoSendAscii
            // 
            resources.ApplyResources(this.rdoSendAscii, "rdoSendAscii");
            this.rdoSendAscii.Name = "rdoSendAscii";
            this.rdoSendAscii.UseVisualStyleBackColor = true;
            this.rdoSendAscii.CheckedChanged += new EventHandler(this.rdoSendAscii_CheckedChanged);
            // 
            // rdoSendHex
            // 
            resources.ApplyResources(this.rdoSendHex, "rdoSendHex");
            this.rdoSendHex.Name = "rdoSendHex";
            this.rdoSendHex.UseVisualStyleBackColor = true;
            this.rdoSendHex.CheckedChanged += new EventHandler(this.rdoSendHex_CheckedChanged);
            // 
            // gbRecvCfg
            // 
            this.gbRecvCfg.Controls.Add(this.linkLabel1);
            this.gbRecvCfg.Controls.Add(this.chkReadFile);
            this.gbRecvCfg.Controls.Add(this.lblRecvClear);
            this.gbRecvCfg.Controls.Add(this.chkPauseRecv);
            this.gbRecvCfg.Controls.Add(this.chkRecvEnter);
            this.gbRecvCfg.Controls.Add(this.chkRecvLog);
            this.gbRecvCfg.Controls.Add(this.rdoRecvHex);
            this.gbRecvCfg.Controls.Add(this.rdoRecvAscii);
            resources.ApplyResources(this.gbRecvCfg, "gbRecvCfg");
            this.gbRecvCfg.Name = "gbRecvCfg";
            this.gbRecvCfg.TabStop = false;
            // 
            // linkLabel1
            // 
            resources.ApplyResources(this.linkLabel1, "linkLabel1");
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.TabStop = true;
            // 
            // chkReadFile
            // 
            resources.ApplyResources(this.chkReadFile, "chkReadFile");
            this.chkReadFile.Name = "chkReadFile";
            this.chkReadFile.UseVisualStyleBackColor = true;
            this.chkReadFile.CheckedChanged += new EventHandler(this.chkReadFile_CheckedChanged);
            // 
            // gbSerialPortCfg
            // 
            this.gbSerialPortCfg.Controls.Add(this.bntOpenSerialPort);
            this.gbSerialPortCfg.Controls.Add(this.chkDtr);
            this.gbSerialPortCfg.Controls.Add(this.cboStopBits);
            this.gbSerialPortCfg.Controls.Add(this.cboParity);
            this.gbSerialPortCfg.Controls.Add(this.lblStopBits);
            this.gbSerialPortCfg.Controls.Add(this.chkRts);
            this.gbSerialPortCfg.Controls.Add(this.cboDataBits);
            this.gbSerialPortCfg.Controls.Add(this.lblParity);
            this.gbSerialPortCfg.Controls.Add(this.cboBaudRate);
            this.gbSerialPortCfg.Controls.Add(this.lblDataBits);
            this.gbSerialPortCfg.Controls.Add(this.cboSerialNum);
            this.gbSerialPortCfg.Controls.Add(this.lblBaudRate);
            this.gbSerialPortCfg.Controls.Add(this.lblSerialName);
            resources.ApplyResources(this.gbSerialPortCfg, "gbSerialPortCfg");
            this.gbSerialPortCfg.Name = "gbSerialPortCfg";
            this.gbSerialPortCfg.TabStop = false;
            // 
            // gbSendCfg
            // 
            this.gbSendCfg.Controls.Add(this.linkLabel3);
            this.gbSendCfg.Controls.Add(this.chkCmdPanel);
            this.gbSendCfg.Controls.Add(this.lblSendClaer);
            this.gbSendCfg.Controls.Add(this.label8);
            this.gbSendCfg.Controls.Add(this.chbSendFile);
            this.gbSendCfg.Controls.Add(this.txtSendcycle);
            this.gbSendCfg.Controls.Add(this.chkWordwrap);
            this.gbSendCfg.Controls.Add(this.chkTiming);
            this.gbSendCfg.Controls.Add(this.rdoSendHex);
            this.gbSendCfg.Controls.Add(this.rdoSendAscii);
            resources.ApplyResources(this.gbSendCfg, "gbSendCfg");
            this.gbSendCfg.Name = "gbSendCfg";
            this.gbSendCfg.TabStop = false;
            // 
            // linkLabel3
            // 
            resources.ApplyResources(this.linkLabel3, "linkLabel3");
            this.linkLabel3.Name = "linkLabel3";
            this.linkLabel3.TabStop = true;
            // 
            // chkCmdPanel
            // 
            resources.ApplyResources(this.chkCmdPanel, "chkCmdPanel");
            this.chkCmdPanel.Checked = true;
            this.chkCmdPanel.CheckState = CheckState.Checked;
            this.chkCmdPanel.Name = "chkCmdPanel";
            this.chkCmdPanel.UseVisualStyleBackColor = true;
            this.chkCmdPanel.CheckedChanged += new EventHandler(this.chkCmdPanel_CheckedChanged);
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 5000;
            this.toolTip.InitialDelay = 500;
            this.toolTip.ReshowDelay = 100;
            // 
            // tmSerialSend
            // 
            this.tmSerialSend.Tick += new EventHandler(this.tmSerialSend_Tick);
            // 
            // statusStrip1
            // 
            this.statusStrip1.ImageScalingSize = new Size(20, 20);
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.tsCompanySlogan,
            this.tsSendNum,
            this.tsDateDisplay});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            // 
            // tsCompanySlogan
            // 
            this.tsCompanySlogan.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.tsCompanySlogan.Margin = new Padding(10, 3, 0, 2);
            this.tsCompanySlogan.Name = "tsCompanySlogan";
            resources.ApplyResources(this.tsCompanySlogan, "tsCompanySlogan");
            // 
            // tsSendNum
            // 
            this.tsSendNum.Name = "tsSendNum";
            resources.ApplyResources(this.tsSendNum, "tsSendNum");
            this.tsSendNum.Spring = true;
            // 
            // tsDateDisplay
            // 
            this.tsDateDisplay.Name = "tsDateDisplay";
            resources.ApplyResources(this.tsDateDisplay, "tsDateDisplay");
            // 
            // tmDateDisplay
            // 
            this.tmDateDisplay.Enabled = true;
            this.tmDateDisplay.Interval = 1000;
            this.tmDateDisplay.Tick += new EventHandler(this.tmDateDisplay_Tick);
            // 
            // pnlCmdParm
            // 
            this.pnlCmdParm.BorderStyle = BorderStyle.Fixed3D;
            this.pnlCmdParm.Controls.Add(this.lblListEnter);
            this.pnlCmdParm.Controls.Add(this.lblListDelay);
            this.pnlCmdParm.Controls.Add(this.lblListSendText);
            this.pnlCmdParm.Controls.Add(this.label1);
            this.pnlCmdParm.Controls.Add(this.lklDelete);
            this.pnlCmdParm.Controls.Add(this.lklInsert);
            this.pnlCmdParm.Controls.Add(this.choSelectAll);
            this.pnlCmdParm.Controls.Add(this.panel1);
            resources.ApplyResources(this.pnlCmdParm, "pnlCmdParm");
            this.pnlCmdParm.Name = "pnlCmdParm";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtListLoopCount);
            this.panel1.Controls.Add(this.btnListOpen);
            this.panel1.Controls.Add(this.btnListSend);
            this.panel1.Controls.Add(this.lblListFile);
            this.panel1.Controls.Add(this.btnListFileSave);
            this.panel1.Controls.Add(this.txtListFileName);
            this.panel1.Controls.Add(this.btnListFileSaveAs);
            this.panel1.Controls.Add(this.chkLoopCount);
            this.panel1.Controls.Add(this.bntListFileClaer);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // tsLanguage
            // 
            this.tsLanguage.DropDownItems.AddRange(new ToolStripItem[] {
            this.tsmChinese,
            this.tsmEnglish});
            this.tsLanguage.Image = global::FreeAT.Properties.Resources.language_24px;
            resources.ApplyResources(this.tsLanguage, "tsLanguage");
            this.tsLanguage.Name = "tsLanguage";
            this.tsLanguage.ShowDropDownArrow = false;
            // 
            // tsmChinese
            // 
            this.tsmChinese.Checked = true;
            this.tsmChinese.CheckState = CheckState.Checked;
            this.tsmChinese.Name = "tsmChinese";
            resources.ApplyResources(this.tsmChinese, "tsmChinese");
            this.tsmChinese.Click += new EventHandler(this.tsmChinese_Click);
            // 
            // tsmEnglish
            // 
            this.tsmEnglish.Name = "tsmEnglish";
            resources.ApplyResources(this.tsmEnglish, "tsmEnglish");
            this.tsmEnglish.Click += new EventHandler(this.tsmEnglish_Click);
            // 
            // tsHelp
            // 
            this.tsHelp.Image = global::FreeAT.Properties.Resources.help;
            resources.ApplyResources(this.tsHelp, "tsHelp");
            this.tsHelp.Name = "tsHelp";
            this.tsHelp.ShowDropDownArrow = false;
            this.tsHelp.Click += new EventHandler(this.tsHelp_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new Size(20, 20);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.tsLanguage,
            this.tsHelp});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // pnlCmd
            // 
            this.pnlCmd.Controls.Add(this.txtCmdDelay);
            this.pnlCmd.Controls.Add(this.btnCmdSend);
            this.pnlCmd.Controls.Add(this.chkEnter);
            this.pnlCmd.Controls.Add(this.chkCmdHex);
            this.pnlCmd.Controls.Add(this.txtCmd);
            this.pnlCmd.Controls.Add(this.chkChoice);
            resources.ApplyResources(this.pnlCmd, "pnlCmd");
            this.pnlCmd.Name = "pnlCmd";
            // 
            // txtCmdDelay
            // 
            resources.ApplyResources(this.txtCmdDelay, "txtCmdDelay");
            this.txtCmdDelay.Name = "txtCmdDelay";
            // 
            // btnCmdSend
            // 
            resources.ApplyResources(this.btnCmdSend, "btnCmdSend");
            this.btnCmdSend.Name = "btnCmdSend";
            this.btnCmdSend.UseVisualStyleBackColor = true;
            // 
            // chkEnter
            // 
            resources.ApplyResources(this.chkEnter, "chkEnter");
            this.chkEnter.Name = "chkEnter";
            this.chkEnter.UseVisualStyleBackColor = true;
            // 
            // chkCmdHex
            // 
            resources.ApplyResources(this.chkCmdHex, "chkCmdHex");
            this.chkCmdHex.Name = "chkCmdHex";
            this.chkCmdHex.UseVisualStyleBackColor = true;
            // 
            // txtCmd
            // 
            resources.ApplyResources(this.txtCmd, "txtCmd");
            this.txtCmd.Name = "txtCmd";
            // 
            // chkChoice
            // 
            resources.ApplyResources(this.chkChoice, "chkChoice");
            this.chkChoice.Name = "chkChoice";
            this.chkChoice.UseVisualStyleBackColor = true;
            // 
            // FreeAT
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.splDataShow);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.pnlCmdParm);
            this.Controls.Add(this.gbSendCfg);
            this.Controls.Add(this.gbRecvCfg);
            this.Controls.Add(this.gbSerialPortCfg);
            this.MaximizeBox = false;
            this.Name = "FreeAT";
            this.FormClosing += new FormClosingEventHandler(this.FreeAT_FormClosing);
            this.Load += new EventHandler(this.FreeAT_Load);
            this.splDataShow.Panel1.ResumeLayout(false);
            this.splDataShow.Panel2.ResumeLayout(false);
            this.splDataShow.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splDataShow)).EndInit();
            this.splDataShow.ResumeLayout(false);
            this.gbRecvCfg.ResumeLayout(false);
            this.gbRecvCfg.PerformLayout();
            this.gbSerialPortCfg.ResumeLayout(false);
            this.gbSerialPortCfg.PerformLayout();
            this.gbSendCfg.ResumeLayout(false);
            this.gbSendCfg.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.pnlCmdParm.ResumeLayout(false);
            this.pnlCmdParm.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.pnlCmd.ResumeLayout(false);
            this.pnlCmd.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
