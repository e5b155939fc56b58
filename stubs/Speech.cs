// 代替部品（スタンドイン）: System.Speech.Synthesis.SpeechSynthesizer（Windows の音声合成、つまり音声装置）。
// 読み上げる文をコンソールに書くだけで、音は出さない。
using System;

namespace System.Speech.Synthesis
{
    public class SpeechSynthesizer : IDisposable
    {
        public void SpeakAsync(string textToSpeak)
        {
            Console.WriteLine("[読み上げ] " + textToSpeak);
        }

        public void SpeakAsyncCancelAll()
        {
            Console.WriteLine("[読み上げ停止]");
        }

        /// <summary>
        /// Releases nothing, while the Windows class frees its synthesizer resources here.
        /// </summary>
        public void Dispose() { }
    }
}
