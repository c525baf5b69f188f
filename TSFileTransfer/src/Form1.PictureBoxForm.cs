/*
 * Shows a bitmap in a borderless window sized exactly to the image and centred on the primary
 * screen's working area. When the form loads it starts MouseHook and subscribes to its MouseAction
 * event, so the next such event closes the window. Closing stops the hook and raises
 * FormClosedHandler. Form1 uses that event to clear its reference, so a later double-click opens a
 * fresh viewer instead of reusing a closed one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TSFileTransfer
{
    public partial class Form1
    {
        public class PictureBoxForm : Form
        {
            public delegate void ClosedEventHandler(object sender);
            public delegate void ItemClickedEventHandler(object sender);

            public event ItemClickedEventHandler ItemClicked;
            public event ClosedEventHandler FormClosedHandler;

            private PictureBox pictureBox;
            private Rectangle formRectangle = new Rectangle();

            /// <summary>
            /// Client size and picture box size both equal the bitmap's size, so the image shows at
            /// 1:1 with no stretching or cropping. With no border, the form's outer size matches
            /// too.
            /// </summary>
            public PictureBoxForm(Bitmap bmp)
            {
                FormBorderStyle = FormBorderStyle.None;

                pictureBox = new PictureBox();
                pictureBox.Location = new Point(0, 0);
                pictureBox.Size = new Size(bmp.Width, bmp.Height);
                ClientSize = new Size(bmp.Width, bmp.Height);
                this.Controls.Add(pictureBox);
                pictureBox.Image = bmp;
            }

            protected override void OnLoad(EventArgs e)
            {
                base.OnLoad(e);

                MouseHook.Start();
                MouseHook.MouseAction += new EventHandler(MouseHook_MouseAction);

                formRectangle = this.Bounds;

                StartPosition = FormStartPosition.Manual;
                // Centres against the primary screen's working area. Example: a 240x320 image on a
                // 1920x1040 working area is placed at ((1920-240)/2, (1040-320)/2) = (840, 360).
                this.Location = new Point((Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2,
                                          (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2);
            }

            private void MouseHook_MouseAction(object sender, EventArgs e)
            {
                Close();
            }

            protected override void OnClosed(EventArgs e)
            {
                base.OnClosed(e);

                MouseHook.stop();

                if (FormClosedHandler != null)
                {
                    FormClosedHandler(this);
                }
            }
        }
    }
}
