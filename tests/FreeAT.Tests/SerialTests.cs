/*
 * Runs the main window against serial_device.py processes that play the part of COM3 or COM4. The
 * tests cover the port list, opening, settings, moving ports, losing the device, sending text,
 * hex, cycles and files, receiving in the various display modes, and the command list. Each test
 * gets its own temp folder as the current directory, so the port links the device makes land there
 * and are removed afterwards. Device records the bytes the program sent and types lines back to
 * it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace FreeAT.Tests
{
    /// <summary>Serial port tests, with stubs/serial_device.py as the far end, run in a temp folder made the current one.</summary>
    public class SerialTests : IDisposable
    {
        readonly string previous = Environment.CurrentDirectory;
        readonly string folder = Path.Combine(Path.GetTempPath(), "freeat-serial-" + Guid.NewGuid().ToString("N"));

        public SerialTests()
        {
            Directory.CreateDirectory(folder);
            // Port names are opened as relative paths, so this folder must be current before any
            // device starts.
            Environment.CurrentDirectory = folder;
        }

        public void Dispose()
        {
            // The old directory is restored before the recursive delete, which also removes the
            // port links and any files the test wrote.
            Environment.CurrentDirectory = previous;
            Directory.Delete(folder, true);
        }

        /// <summary>The device stand-in: what it received, lines typed at it, ended by the end of its input.</summary>
        sealed class Device : IDisposable
        {
            readonly Process process;
            readonly List<byte> received = new List<byte>();
            public readonly string Target;

            /// <summary>
            /// CallerFilePath supplies this source file's path, so the script is found two folders
            /// up in stubs, whatever the working folder is.
            /// </summary>
            public Device(string name = "COM3", [CallerFilePath] string here = "")
            {
                var info = new ProcessStartInfo("python3", "\"" + Path.Combine(Path.GetDirectoryName(here), "../../stubs/serial_device.py") + "\" " + name)
                { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true };
                // PYTHONUTF8=1 puts Python in UTF-8 mode, so its standard input and output use
                // UTF-8 regardless of the locale.
                info.EnvironmentVariables["PYTHONUTF8"] = "1";
                process = Process.Start(info);
                // The first output line announces the device, and its last space-separated word is
                // kept as Target, the path the port list shows after the port name.
                Target = process.StandardOutput.ReadLine().Split(' ').Last();
                new Thread(() =>
                {
                    string line;
                    // Every later line is taken as data the program sent: the first four
                    // characters are dropped and the rest is read as space-separated hex bytes.
                    // The loop ends when the process closes its output.
                    while ((line = process.StandardOutput.ReadLine()) != null)
                        lock (received) received.AddRange(line.Substring(4).Split(' ').Select(h => Convert.ToByte(h, 16)));
                }) { IsBackground = true }.Start();
            }

            public byte[] Received { get { lock (received) return received.ToArray(); } }
            public string Text => Encoding.ASCII.GetString(Received);

            public void Type(string line)
            {
                // The bytes go straight to the base stream, so the line reaches the script as
                // UTF-8 with a single LF, independent of the writer's encoding and newline
                // setting.
                byte[] data = Encoding.UTF8.GetBytes(line + "\n");
                process.StandardInput.BaseStream.Write(data, 0, data.Length);
                process.StandardInput.BaseStream.Flush();
            }

            public void Dispose()
            {
                // The wait is bounded at 3 s, after which the script is killed.
                process.StandardInput.Close();
                if (!process.WaitForExit(3000)) process.Kill();
            }
        }

        static Form Open()
        {
            var form = Ui.Start();
            // Only an existing device lets the port open, so callers create a COM3 Device before
            // calling this.
            Ui.Click(form, "BntOpenSerialPort_Click");
            Assert.True(Ui.Get<dynamic>(form, "serialPort").IsOpen);
            return form;
        }

        [Fact]
        public void PortListOpenCloseSettingsMoveAndLoss()
        {
            var com3 = new Device();
            Device com4 = null;
            var form = Ui.Start();
            try
            {
                var list = Ui.Get<ComboBox>(form, "cboSerialNum");
                var button = Ui.Get<Button>(form, "bntOpenSerialPort");
                var recv = Ui.Get<RichTextBox>(form, "txtRecv");
                var port = Ui.Get<dynamic>(form, "serialPort");
                ComboBox Box(string name) => Ui.Get<ComboBox>(form, name);
                // the list at start (FreeAT.cfg names no port) and again when it drops down
                // (the program keeps a space after the name: "COM3:<path> ")
                Assert.Equal("COM3:" + com3.Target + " ", list.Text);
                // COM4 appears after the window has started, so it is listed only after the
                // drop-down refresh, while the selection stays on COM3.
                com4 = new Device("COM4");
                Ui.Click(form, "CboSerialNum_DropDown");
                // OrderBy keeps the check independent of the order in which the ports are listed.
                Assert.Equal(new[] { "COM3:" + com3.Target + " ", "COM4:" + com4.Target + " " }, list.Items.Cast<string>().OrderBy(s => s));
                Assert.Equal("COM3:" + com3.Target + " ", list.Text);

                // open with the chosen settings, a custom baud rate typed after the first entry
                Box("cboBaudRate").SelectedIndex = 0;
                // Index 0 is the Custom entry, after which any rate can be typed in.
                Box("cboBaudRate").Text = "250000";
                Box("cboDataBits").SelectedIndex = 2;
                Box("cboParity").SelectedIndex = 2;
                Box("cboStopBits").SelectedIndex = 2;
                Ui.Get<CheckBox>(form, "chkRts").Checked = true;
                Ui.Click(form, "BntOpenSerialPort_Click");
                // The joined string shows how the indexes map: data-bits index 2 gives 7, parity
                // index 2 gives Even, stop-bits index 2 gives Two, and the button reads 关闭串口.
                Assert.Equal("True 关闭串口 COM3 250000 7 Even Two True", $"{port.IsOpen} {button.Text} {port.PortName} {port.BaudRate} {port.DataBits} {port.Parity} {port.StopBits} {port.RtsEnable}");
                // a setting changed while open reaches the port
                Box("cboBaudRate").SelectedIndex = Box("cboBaudRate").Items.IndexOf("9600");
                Box("cboDataBits").SelectedIndex = 3;
                Box("cboParity").SelectedIndex = 1;
                Box("cboStopBits").SelectedIndex = 0;
                Ui.Get<CheckBox>(form, "chkDtr").Checked = true;
                // While the port is open, data-bits index 3 gives 8, parity index 1 gives Odd and
                // stop-bits index 0 gives One, all read back from the port without reopening it.
                Assert.Equal("9600 8 Odd One True", $"{port.BaudRate} {port.DataBits} {port.Parity} {port.StopBits} {port.DtrEnable}");
                // close; then open and choose another port: it is moved to
                Ui.Click(form, "BntOpenSerialPort_Click");
                Assert.Equal("False 打开串口", $"{port.IsOpen} {button.Text}");
                Ui.Click(form, "BntOpenSerialPort_Click");
                list.SelectedIndex = list.Items.IndexOf("COM4:" + com4.Target + " ");
                Assert.Equal("True 关闭串口 COM4", $"{port.IsOpen} {button.Text} {port.PortName}");
                Ui.Get<TextBox>(form, "txtSend").Text = "AT";
                Ui.Click(form, "bntSend_Click");
                Assert.True(Ui.Until(() => com4.Text == "AT\r\n"));
                // COM3 received nothing, so the send went out only through the port after it
                // moved.
                Assert.Empty(com3.Received);

                // the device ends while open: the warning and the button back to Open within about a second
                com4.Dispose();
                Assert.True(Ui.Until(() => button.Text == "打开串口", 1500));
                Assert.Contains("[Warn]", recv.Text);
                // a port that is gone gives the red warning and the button stays Open
                recv.Clear();
                Ui.Click(form, "BntOpenSerialPort_Click");
                Ui.Pump(100);
                Assert.Contains("打开串口失败", recv.Text);
                Assert.Equal(Color.Red, recv.SelectionColor);
                Assert.Equal("打开串口", button.Text);
            }
            finally
            {
                Ui.Stop(form);
                com3.Dispose();
                com4?.Dispose();
            }
        }

        [Fact]
        public void SendTextHexCycleFileAndClear()
        {
            var device = new Device();
            var form = Open();
            try
            {
                var send = Ui.Get<TextBox>(form, "txtSend");
                var recv = Ui.Get<RichTextBox>(form, "txtRecv");
                var tx = Ui.Get<Label>(form, "lblSendDataCount");
                // ASCII with CR LF, then HEX, reach the device as exactly those bytes; TX count; echo in log mode
                send.Text = "AT";
                Ui.Click(form, "bntSend_Click");
                // AT plus CR LF is 4 bytes, hence TX:4.
                Assert.True(Ui.Until(() => device.Text == "AT\r\n" && tx.Text == "TX:4"));
                Assert.Contains("# SEND ASCII->\r\nAT", recv.Text);
                Ui.Get<RadioButton>(form, "rdoSendHex").Checked = true;
                Ui.Get<CheckBox>(form, "chkWordwrap").Checked = false;
                send.Text = "41 54 0D 0A";
                Ui.Click(form, "bntSend_Click");
                // The hex text reaches the device as exactly these four bytes, so TX goes from 4
                // to 8.
                Assert.True(Ui.Until(() => device.Text == "AT\r\nAT\r\n" && tx.Text == "TX:8"));

                // the send box converted to HEX and back; HEX mode takes only hex keys
                Ui.Get<RadioButton>(form, "rdoSendAscii").Checked = true;
                send.Text = "AT中文";
                Ui.Get<RadioButton>(form, "rdoSendHex").Checked = true;
                // Switching to hex encodes the text through GB2312, two bytes per Chinese
                // character, and switching back to ASCII restores "AT中文".
                Assert.Equal("41 54 D6 D0 CE C4 ", send.Text);
                var keys = "0aF g\b".Select(k => new KeyPressEventArgs(k)).ToList();
                keys.ForEach(k => Ui.Call(form, "txtSend_KeyPress", send, k));
                // The keys 0, a, F, space and backspace pass through, while g is marked handled
                // and is therefore rejected.
                Assert.Equal(new[] { false, false, false, false, true, false }, keys.Select(k => k.Handled));
                Ui.Get<RadioButton>(form, "rdoSendAscii").Checked = true;
                Assert.Equal("AT中文", send.Text);

                // cycle send every 100 ms until unchecked
                send.Text = "C";
                Ui.Get<TextBox>(form, "txtSendcycle").Text = "100";
                var timing = Ui.Get<CheckBox>(form, "chkTiming");
                timing.Checked = true;
                Ui.Pump(700);
                timing.Checked = false;
                Ui.Pump(300);
                int cycles = device.Text.Count(c => c == 'C');
                // 700 ms of 100 ms cycles gives at most about 7 sends, and the lower bound of 3
                // allows for timer delay.
                Assert.InRange(cycles, 3, 7);
                Ui.Pump(300);
                // Once the box is unchecked the count must not grow any further.
                Assert.Equal(cycles, device.Text.Count(c => c == 'C'));

                // clear receive, clear send, reset counters
                Ui.Click(form, "lblRecvClear_LinkClicked");
                Ui.Click(form, "lblSendClaer_LinkClicked");
                Ui.Click(form, "bntRestCount_Click");
                // Both boxes end up empty and both counters return to 0.
                Assert.Equal(("", "", "RX:0", "TX:0"), (recv.Text, send.Text, Ui.Get<Label>(form, "lblRecvCount").Text, tx.Text));

                // a file of more than 4096 bytes reaches the device whole, chosen in HEX mode
                byte[] data = Enumerable.Range(0, 10000).Select(i => (byte)(i * 7)).ToArray();
                File.WriteAllBytes("data.bin", data);
                int before = device.Received.Length;
                Ui.Get<RadioButton>(form, "rdoSendHex").Checked = true;
                using (Ui.Answer(d => Ui.ChooseFile(d, Path.GetFullPath("data.bin"))))
                    Ui.Get<CheckBox>(form, "chbSendFile").Checked = true;
                Ui.Click(form, "bntSend_Click");
                Assert.True(Ui.Until(() => device.Received.Length >= before + data.Length && tx.Text == "TX:10000"));
                // Skip(before) leaves out the earlier sends, and TX:10000 counts only the file
                // because the counters were reset above.
                Assert.Equal(data, device.Received.Skip(before));
                // the file's name in the send box is no hex text to convert back to ASCII
                Ui.Get<RadioButton>(form, "rdoSendAscii").Checked = true;
                Assert.EndsWith("data.bin\r\n", send.Text);
            }
            finally
            {
                Ui.Stop(form);
                device.Dispose();
            }
        }

        [Fact]
        public void ReceiveShownAsAsciiOrHexPausedOrSaved()
        {
            var device = new Device();
            var form = Open();
            try
            {
                var recv = Ui.Get<RichTextBox>(form, "txtRecv");
                var rx = Ui.Get<Label>(form, "lblRecvCount");
                // ASCII (GB2312) with the log header, then HEX, auto line feed, pause, RX count
                device.Type("+CSQ: 23,99 中文");
                // RX:18 is 12 ASCII bytes, plus 4 for the two Chinese characters in GB2312, plus
                // CR LF; so each typed line arrives ending in CR LF.
                Assert.True(Ui.Until(() => rx.Text == "RX:18"));
                Assert.Matches(@"\] # RECV ASCII->\r\n\+CSQ: 23,99 中文\r\n$", recv.Text);
                Ui.Get<CheckBox>(form, "chkRecvLog").Checked = false;
                Ui.Get<RadioButton>(form, "rdoRecvHex").Checked = true;
                Ui.Get<CheckBox>(form, "chkRecvEnter").Checked = true;
                recv.Clear();
                device.Type("AB");
                Assert.True(Ui.Until(() => rx.Text == "RX:22"));
                // With log mode off, each byte is shown as two hex digits and a space, followed by
                // CR LF from the auto line feed. "AB" with its CR LF adds 4, taking RX from 18 to
                // 22.
                Assert.Equal("41 42 0D 0A \r\n", recv.Text);
                Ui.Get<CheckBox>(form, "chkPauseRecv").Checked = true;
                device.Type("P");
                Assert.True(Ui.Until(() => rx.Text == "RX:25"));
                // While paused, the 3 bytes of "P" are still counted (RX:25) but are not shown.
                Assert.Equal("41 42 0D 0A \r\n", recv.Text);
                Ui.Get<CheckBox>(form, "chkPauseRecv").Checked = false;

                // what is received goes to the chosen file instead of the box
                string file = Path.GetFullPath("recv.txt");
                using (Ui.Answer(d => Ui.ChooseFile(d, file)))
                    Ui.Get<CheckBox>(form, "chkReadFile").Checked = true;
                device.Type("F");
                Assert.True(Ui.Until(() => rx.Text == "RX:28"));
                Assert.Equal("46 0D 0A \r\n", File.ReadAllText(file));
                Assert.Equal("41 42 0D 0A \r\n", recv.Text);
            }
            finally
            {
                Ui.Stop(form);
                device.Dispose();
            }
        }

        [Fact]
        public void CommandListSendsTickedRowsLoopsAndStops()
        {
            var device = new Device();
            var form = Open();
            try
            {
                var start = Ui.Get<Button>(form, "btnListSend");
                string[] texts = { "R0", "R1", "R2" };
                for (int i = 0; i < 3; i++)
                {
                    Ui.Row<TextBox>(form, "CmdText", i).Text = texts[i];
                    // R1 is unticked, so each pass sends R0 and then R2, each 2 characters long.
                    Ui.Row<CheckBox>(form, "CmdChoice", i).Checked = i != 1;
                    Ui.Row<TextBox>(form, "CmdDelay", i).Text = "200";
                }
                // ticked rows in order with their delays, for the loop count
                Ui.Get<CheckBox>(form, "chkLoopCount").Checked = true;
                Ui.Get<TextBox>(form, "txtListLoopCount").Text = "2";
                var watch = Stopwatch.StartNew();
                Ui.Click(form, "btnListSend_Click");
                // the window is busy (not pumping) when the last pass ends: no row goes out after it
                Assert.True(SpinWait.SpinUntil(() => device.Text.Length >= 8, 3000));
                // The 200 ms row delays put the two passes between 600 ms and 1.5 s.
                Assert.InRange(watch.ElapsedMilliseconds, 600, 1500);
                Thread.Sleep(500);
                // The start button's Tag, read as a bool, turns false once the list run has ended.
                Assert.True(Ui.Until(() => !Convert.ToBoolean(start.Tag)));
                Ui.Pump(300);
                // Exactly two passes arrived, with no extra row once the window pumps again.
                Assert.Equal("R0R2R0R2", device.Text);
                // loop count 0: repeats until Stop
                Ui.Get<TextBox>(form, "txtListLoopCount").Text = "0";
                Ui.Click(form, "btnListSend_Click");
                Ui.Pump(1000);
                Ui.Click(form, "btnListSend_Click");
                int sent = device.Text.Length;
                // In 1 s the endless loop sends 8 to 11 rows of 2 characters before the second
                // click stops it.
                Assert.InRange(sent, 16, 22);
                Ui.Pump(500);
                Assert.Equal(sent, device.Text.Length);
                // a row's own button sends that row alone
                Ui.Row<Button>(form, "CmdNotes", 1).PerformClick();
                Assert.True(Ui.Until(() => device.Text.Length == sent + 2));
                Assert.EndsWith("R1", device.Text);
                // loop off: one pass
                Ui.Get<CheckBox>(form, "chkLoopCount").Checked = false;
                sent = device.Text.Length;
                Ui.Click(form, "btnListSend_Click");
                Assert.True(SpinWait.SpinUntil(() => device.Text.Length >= sent + 4, 3000));
                Thread.Sleep(500);
                Assert.True(Ui.Until(() => !Convert.ToBoolean(start.Tag)));
                Ui.Pump(300);
                Assert.Equal("R0R2", device.Text.Substring(sent));
            }
            finally
            {
                Ui.Stop(form);
                device.Dispose();
            }
        }
    }
}
