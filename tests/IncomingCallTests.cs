/*
 * Covers what happens when a call arrives: the tyakushin_rireki log, the ring sound, speech and
 * countdown, the window position setting and the tray icon. Each test creates the popup through
 * show, which mirrors startup. Effects are observed through the database, private fields read by
 * reflection, or text the sound and speech layer writes to standard output.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Xunit;
using static Hikari_FAX_Denwa_CTI_Popup.Tests.Popup;

namespace Hikari_FAX_Denwa_CTI_Popup.Tests
{
    public class IncomingCallTests
    {
        [Fact]
        public void 着信が着信履歴に記録され同じ着信日時は更新される()
        {
            // Registers the default receiver line, so calls to it are stored with its
            // representative number and use.
            new_database("INSERT INTO m_gaisen (gaisen_tel, daihyou_tel, youto) VALUES ('0501112222', '0312340000', 'FAX兼用')");
            // Three calls: the first two share one date-time, and the third uses another receiver
            // and time.
            show("0311112222").Dispose();
            show("0322223333").Dispose();
            show("0333334444", "0509999999", "2026/12/10 11:00:00").Dispose();

            DataTable rireki = select("SELECT taiou_bi, tel_no, jikyoku_tel_no, youto, id FROM tyakushin_rireki ORDER BY taiou_bi");
            // Only two rows remain: the second call with the same date-time replaced the first,
            // and the unregistered receiver is logged as itself with use 未登録.
            Assert.Equal(2, rireki.Rows.Count);
            Assert.Equal(new object[] { "2026/12/10 10:00:00", "0322223333", "0312340000", "FAX兼用", 201 }, rireki.Rows[0].ItemArray);
            Assert.Equal(new object[] { "2026/12/10 11:00:00", "0333334444", "0509999999", "未登録", 201 }, rireki.Rows[1].ItemArray);
        }

        [Fact]
        public void 電話に出ると着信音と読み上げとカウントが止まる()
        {
            new_database();
            StringWriter console = new StringWriter();
            TextWriter stdout = Console.Out;
            // Standard output is captured because playback and speech report there; it is restored
            // in finally so later tests write normally.
            Console.SetOut(console);
            try
            {
                using (PopMain form = show())
                {
                    Assert.True(get<Timer>(form, "timer1").Enabled);
                    // The button counts down from the Tyakushin_Time setting, which new_database
                    // sets to 30.
                    Assert.Equal("電話に出る（30）", get<Button>(form, "btn_nokori").Text);
                    press(form, "btn_nokori");

                    Assert.False(get<Button>(form, "btn_nokori").Visible);
                    Assert.False(get<Timer>(form, "timer1").Enabled);
                    // d_timer holds the remaining count, and answering sets it to 0.
                    Assert.Equal(0, get<int>(form, "d_timer"));
                }
            }
            finally
            {
                Console.SetOut(stdout);
            }
            Assert.Contains("[再生] tyakushin.wav (BackgroundLoop)", console.ToString());
            Assert.Contains("[再生停止]", console.ToString());
            Assert.Contains("[読み上げ停止]", console.ToString());
        }

        [Fact]
        public void カウントが0になると電話に出ると同じく止まる()
        {
            new_database();
            // A one-second countdown lets the timer reach zero well within the five-second wait
            // below.
            Properties.Settings.Default.Tyakushin_Time = 1;
            using (PopMain form = show())
            {
                DateTime end = DateTime.Now.AddSeconds(5);
                // Pumps messages so timer1 can tick; the loop ends when the button hides or after
                // five seconds.
                while (get<Button>(form, "btn_nokori").Visible && DateTime.Now < end)
                {
                    Application.DoEvents();
                }
                Assert.False(get<Button>(form, "btn_nokori").Visible);
                Assert.False(get<Timer>(form, "timer1").Enabled);
            }
        }

        [Fact]
        public void ポップアップは設定の位置に出る()
        {
            new_database();
            // The setting is restored in finally because settings outlive a single test.
            Properties.Settings.Default.Popup_Position = "3";
            try
            {
                using (PopMain form = show())
                {
                    Assert.Equal(0, form.Left);
                    Assert.Equal(7, form.Top);
                }
            }
            finally
            {
                Properties.Settings.Default.Popup_Position = "0";
            }
        }

        [Fact]
        public void 通知アイコンのクリックでbformを閉じてアイコンを隠す()
        {
            new_database();
            using (PopMain form = show())
            {
                NotifyIcon icon = get<NotifyIcon>(form, "notifyIcon1");
                Assert.True(icon.Visible);
                // A plain form is put into the private bform field so the click handler has a form
                // to close.
                Form bform = new Form();
                bform.Show();
                typeof(PopMain).GetField("bform", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(form, bform);
                // OnClick is raised directly because NotifyIcon clicks otherwise come only from
                // the mouse.
                raise(icon, "OnClick", EventArgs.Empty);

                Assert.True(bform.IsDisposed);
                Assert.False(icon.Visible);
            }
        }
    }
}
