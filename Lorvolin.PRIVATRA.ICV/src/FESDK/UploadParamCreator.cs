/*
 * Base for the three upload parameter creators. The static Create method lets
 * UploadParamCreatorFactory pick a subclass and then calls CreateParam. CreateParam fills an
 * UploadParam through virtual hooks, of which the subclasses shown override only CreateUniqueId.
 * The constructor checks the shared preconditions once, so the hooks and overrides can rely on
 * them.
 */
using System;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    public abstract class UploadParamCreator
    {
        protected StreamFiles _uploadFiles;
        protected long[] _sizeList;
        protected IVpuControl _vpuControl;

        public UploadParamCreator(StreamFiles uploadFiles, long[] sizeList, IVpuControl vpuControl)
        {
            if (uploadFiles == null || sizeList == null)
            {
                throw new ArgumentNullException();
            }
            // Later code relies on these checks; RestFailUploadParamCreator, for example, reads
            // FolderInfos[0] unguarded.
            if (!uploadFiles.IsMk25Files || uploadFiles.FolderInfos == null || uploadFiles.FolderInfos.Count == 0)
            {
                throw new ArgumentException("Invalid Object", "uploadFiles");
            }
            // Sizes must pair one-to-one with upload files; for example, three upload files need
            // exactly three sizes.
            if (uploadFiles.GetFileListForUpload().Length != sizeList.Length)
            {
                throw new ArgumentException("Unmatch list length");
            }
            this._uploadFiles = uploadFiles;
            this._sizeList = sizeList;
            _vpuControl = vpuControl;
        }

        public static UploadParam Create(StreamFiles uploadFiles, long[] sizelist, IVpuControl vpuControl)
        {
            return UploadParamCreatorFactory.CreateCreator(uploadFiles, sizelist, vpuControl).CreateParam();
        }

        protected UploadParam CreateParam()
        {
            // Object initializer members run in the order written, so CreateUniqueId runs last; if
            // it throws, the other values have already been computed and no UploadParam is
            // returned.
            return new UploadParam()
            {
                FileList = CreateFileList(),
                SizeList = CreateSizeList(),
                OnlyUpload = CreateOnlyUpload(),
                IsDivided = CreateIsDivided(),
                UniqueId = CreateUniqueId()
            };
        }
        

        protected abstract string CreateUniqueId();

        protected virtual string[] CreateFileList()
        {
            return _uploadFiles.GetFileListForUpload();
        }
        protected virtual long[] CreateSizeList()
        {
            return _sizeList;
        }
        protected virtual bool CreateOnlyUpload()
        {
            // OnlyUpload mirrors the RestorationFailure flag of the upload files.
            return _uploadFiles.RestorationFailure;
        }

        /// <summary>
        /// Only DividedType.Divided yields true; Combined and every other value yield false.
        /// </summary>
        protected virtual bool CreateIsDivided()
        {
            if (DividedType.Divided != _uploadFiles.DividedType)
            {
                return false;
            }
            return true;
        }
    }
}
