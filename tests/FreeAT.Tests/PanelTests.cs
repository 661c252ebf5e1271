/*
 * Tests the command-list panel of the main window. It covers hiding the panel, the per-row hex
 * toggle, note editing through Form2, inserting and removing rows, and saving, clearing and
 * reopening list files. It also covers select-all and the refusal of a file that holds no list.
 * Dialogs are answered with the Chinese button texts, because the window starts in Chinese.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FreeAT.Tests
{
    public class PanelTests
    {
        /// <summary>
        /// Joins the five controls of all 60 rows into one string, so a whole panel state can be
        /// compared with a single Equal.
        /// </summary>
        static string Rows(Form form) => string.Join("|", Enumerable.Range(0, 60).Select(i =>
            $"{Ui.Row<CheckBox>(form, "CmdChoice", i).Checked},{Ui.Row<TextBox>(form, "CmdText", i).Text},{Ui.Row<CheckBox>(form, "CmdHex", i).Checked},{Ui.Row<Button>(form, "CmdNotes", i).Text},{Ui.Row<TextBox>(form, "CmdDelay", i).Text}"));

        /// <summary>Clicks a panel link that opens Form2 (type 0 or 1) and answers it with row n.</summary>
        static void AskRow(Form form, string handler, int n)
        {
            // 确定 is Form2's OK text in Chinese. Setting Value above 59 would throw
            // ArgumentOutOfRangeException, because nudRow's Maximum is 59.
            using (Ui.Answer(d => { Ui.Get<NumericUpDown>(d, "nudRow").Value = n; Ui.Press(d, "确定"); }))
                Ui.Click(form, handler);
        }

        /// <summary>Clicks a button that opens a file dialog, chooses path, and returns the message box text that follows.</summary>
        static string FileThenMessage(Form form, string handler, string path)
        {
            string msg = null;
            Timer next = null;
            // The message-box handler is set up from within the file dialog's handler, before the
            // file is chosen, because the message appears only after that dialog closes. msg stays
            // null if no message box appears.
            using (Ui.Answer(d => { next = Ui.Answer(m => { msg = Ui.Message(m); Ui.Press(m, "OK"); }); Ui.ChooseFile(d, path); }))
                Ui.Click(form, handler);
            next?.Dispose();
            return msg;
        }

        [Fact]
        public void PanelHidesAndShowsRowHexConvertsAndNotesAreEdited()
        {
            var form = Ui.Start();
            try
            {
                var chkCmdPanel = Ui.Get<CheckBox>(form, "chkCmdPanel");
                var pnlCmdParm = Ui.Get<Panel>(form, "pnlCmdParm");
                int width = form.Width;
                chkCmdPanel.Checked = false;
                Assert.False(pnlCmdParm.Visible);
                // Hiding the panel narrows the window by exactly the panel's width, and showing it
                // again restores the old width.
                Assert.Equal(width - pnlCmdParm.Width, form.Width);
                chkCmdPanel.Checked = true;
                Assert.True(pnlCmdParm.Visible);
                Assert.Equal(width, form.Width);

                var text = Ui.Row<TextBox>(form, "CmdText", 3);
                var hex = Ui.Row<CheckBox>(form, "CmdHex", 3);
                text.Text = "AT";
                hex.Checked = true;
                // Ticking hex rewrites the row text as hex pairs with trailing spaces, and
                // unticking converts it back to characters.
                Assert.Equal("41 54 ", text.Text);
                hex.Checked = false;
                Assert.Equal("AT", text.Text);

                var note = Ui.Row<Button>(form, "CmdNotes", 3);
                var dbl = new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0);
                // Double-clicking a row's text box opens Form2 as a note editor titled 修改注释; OK
                // copies the typed text onto that row's note button.
                string title = null;
                using (Ui.Answer(d => { title = d.Text; Ui.Get<TextBox>(d, "txtNotes").Text = "Query ID"; Ui.Press(d, "确定"); }))
                    Ui.Call(text, "OnMouseDoubleClick", dbl);
                Assert.Equal("修改注释", title);
                Assert.Equal("Query ID", note.Text);
                // Cancel must keep the old note, even though the dialog's text box was changed.
                using (Ui.Answer(d => { Ui.Get<TextBox>(d, "txtNotes").Text = "other"; Ui.Press(d, "取消"); }))
                    Ui.Call(text, "OnMouseDoubleClick", dbl);
                Assert.Equal("Query ID", note.Text);
            }
            finally
            {
                Ui.Stop(form);
            }
        }

        [Fact]
        public void ListRowsAreInsertedRemovedSavedClearedAndOpened()
        {
            string file = Path.Combine(Path.GetTempPath(), "freeat-panel-test.ini");
            File.Delete(file);
            var form = Ui.Start();
            try
            {
                string Text(int i) => Ui.Row<TextBox>(form, "CmdText", i).Text;
                string row1 = Text(1), row2 = Text(2);
                Ui.Row<TextBox>(form, "CmdText", 58).Text = "last";
                Ui.Row<TextBox>(form, "CmdText", 59).Text = "end";
                AskRow(form, "lklInsert_LinkClicked", 1);
                // Inserting at row 1 shifts rows 1 onward down by one and leaves a blank row with
                // the default note 无注释. With only 60 rows, row 59's old text "end" drops out and
                // row 58's "last" moves to 59.
                Assert.Equal(new[] { "Telvitor", "", row1, row2 }, Enumerable.Range(0, 4).Select(Text));
                Assert.Equal("无注释", Ui.Row<Button>(form, "CmdNotes", 1).Text);
                Assert.Equal("last", Text(59));
                AskRow(form, "lklDelete_LinkClicked", 0);
                // Removing row 0 shifts every row up by one, so "last" returns to row 58 and row
                // 59 comes back blank.
                Assert.Equal(new[] { "", row1, row2 }, Enumerable.Range(0, 3).Select(Text));
                Assert.Equal("last", Text(58));
                Assert.Equal("", Text(59));

                Ui.Row<TextBox>(form, "CmdText", 3).Text = "AT";
                Ui.Row<CheckBox>(form, "CmdHex", 3).Checked = true;
                // Save As reports 保存成功 and shows the chosen file's name without its folder.
                Assert.Equal("保存成功", FileThenMessage(form, "btnListFileSaveAs_Click", file));
                Assert.Equal(Path.GetFileName(file), Ui.Get<TextBox>(form, "txtListFileName").Text);
                Ui.Row<Button>(form, "CmdNotes", 3).Text = "hello";
                using (Ui.Answer(m => Ui.Press(m, "OK")))
                    Ui.Click(form, "btnListFileSave_Click");
                // Save writes to the same file without asking, storing notes as Notes elements;
                // saved is the state that reopening must reproduce.
                Assert.Contains("<Notes>hello</Notes>", File.ReadAllText(file));
                string saved = Rows(form);

                Ui.Click(form, "bntListFileClaer_Click");
                Assert.All(Enumerable.Range(0, 60), i => Assert.Equal("", Text(i)));
                Assert.Equal("", Ui.Get<TextBox>(form, "txtListFileName").Text);

                using (Ui.Answer(d => Ui.ChooseFile(d, file)))
                    Ui.Click(form, "btnListOpen_Click");
                Assert.Equal(saved, Rows(form));
                // Row 3 is restored still in its hex form.
                Assert.Equal("41 54 ", Text(3));

                var all = Ui.Get<CheckBox>(form, "choSelectAll");
                all.Checked = true;
                Assert.All(Enumerable.Range(0, 60), i => Assert.True(Ui.Row<CheckBox>(form, "CmdChoice", i).Checked));
                all.Checked = false;
                Assert.All(Enumerable.Range(0, 60), i => Assert.False(Ui.Row<CheckBox>(form, "CmdChoice", i).Checked));
            }
            finally
            {
                Ui.Stop(form);
                File.Delete(file);
            }
        }

        [Fact]
        public void OpeningAFileThatIsNoListSaysSoAndKeepsTheRows()
        {
            string file = Path.Combine(Path.GetTempPath(), "freeat-panel-bad.ini");
            // This is valid INI, but with only a SerialPort section it holds no command list.
            File.WriteAllText(file, "[SerialPort]\nBaudRate=9600\n");
            var form = Ui.Start();
            try
            {
                string rows = Rows(form);
                Assert.Equal("配置文件信息错误", FileThenMessage(form, "btnListOpen_Click", file));
                Ui.Click(form, "tsmEnglish_Click");
                Assert.Equal("File error.", FileThenMessage(form, "btnListOpen_Click", file));
                // Both refusals, first in Chinese and then in English, leave the rows and the
                // Default.ini name as they were.
                Assert.Equal(rows, Rows(form));
                Assert.Equal("Default.ini", Ui.Get<TextBox>(form, "txtListFileName").Text);
            }
            finally
            {
                Ui.Stop(form);
                File.Delete(file);
            }
        }
    }
}
