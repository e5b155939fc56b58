/*
 * Logs a message's caption and text to log4net at a level picked from its icon, then shows it in a
 * modal message box and returns the clicked button.
 */
using System.Windows.Forms;
using log4net;

namespace Hikari_FAX_Denwa_CTI_Popup
{
    /// <summary>
    /// メッセージをログ（log4net）に記録してから、メッセージボックスを表示する
    /// </summary>
    public static class Logs_MessageBox
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(Logs_MessageBox));

        /// <summary>
        /// ログに記録してメッセージボックスを表示する
        /// </summary>
        /// <returns>押されたボタン</returns>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // Exclamation equals Warning and Hand or Stop equal Error, so they log the same; other
            // icons log as Info.
            if (icon == MessageBoxIcon.Error)
            {
                logger.Error(caption + " " + text);
            }
            else if (icon == MessageBoxIcon.Warning)
            {
                logger.Warn(caption + " " + text);
            }
            else
            {
                logger.Info(caption + " " + text);
            }
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }
}
