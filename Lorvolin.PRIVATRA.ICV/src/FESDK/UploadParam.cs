/*
 * Plain holder for the values filled in by UploadParamCreator.CreateParam. SizeList holds the same
 * array the creator was given, not a copy, so changes made through either reference show in both.
 */
namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    public class UploadParam
    {
        private string[] _filelist;
        public string[] FileList
        {
            get { return _filelist; }
            set { _filelist = value; }
        }
        private long[] _sizelist;
        public long[] SizeList
        {
            get { return _sizelist; }
            set { _sizelist = value; }
        }

        private string _uniqueId;
        public string UniqueId
        {
            get { return _uniqueId; }
            set { _uniqueId = value; }
        }

        private bool _onlyUpload;
        public bool OnlyUpload
        {
            get { return _onlyUpload; }
            set { _onlyUpload = value; }
        }

        private bool _isDivided;
        public bool IsDivided
        {
            get { return _isDivided; }
            set { _isDivided = value; }
        }
    }
}
