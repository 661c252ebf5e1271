/*
 * Two in-process start tests, driven through Ui: one begins with no config or list files and
 * checks the defaults written to disk and shown in the form. The other seeds a config with one
 * invalid value and checks that the whole config falls back to defaults while the existing list
 * file is kept. Every form goes back to Ui.Stop in a finally block, so a failing assertion still
 * ends the form.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace FreeAT.Tests
{
    public class StartTests
    {
        [Fact]
        public void FirstStartWritesDefaultsAndLoadsThem()
        {
            var form = Ui.Start();
            try
            {
                // The window title carries version 1.1.1, the same version the update test serves
                // as 1.1.1.0.
                Assert.Equal("FreeAT(V1.1.1)", form.Text);
                string cfg = File.ReadAllText(Ui.ConfigFile);
                Assert.Contains("[SerialPort]", cfg);
                Assert.Contains("BaudRate=115200", cfg);
                Assert.Contains("Language=Chinese", cfg);
                // The list file is expected to exist after the first start and to hold a command
                // whose text the form shows in row 0.
                Assert.Contains("<Text>Telvitor</Text>", File.ReadAllText(Ui.ListFile));
                Assert.Equal("115200", Ui.Get<ComboBox>(form, "cboBaudRate").Text);
                Assert.Equal("None", Ui.Get<ComboBox>(form, "cboParity").Text);
                Assert.Equal("1000", Ui.Get<TextBox>(form, "txtSendcycle").Text);
                Assert.Equal("Default.ini", Ui.Get<TextBox>(form, "txtListFileName").Text);
                var pnlCmdList = Ui.Get<Panel>(form, "pnlCmdList");
                Assert.Equal(60, pnlCmdList.Controls.Count);
                // Row index 0 is the first command of the list, as the panel shows it.
                Assert.Equal("Telvitor", Ui.Row<TextBox>(form, "CmdText", 0).Text);
            }
            finally
            {
                Ui.Stop(form);
            }
        }

        [Fact]
        public void BadConfigValueIsReplacedByDefaults()
        {
            string list = Path.Combine(Path.GetTempPath(), "freeat-own-list.ini");
            const string own = "<CmdList><Cmd Number=\"0\"><Choice>true</Choice><Text>AT</Text></Cmd></CmdList>";
            // The list gets a full command entry, with Enter, Hex, Notes and Delay after Text, so
            // that it loads; the shorter own text is later used as a list that fails to parse.
            File.WriteAllText(Ui.ListFile, own.Replace("</Text>", "</Text><Enter>false</Enter><Hex>false</Hex><Notes>n</Notes><Delay>100</Delay>"));
            // Language=English is valid, but the assertions below expect Chinese, so one bad value
            // such as RTS=maybe makes the whole config revert to defaults.
            File.WriteAllText(Ui.ConfigFile, "[BasicParm]\nLanguage=English\n[SerialPort]\nRTS=maybe\n");
            var form = Ui.Start(fresh: false);
            try
            {
                string cfg = File.ReadAllText(Ui.ConfigFile);
                Assert.Contains("RTS=false", cfg);
                Assert.Contains("Language=Chinese", cfg);
                Assert.False(Ui.Get<CheckBox>(form, "chkRts").Checked);
                // The Chinese caption follows from the restored default language.
                Assert.Equal("打开串口", Ui.Get<Button>(form, "bntOpenSerialPort").Text);
                Assert.Equal("AT", Ui.Row<TextBox>(form, "CmdText", 0).Text); // Default.ini is kept, not made anew

                // a command list file named in FreeAT.cfg that fails to parse stays as it is; Default.ini, as it is, is loaded
                Ui.Stop(form);
                File.WriteAllText(list, own);
                // Inserts the list path right after the key, which points the command list at the
                // own file.
                File.WriteAllText(Ui.ConfigFile, cfg.Replace("ListCfgFileUrl=", "ListCfgFileUrl=" + list));
                form = Ui.Start(fresh: false);
                // The file that failed to parse must be left byte for byte as it was written.
                Assert.Equal(own, File.ReadAllText(list));
                Assert.Equal("Default.ini", Ui.Get<TextBox>(form, "txtListFileName").Text);
                Assert.Equal("AT", Ui.Row<TextBox>(form, "CmdText", 0).Text);
            }
            finally
            {
                Ui.Stop(form);
                // Runs in finally, so no temp file is left after a failure; File.Delete does not
                // throw when the file is missing.
                File.Delete(list);
            }
        }
    }
}
