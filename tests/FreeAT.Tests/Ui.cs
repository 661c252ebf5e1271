using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FreeAT.Tests
{
    /// <summary>
    /// Drives the main window in this process, as Program.Main makes it.
    /// </summary>
    static class Ui
    {
        public static string ConfigFile => Path.Combine(Application.StartupPath, "FreeAT.cfg");
        public static string ListFile => Path.Combine(Application.StartupPath, "Default.ini");

        /// <summary>Makes and shows the main window; with fresh, FreeAT.cfg and Default.ini are deleted first.</summary>
        public static global::FreeAT.FreeAT Start(bool fresh = true)
        {
            if (fresh)
            {
                File.Delete(ConfigFile);
                File.Delete(ListFile);
            }
            var form = new global::FreeAT.FreeAT();
            form.Show();
            Pump(200);
            return form;
        }

        /// <summary>Closes the window without its FormClosing handler (which ends the process).</summary>
        public static void Stop(Form form)
        {
            var handler = (FormClosingEventHandler)Delegate.CreateDelegate(typeof(FormClosingEventHandler), form, "FreeAT_FormClosing");
            form.FormClosing -= handler;
            form.Close();
            form.Dispose();
            Pump(50);
        }

        public static void Pump(int ms) => global::FreeAT.FreeAT.Delay(ms);

        /// <summary>Pumps the message loop until the condition holds or the time runs out.</summary>
        public static bool Until(Func<bool> condition, int ms = 3000)
        {
            int start = Environment.TickCount;
            while (!condition())
            {
                if (Environment.TickCount - start > ms) return false;
                Pump(20);
            }
            return true;
        }

        public static T Get<T>(object form, string name) =>
            (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);

        /// <summary>One control of a command row: part is CmdText, CmdHex, CmdEnter, CmdChoice, CmdNotes or CmdDelay.</summary>
        public static T Row<T>(object form, string part, int row)
        {
            object lines = Get<object>(form, "command_Line");
            return ((T[])lines.GetType().GetProperty(part).GetValue(lines))[row];
        }

        public static object Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);

        /// <summary>Calls a handler of the window as the control's event would, with EventArgs.Empty or the args given.</summary>
        public static void Click(Form form, string handler, EventArgs e = null)
        {
            var method = form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic);
            method.Invoke(form, new object[] { form, e ?? (method.GetParameters()[1].ParameterType == typeof(LinkLabelLinkClickedEventArgs) ? new LinkLabelLinkClickedEventArgs(null) : EventArgs.Empty) });
        }

        /// <summary>
        /// Starts a timer that answers the first modal dialog (other than the main window) that opens:
        /// act gets the dialog and does what a user would. Returns the timer; the caller disposes it.
        /// </summary>
        public static Timer Answer(Action<Form> act)
        {
            var main = Application.OpenForms.Cast<Form>().ToList();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !main.Contains(f) && f.Visible);
                if (dialog == null) return;
                timer.Stop();
                act(dialog);
            };
            timer.Start();
            return timer;
        }

        /// <summary>Answers Mono's open or save file dialog with a file name, as a user types it and presses the dialog's button.</summary>
        public static void ChooseFile(Form dialog, string path)
        {
            var label = dialog.Controls.Cast<Control>().First(c => c.Text == "File name:");
            dialog.Controls.OfType<ComboBox>().OrderBy(c => Math.Abs(c.Top - label.Top)).First().Text = path;
            ((Button)dialog.AcceptButton).PerformClick();
        }

        /// <summary>Presses the dialog's button that shows this text (a MessageBox's "OK", "Cancel", ...).</summary>
        public static void Press(Form dialog, string button) =>
            dialog.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();

        /// <summary>The message of Mono's MessageBox form.</summary>
        public static string Message(Form dialog) => Get<string>(dialog, "msgbox_text");

        /// <summary>All the texts a dialog shows, its title and its controls' texts.</summary>
        public static string Texts(Control control) =>
            control.Text + "\n" + string.Join("\n", control.Controls.Cast<Control>().Select(Texts));
    }
}
