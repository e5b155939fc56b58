/*
 * Window showing one image, zoomed to fit with its proportions kept, in an 800×600 client area
 * centred on its parent and titled with the file name.
 */
using System.IO;
using System.Windows.Forms;

namespace Hikari_FAX_Denwa_CTI_Popup
{
    /// <summary>
    /// テンプレート画像の表示画面
    /// </summary>
    public class temp_form : Form
    {
        private PictureBox pic_gazou;

        /// <param name="gazou_path">表示する画像のパス</param>
        public temp_form(string gazou_path)
        {
            pic_gazou = new PictureBox();
            pic_gazou.Dock = DockStyle.Fill;
            pic_gazou.SizeMode = PictureBoxSizeMode.Zoom;
            // Set before ImageLocation, so the file loads synchronously right here.
            pic_gazou.WaitOnLoad = true;
            pic_gazou.ImageLocation = gazou_path;
            Controls.Add(pic_gazou);
            ClientSize = new System.Drawing.Size(800, 600);
            StartPosition = FormStartPosition.CenterParent;
            Text = Path.GetFileName(gazou_path);
        }
    }
}
