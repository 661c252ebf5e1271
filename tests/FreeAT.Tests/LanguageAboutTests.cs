/*
 * Checks three things: the English menu item relabels the main window, Help shows the About box
 * followed by an English update log in a modal Form4, and the Chinese item brings the Chinese
 * labels back.
 */
using System.Windows.Forms;
using Xunit;

namespace FreeAT.Tests
{
    public class LanguageAboutTests
    {
        [Fact]
        public void EnglishSwitchesTextsAndAboutShowsCompanyThenEnglishUpdateLog()
        {
            var form = Ui.Start();
            try
            {
                Ui.Click(form, "tsmEnglish_Click");
                Assert.Equal("Open", Ui.Get<Button>(form, "bntOpenSerialPort").Text);
                Assert.Equal("SerialPort Options", Ui.Get<GroupBox>(form, "gbSerialPortCfg").Text);
                var baud = Ui.Get<ComboBox>(form, "cboBaudRate");
                // In English the baud box still shows 115200 and its first item reads Custom; both
                // are checked in one joined string.
                Assert.Equal("115200 Custom", baud.Text + " " + baud.Items[0]);
                string company = null, log = null;
                Form about = null;
                bool modal = false;
                Timer logTimer = null;
                using (Ui.Answer(box =>
                {
                    company = box.Text + ": " + Ui.Message(box);
                    // The handler for the update-log dialog is set up inside the About box's
                    // handler, before OK is pressed, because that dialog appears only once the box
                    // is dismissed. Its captured values are checked after the Help click returns.
                    logTimer = Ui.Answer(dialog =>
                    {
                        about = dialog;
                        log = Ui.Texts(dialog);
                        modal = dialog.Modal;
                        dialog.Close();
                    });
                    Ui.Press(box, "OK");
                }))
                {
                    Ui.Click(form, "tsHelp_Click");
                }
                // The inner handler's Timer lies outside the using block, so it is disposed by
                // hand.
                logTimer.Dispose();
                Assert.StartsWith("About: ShenZhen Telvitor Technology Ltd.", company);
                Assert.IsType<Form4>(about);
                Assert.StartsWith("Version update log\n", log);
                Assert.Contains("V1.1.1", log);
                Assert.Contains("1.Profiles are saved automatically when the software is shut down", log);
                Assert.True(modal);
                Ui.Click(form, "tsmChinese_Click");
                Assert.Equal("打开串口", Ui.Get<Button>(form, "bntOpenSerialPort").Text);
                Assert.Equal("串口设置", Ui.Get<GroupBox>(form, "gbSerialPortCfg").Text);
            }
            finally
            {
                Ui.Stop(form);
            }
        }
    }
}
