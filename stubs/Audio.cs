// 代替部品（スタンドイン）: Microsoft.VisualBasic.Devices.Audio（サウンド装置。Debian の Mono には
// Microsoft.VisualBasic.dll がない）。再生するファイルをコンソールに書くだけで、音は出さない。
using System;

namespace Microsoft.VisualBasic
{
    public enum AudioPlayMode
    {
        WaitToComplete = 0,
        Background = 1,
        BackgroundLoop = 2
    }
}

namespace Microsoft.VisualBasic.Devices
{
    public class Audio
    {
        /// <summary>
        /// WaitToComplete returns at once here; the real Audio waits.
        /// </summary>
        public void Play(string location, AudioPlayMode playMode)
        {
            Console.WriteLine("[再生] " + location + " (" + playMode + ")");
        }

        public void Stop()
        {
            Console.WriteLine("[再生停止]");
        }
    }
}
