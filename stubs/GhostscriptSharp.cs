// 代替部品: GhostscriptSharp（Windows の gsdll32.dll を呼ぶラッパー）。
// 同じ呼び出しを Debian の Ghostscript（gs コマンド）に渡し、指定ページを JPEG に描く。
using System;
using System.Diagnostics;
using System.IO;

namespace GhostscriptSharp
{
    public static class GhostscriptWrapper
    {
        public static void GeneratePageThumb(string inputPath, string outputPath, int page, int dpix, int dpiy)
        {
            GeneratePageThumb(inputPath, outputPath, page, dpix, dpiy, 0, 0);
        }

        public static void GeneratePageThumb(string inputPath, string outputPath, int page, int dpix, int dpiy, int width, int height)
        {
            string args = "-q -dSAFER -dBATCH -dNOPAUSE -sDEVICE=jpeg -dFirstPage=" + page + " -dLastPage=" + page +
                          " -r" + dpix + "x" + dpiy;
            if (width > 0 && height > 0)
            {
                args += " -g" + width + "x" + height + " -dPDFFitPage";
            }
            args += " -sOutputFile=\"" + unix_path(outputPath) + "\" \"" + unix_path(inputPath) + "\"";

            // Starts the gs program found through PATH as a separate process instead of calling
            // the Ghostscript library in process, so gs must be installed.
            ProcessStartInfo psi = new ProcessStartInfo("gs", args);
            psi.UseShellExecute = false;
            psi.RedirectStandardError = true;
            using (Process p = Process.Start(psi))
            {
                string err = p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0)
                {
                    throw new ApplicationException("Ghostscript: " + err.Trim());
                }
            }
        }

        private static string unix_path(string path)
        {
            return Path.DirectorySeparatorChar == '/' ? path.Replace('\\', '/') : path;
        }
    }
}
