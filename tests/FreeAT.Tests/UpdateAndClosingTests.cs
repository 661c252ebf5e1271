/*
 * These tests run the program as a separate mono process from a temporary copy of its build
 * folder. Its http_proxy points at a local Python server that serves a version text and an
 * executable. Windows are found by polling xdotool searches and closed by sending WM_DELETE_WINDOW
 * through Xlib. One test checks the download of a newer version and the hand-off to it, and
 * another swaps the in-process default proxy to check that an equal version stays silent. The last
 * starts the program twice to check that settings written on closing are read back.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace FreeAT.Tests
{
    /// <summary>
    /// The update at start (it ends in Application.Exit) and saving on closing (Environment.Exit): the program
    /// runs in a process of its own, from a copy of its output folder, and is driven through X.
    /// </summary>
    public class UpdateAndClosingTests
    {
        [Fact]
        public void NewerVersionIsDownloadedAndStartedAndTheOldOneExits()
        {
            // dir holds the program to run; served is the server's root, with a version newer than
            // the program's 1.1.1 and a copy of the same exe standing as the new release.
            string dir = CopyProgram(), served = TempDir();
            File.WriteAllText(Path.Combine(served, "FreeAT.txt"), "1.1.2.0");
            File.Copy(Path.Combine(dir, "FreeAT.exe"), Path.Combine(served, "FreeAT.exe"));
            // The server starts first because the port it reports goes into the program's
            // http_proxy.
            Process server = Serve(served, out int port), old = Run("mono", "FreeAT.exe", dir, port);
            try
            {
                // Return confirms the update prompt; Window waits for it to appear.
                Xdotool("key --window " + Window("提示信息") + " Return");
                // ^ and $ anchor the pattern, so the longer prompt title that starts with the same
                // text does not match.
                string success = Window("^提示$");
                // The download is saved next to the old exe under a name with the served version
                // appended.
                Assert.Equal(File.ReadAllBytes(Path.Combine(served, "FreeAT.exe")), File.ReadAllBytes(Path.Combine(dir, "FreeAT_1.1.2.0.exe")));
                server.Kill();// the new one finds no update server, so its window comes up
                Xdotool("key --window " + success + " Return");
                // Under Mono, Environment.Exit in FormClosing raised by Application.Exit waits ~40 s for the finalizer thread.
                Assert.True(old.WaitForExit(90000));
                CloseWindow(Window("FreeAT"));// the window of FreeAT_1.1.2.0.exe
                // Waits up to 20 s (100 × 200 ms) for every visible FreeAT window to go before
                // deleting the folder the program ran from.
                for (int i = 0; i < 100 && Xdotool("search --onlyvisible --name FreeAT") != ""; i++) Thread.Sleep(200);
                Directory.Delete(dir, true);
                Directory.Delete(served, true);
            }
            finally
            {
                // Kills whichever of server and old is still running, so a failed assertion leaves
                // neither behind.
                foreach (Process process in new[] { server, old }.Where(p => !p.HasExited)) process.Kill();
            }
        }

        [Fact]
        public void SameVersionOnTheUpdateServerOffersNothing()
        {
            // prompt stays null unless a prompt window was seen.
            string served = TempDir(), prompt = null;
            File.WriteAllText(Path.Combine(served, "FreeAT.txt"), "1.1.1.0");
            Process server = Serve(served, out int port);
            // DefaultWebProxy is process-wide, so the old value is kept and restored in finally
            // for the other tests in this process.
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", port);
            // A WinForms timer ticks on the UI thread every 100 ms and closes any prompt window,
            // so a prompt cannot block the start; the title it records is checked at 134.
            var timer = new System.Windows.Forms.Timer { Interval = 100, Enabled = true };
            timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Text == "提示信息").ToList().ForEach(f => { prompt = f.Text; f.Close(); });
            var form = Ui.Start();
            try
            {
                // Killing and then waiting ends the server's stderr stream, which ReadToEnd needs
                // before it can return.
                server.Kill();
                server.WaitForExit();
                // The absolute URL in the request line shows the program asked the proxy for the
                // version text.
                Assert.Contains("GET http://wwww.obvenix.example/freecom/FreeAT.txt", server.StandardError.ReadToEnd());
                Assert.Null(prompt);
                Assert.True(form.Visible);
                Directory.Delete(served, true);
            }
            finally
            {
                timer.Dispose();
                Ui.Stop(form);
                WebRequest.DefaultWebProxy = proxy;
                if (!server.HasExited) server.Kill();
            }
        }

        [Fact]
        public void SettingsAreSavedOnClosingAndShownAtTheNextStart()
        {
            string dir = CopyProgram(), cfg = Path.Combine(dir, "FreeAT.cfg"), list = Path.Combine(dir, "My.ini");
            File.WriteAllText(list, "<CmdList></CmdList>");
            // Every section carries values that differ from the defaults or can be recognized, so
            // the saved file shows they were read rather than replaced.
            File.WriteAllText(cfg, "[BasicParm]\nLanguage=English\n[SerialPort]\nCOM=\nBaudRate=115200\nDataBits=8\nParity=None\nStopBits=1\nRTS=false\nDTR=false\n" +
                "[RecvParm]\nRecvFormat=hex\nRecvLog=true\nRecvAutoEnter=false\nRecvFilePath=\nPauseRecv=false\n[SendParm]\nSendFormat=ascii\nSendFileUrl=\n" +
                "SendCycleTime=1000\nSendAutoEnter=true\nCmdPanel=true\nSendText=AT+GMR\n[CmdPanelParm]\nListCfgFileUrl=" + list + "\nListCycleTimes=5\n");
            for (int start = 0; start < 2; start++)// the second start loads what the first one saved; RTS=False is written only by the save
            {
                using (Process program = Run("mono", "FreeAT.exe", dir, 9))
                {
                    CloseWindow(Window("FreeAT"));
                    // Saving happens on closing, so the config is read only after the process
                    // exits, within 20 s.
                    Assert.True(program.WaitForExit(20000));
                }
                string[] saved = File.ReadAllLines(cfg);
                // Contains on the array of lines needs whole-line matches, so the case of
                // RTS=False must match exactly.
                foreach (string value in new[] { "Language=English", "RTS=False", "RecvFormat=hex", "SendText=AT+GMR", "ListCycleTimes=5", "ListCfgFileUrl=" + list })
                {
                    Assert.Contains(value, saved);
                }
            }
            Directory.Delete(dir, true);
        }

        /// <summary>Starts file in dir with MONO_IOMAP=all and http_proxy to a port of this machine; its output is redirected.</summary>
        static Process Run(string file, string args, string dir, int proxyPort)
        {
            // UseShellExecute must be false for output redirection and for custom environment
            // variables.
            var info = new ProcessStartInfo(file, args) { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            // MONO_IOMAP=all lets Mono resolve paths regardless of letter case and backslashes.
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            info.EnvironmentVariables["http_proxy"] = "http://127.0.0.1:" + proxyPort;
            return Process.Start(info);
        }

        /// <summary>Starts stubs/update_server.py on folder and a free port.</summary>
        static Process Serve(string folder, out int port, [CallerFilePath] string source = "")
        {
            // CallerFilePath locates the stub relative to this source file; port 0 makes the OS
            // choose a free port.
            Process server = Run("python3", "\"" + Path.Combine(Path.GetDirectoryName(source), "../../stubs/update_server.py") + "\" \"" + folder + "\" 0", folder, 9);
            string line = server.StandardOutput.ReadLine();
            // Takes the digits after the last colon of the server's first output line, so a line
            // ending in ":43517" gives 43517.
            port = int.Parse(line.Substring(line.LastIndexOf(':') + 1));
            return server;
        }

        static string TempDir() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

        /// <summary>A copy of the program's output folder (the test's bin holds FreeAT.exe and its dlls; Location is a shadow copy).</summary>
        static string CopyProgram()
        {
            string dir = TempDir();
            // CodeBase points at the original build folder rather than the shadow copy, and
            // Uri.LocalPath turns its file URI into a path.
            foreach (string file in Directory.GetFiles(Path.GetDirectoryName(new Uri(typeof(global::FreeAT.FreeAT).Assembly.CodeBase).LocalPath)))
            {
                File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
            }
            return dir;
        }

        static string Xdotool(string args)
        {
            using (Process xdotool = Run("xdotool", args, ".", 9))
            {
                // All output is read before WaitForExit, so a full pipe cannot stall the child
                // while the test waits.
                string output = xdotool.StandardOutput.ReadToEnd().Trim();
                xdotool.WaitForExit();
                return output;
            }
        }

        /// <summary>Waits for a shown window whose title matches the pattern and returns its id.</summary>
        static string Window(string title)
        {
            // Mono puts a title's UTF-8 bytes into WM_NAME, a Latin-1 text, and so xdotool reads them.
            string pattern = new string(Encoding.UTF8.GetBytes(title).Select(b => (char)b).ToArray());
            // The sleep sits in the iterator, so the first search runs at once; 300 tries × 200 ms
            // wait about 60 s.
            for (int i = 0; i < 300; i++, Thread.Sleep(200))
            {
                string ids = Xdotool("search --onlyvisible --name \"" + pattern + "\"");
                // Only the first of several matching window ids is used.
                if (ids != "") return ids.Split('\n')[0];
            }
            throw new TimeoutException(title);
        }

        [DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(string name);
        [DllImport("libX11.so.6")] static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);
        [DllImport("libX11.so.6")] static extern int XSendEvent(IntPtr display, IntPtr window, bool propagate, IntPtr mask, IntPtr[] xevent);
        [DllImport("libX11.so.6")] static extern int XCloseDisplay(IntPtr display);

        /// <summary>Closes a window as a window manager does: a WM_PROTOCOLS ClientMessage with WM_DELETE_WINDOW.</summary>
        static void CloseWindow(string id)
        {
            // A null name opens the display named by the DISPLAY variable.
            IntPtr display = XOpenDisplay(null);
            // XClientMessageEvent: type, serial, send_event, display, window, message_type, format, data
            var xevent = new IntPtr[24];
            xevent[0] = (IntPtr)33;// ClientMessage
            xevent[3] = display;
            xevent[4] = (IntPtr)long.Parse(id);
            xevent[5] = XInternAtom(display, "WM_PROTOCOLS", false);
            // Format 32 means data is read as longs, so data.l[0] is slot 7.
            xevent[6] = (IntPtr)32;
            xevent[7] = XInternAtom(display, "WM_DELETE_WINDOW", false);
            // An empty event mask sends the event to the client that created the window, which is
            // the program itself.
            XSendEvent(display, xevent[4], false, IntPtr.Zero, xevent);
            // XCloseDisplay flushes the request queue, which actually delivers the event.
            XCloseDisplay(display);
        }
    }
}
