using System;
using System.Drawing;
using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>
    /// Lays out the console's and the plug-ins' plain dialogs (written in code: no designer file
    /// of theirs exists): a fixed dialog frame, labels and buttons placed top to bottom.
    /// </summary>
    public static class DialogLayout
    {
        public static void Frame(Form frm, string strTitle, int intWidth, int intHeight)
        {
            frm.Text = strTitle;
            frm.ClientSize = new Size(intWidth, intHeight);
            frm.FormBorderStyle = FormBorderStyle.FixedDialog;
            frm.MaximizeBox = false;
            frm.MinimizeBox = false;
            frm.StartPosition = FormStartPosition.CenterParent;
            frm.ShowInTaskbar = false;
        }

        public static Label Label(Form frm, string strName, string strText, int intX, int intY, int intWidth)
        {
            Label lbl = new Label();
            lbl.Name = strName;
            lbl.Text = strText;
            lbl.Location = new Point(intX, intY);
            lbl.Size = new Size(intWidth, 20);
            frm.Controls.Add(lbl);
            return lbl;
        }

        public static TextBox TextBox(Control parent, string strName, int intX, int intY, int intWidth)
        {
            TextBox txt = new TextBox();
            txt.Name = strName;
            txt.Location = new Point(intX, intY);
            txt.Width = intWidth;
            parent.Controls.Add(txt);
            return txt;
        }

        public static CheckBox CheckBox(Control parent, string strName, string strText, int intX, int intY, int intWidth)
        {
            CheckBox chk = new CheckBox();
            chk.Name = strName;
            chk.Text = strText;
            chk.SetBounds(intX, intY, intWidth, 22);
            parent.Controls.Add(chk);
            return chk;
        }

        public static Button Button(Control parent, string strName, string strText, DialogResult result, int intX, int intY)
        {
            Button btn = new Button();
            btn.Name = strName;
            btn.Text = strText;
            btn.DialogResult = result;
            btn.Location = new Point(intX, intY);
            btn.Size = new Size(80, 25);
            parent.Controls.Add(btn);
            return btn;
        }

        /// <summary>A message dialog: the text and one OK button.</summary>
        public static void Message(Form frm, string strTitle, string strText)
        {
            Frame(frm, strTitle, 420, 130);
            Label lbl = Label(frm, "lblMessage", strText, 12, 12, 396);
            lbl.Height = 70;
            frm.AcceptButton = Button(frm, "btnOK", "OK", DialogResult.OK, 328, 95);
        }

        /// <summary>
        /// OK, which runs its handler (the handler closes the dialog), and Cancel beside it.
        /// </summary>
        public static Button OKCancel(Form frm, EventHandler onOK, int intX, int intY)
        {
            Button btnOK = Button(frm, "btnOK", "OK", DialogResult.None, intX, intY);
            btnOK.Click += onOK;
            frm.AcceptButton = btnOK;
            frm.CancelButton = Button(frm, "btnCancel", "Cancel", DialogResult.Cancel, intX + 86, intY);
            return btnOK;
        }
    }
}
