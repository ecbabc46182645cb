/*
 * Set request pairing memo content (item, six parameters, optional number, onlyOne flag, drive ID)
 * with protocol, deletion method, server address and file access timeout settings; unlike the
 * other requests it is public.
 */
namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    ///  BESキュー保守情報セット機能のリクエスト
    /// </summary>
    public class ServerProcMemoSet 
    {
        public ServerProcMemoItem   item;
        public bool             onlyOne;
        public string           param1;
        public string           param2;
        public string           param3;
        public string           param4;
        public string           param5;
        public string           param6;
        public long?            number; 
        public int              driveID;

        public Protocol         protocol;
        public DeletionMethod   deletetype;
        public string           serveraddress;
        public FileAccessTimeout    filetimeout;
    }
}
