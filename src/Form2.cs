/*
 * A dialog that asks for either a row number or a note text, depending on the type given to the
 * constructor. When OK is pressed, it passes the answer to the TransfEvent subscribers and then
 * closes. Cancel, or Escape through CancelButton, closes it without raising the event.
 */
using System;
using System.Windows.Forms;

namespace FreeAT
{
    /// <summary>
    /// type: 0 插入行, 1 移除行, 2 修改注释; num: 行号; msg: 注释
    /// </summary>
    public delegate void TransfDelegate(int type, int num, string msg);
    public partial class Form2 : Form
    {
        public event TransfDelegate TransfEvent;
        int Type;
        int Num;
        /// <summary>
        /// The type value indexes titles directly, so only 0, 1 and 2 are valid; any other value
        /// throws IndexOutOfRangeException here.
        /// </summary>
        public Form2(bool languageTag, int type, int num, string text)
        {
            InitializeComponent();
            Type = type;
            Num = num;
            string[] titles = languageTag ? new string[] { "插入行", "移除行", "修改注释" } : new string[] { "Insert row", "Remove row", "Edit note" };
            Text = titles[type];
            lblInput.Text = type == 2 ? (languageTag ? "注释" : "Note") : (languageTag ? "行号(0-59)" : "Row (0-59)");
            btnOK.Text = languageTag ? "确定" : "OK";
            btnCancel.Text = languageTag ? "取消" : "Cancel";
            nudRow.Visible = type != 2;
            txtNotes.Visible = type == 2;
            txtNotes.Text = text;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // For a note, the row given to the constructor goes back unchanged along with the
            // edited text. For an insert or remove, the chosen row replaces Num and the message is
            // empty; the designer's Maximum keeps that row between 0 and 59.
            if (Type == 2)
            {
                TransfEvent?.Invoke(Type, Num, txtNotes.Text);
            }
            else
            {
                TransfEvent?.Invoke(Type, (int)nudRow.Value, "");
            }
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
