using System;
using System.Drawing;
using System.Windows.Forms;

namespace VeldeRel
{
    /// <summary>
    /// An IPv4 address box: four number fields joined by dots. Text reads and sets the whole
    /// address ("" while every field is empty); IPTextValueChanged is raised when a field changes.
    /// </summary>
    public class IPTxtBox : UserControl
    {
        private readonly TextBox[] octets = new TextBox[4];

        public event EventHandler IPTextValueChanged;

        public IPTxtBox()
        {
            int x = 0;
            for (int i = 0; i < octets.Length; i++)
            {
                if (i > 0)
                {
                    Label dot = new Label();
                    dot.Text = ".";
                    dot.AutoSize = true;
                    dot.Location = new Point(x, 2);
                    Controls.Add(dot);
                    x += 8;
                }
                TextBox box = new TextBox();
                box.BorderStyle = BorderStyle.None;
                box.MaxLength = 3;
                box.Width = 20;
                box.TextAlign = HorizontalAlignment.Center;
                box.Location = new Point(x, 2);
                box.KeyPress += Octet_KeyPress;
                box.TextChanged += Octet_TextChanged;
                box.KeyDown += (s, e) => OnKeyDown(e);
                octets[i] = box;
                Controls.Add(box);
                x += 22;
            }
        }

        public override string Text
        {
            get
            {
                foreach (TextBox box in octets)
                {
                    if (box.Text.Length > 0)
                    {
                        return string.Join(".", Array.ConvertAll(octets, b => b.Text));
                    }
                }
                return "";
            }
            set
            {
                string[] parts = (value ?? "").Split('.');
                for (int i = 0; i < octets.Length; i++)
                {
                    octets[i].Text = i < parts.Length ? parts[i] : "";
                }
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            octets[0].Focus();
        }

        private void Octet_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox box = (TextBox)sender;
            int index = Array.IndexOf(octets, box);
            if (e.KeyChar == '.')
            {
                // A dot moves on to the next field.
                if (index < octets.Length - 1)
                {
                    octets[index + 1].Focus();
                }
                e.Handled = true;
            }
            else if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void Octet_TextChanged(object sender, EventArgs e)
        {
            TextBox box = (TextBox)sender;
            int index = Array.IndexOf(octets, box);
            if (box.Text.Length == box.MaxLength && box.Focused && index < octets.Length - 1)
            {
                octets[index + 1].Focus();
            }
            if (IPTextValueChanged != null)
            {
                IPTextValueChanged(this, EventArgs.Empty);
            }
        }
    }
}
