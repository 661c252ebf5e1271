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
                Assert.Equal("FreeAT(V1.1.1)", form.Text);
                string cfg = File.ReadAllText(Ui.ConfigFile);
                Assert.Contains("[SerialPort]", cfg);
                Assert.Contains("BaudRate=115200", cfg);
                Assert.Contains("Language=Chinese", cfg);
                Assert.Contains("<Text>Telvitor</Text>", File.ReadAllText(Ui.ListFile));
                Assert.Equal("115200", Ui.Get<ComboBox>(form, "cboBaudRate").Text);
                Assert.Equal("None", Ui.Get<ComboBox>(form, "cboParity").Text);
                Assert.Equal("1000", Ui.Get<TextBox>(form, "txtSendcycle").Text);
                Assert.Equal("Default.ini", Ui.Get<TextBox>(form, "txtListFileName").Text);
                var pnlCmdList = Ui.Get<Panel>(form, "pnlCmdList");
                Assert.Equal(60, pnlCmdList.Controls.Count);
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
            File.Delete(Ui.ListFile);
            File.WriteAllText(Ui.ConfigFile, "[BasicParm]\nLanguage=English\n[SerialPort]\nRTS=maybe\n");
            var form = Ui.Start(fresh: false);
            try
            {
                string cfg = File.ReadAllText(Ui.ConfigFile);
                Assert.Contains("RTS=false", cfg);
                Assert.Contains("Language=Chinese", cfg);
                Assert.False(Ui.Get<CheckBox>(form, "chkRts").Checked);
                Assert.Equal("打开串口", Ui.Get<Button>(form, "bntOpenSerialPort").Text);
            }
            finally
            {
                Ui.Stop(form);
            }
        }
    }
}
