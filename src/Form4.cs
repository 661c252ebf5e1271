/*
 * Shows a read-only version update log in a fixed-size dialog, in one of two languages. The
 * constructor stores a language index, and the Load handler uses it to pick the window title and
 * the log text from one table and put them on screen.
 */
using System;
using System.Windows.Forms;

namespace FreeAT
{
    public delegate void DownloadQuit();
    public partial class Form4 : Form
    {
        /// <summary>
        /// Column index into verinfo: 0 selects Chinese and 1 selects English; any other value
        /// makes Form4_Load throw IndexOutOfRangeException.
        /// </summary>
        int Language;
        public Form4(int language)
        {
            InitializeComponent();
            Language = language;
        }

        /// <summary>
        /// Row 0 holds the window titles and row 1 the log bodies, with one column per language;
        /// for example, Language = 1 gives the title "Version update log" and the English log.
        /// </summary>
        string[,] verinfo = new string[,] { {
                "版本更新日志",
                "Version update log"
            }, {
                "V1.1.1\r\n" +
                "1.配置文件在软件关闭时自动保存\r\n" +
                "2.串口打开时检测串口连接状态\r\n" +
                "V1.1.0\r\n" +
                "1.优化CPU占用率过高问题\r\n" +
                "V1.0.9\r\n" +
                "1.调整界面布局\r\n" +
                "2.修复多条命令发送异常问题\r\n" +
                "3.窗口位置记录保存\r\n" +
                "4.检测更新更改为启动检测更新\r\n" +
                "V1.0.8\r\n" +
                "1.修复切换串口无法接收数据问题\r\n" +
                "2.修复打开软件.ini文件路径异常问题\r\n" +
                "V1.0.7\r\n" +
                "1.支持发送区、接收区背景色与字体颜色自定义\r\n" +
                "2.支持窗口信息保存\r\n" +
                "3.支持在线检查更新\r\n" +
                "4.增加W600芯片烧录工具\r\n",

                "V1.1.1\r\n" +
                "1.Profiles are saved automatically when the software is shut down\r\n" +
                "2.Detect the serial port connection status when the serial port is opened\r\n" +
                "V1.1.0\r\n" +
                "1.Optimizing the problem of high CPU utilization\r\n" +
                "V1.0.9\r\n" +
                "1.Adjust interface layout\r\n" +
                "2.Fixed multiple commands sending abnormally\r\n" +
                "3.Window position record save\r\n" +
                "4.Detection update changed to start detection update\r\n" +
                "V1.0.8\r\n" +
                "1.Fix the problem of switching serial port unable to receive data\r\n" +
                "2.Fix open software. INI file path exception\r\n" +
                "V1.0.7\r\n" +
                "1.Support customization of background color and font color in sending area and receiving area.\r\n" +
                "2.Support window information saving.\r\n" +
                "3.Support online check for updates.\r\n" +
                "4.Add W600 chip download tool.\r\n"
        } };
        /// <summary>
        /// Runs once, when the form is first shown, which is after the constructor has set
        /// Language.
        /// </summary>
        private void Form4_Load(object sender, EventArgs e)
        {
            this.Text = verinfo[0, Language];
            // The text box starts empty, so appending leaves exactly this one log in it.
            txtUpdateLog.AppendText(verinfo[1, Language]);
        }
    }
}
