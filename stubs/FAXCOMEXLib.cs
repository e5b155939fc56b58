// 代替部品（スタンドイン）: FAXCOMEXLib（Windows の FAX サービス）。
// 受信・送信アーカイブはフォルダで、環境変数 FAX_ARCHIVE（既定は共通アプリケーションデータの
// Microsoft\Windows NT\MSFax）の下の Inbox と SentItems に、FAX ごとに「FAXID.tif」が置かれる。
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace FAXCOMEXLib
{
    public class FaxServer
    {
        public FaxAccount CurrentAccount { get; private set; }

        /// <summary>
        /// bstrServerName is ignored and no service is contacted, whereas the real
        /// FaxServer.Connect connects to the named server, or the local one when the name is empty.
        /// </summary>
        public void Connect(string bstrServerName)
        {
            string root = Environment.GetEnvironmentVariable("FAX_ARCHIVE");
            if (string.IsNullOrEmpty(root))
            {
                root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Microsoft", "Windows NT", "MSFax");
            }
            CurrentAccount = new FaxAccount(root);
        }

        public void Disconnect()
        {
            CurrentAccount = null;
        }
    }

    public class FaxAccount
    {
        internal FaxAccount(string root)
        {
            Folders = new FaxAccountFolders(root);
        }

        public FaxAccountFolders Folders { get; private set; }
    }

    public class FaxAccountFolders
    {
        internal FaxAccountFolders(string root)
        {
            IncomingArchive = new FaxAccountIncomingArchive(Path.Combine(root, "Inbox"));
            OutgoingArchive = new FaxAccountOutgoingArchive(Path.Combine(root, "SentItems"));
        }

        public FaxAccountIncomingArchive IncomingArchive { get; private set; }

        public FaxAccountOutgoingArchive OutgoingArchive { get; private set; }
    }

    public class FaxArchive
    {
        private readonly string folder;

        internal FaxArchive(string folder) { this.folder = folder; }

        /// <summary>
        /// Does nothing here, whereas the real archive Refresh reloads the archive object's
        /// information from the fax server.
        /// </summary>
        public void Refresh() { }

        internal FaxMessage find(string bstrMessageId)
        {
            string tiff = Path.Combine(folder, bstrMessageId + ".tif");
            if (!File.Exists(tiff))
            {
                // FAX サービスと同じく、アーカイブにない ID は COM エラー（ファイルが見つからない）になる
                throw new COMException("The system cannot find the file specified. (" + bstrMessageId + ")", unchecked((int)0x80070002));
            }
            return new FaxMessage(tiff);
        }
    }

    public class FaxAccountIncomingArchive : FaxArchive
    {
        internal FaxAccountIncomingArchive(string folder) : base(folder) { }

        public IFaxIncomingMessage GetMessage(string bstrMessageId) { return find(bstrMessageId); }
    }

    public class FaxAccountOutgoingArchive : FaxArchive
    {
        internal FaxAccountOutgoingArchive(string folder) : base(folder) { }

        public IFaxOutgoingMessage GetMessage(string bstrMessageId) { return find(bstrMessageId); }
    }

    public interface IFaxIncomingMessage
    {
        void CopyTiff(string bstrTiffPath);
    }

    public interface IFaxOutgoingMessage
    {
        void CopyTiff(string bstrTiffPath);
    }

    public class FaxMessage : IFaxIncomingMessage, IFaxOutgoingMessage
    {
        private readonly string tiff;

        internal FaxMessage(string tiff) { this.tiff = tiff; }

        public void CopyTiff(string bstrTiffPath)
        {
            File.Copy(tiff, bstrTiffPath, true);
        }
    }
}
