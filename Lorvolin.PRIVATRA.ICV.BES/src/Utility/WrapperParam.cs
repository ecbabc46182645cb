/*
 * Gathers connection settings (protocol, deletion type, server address, account, password,
 * file-access timeout) from many different drive and request records into a private Param
 * snapshot, and exposes them through flat read-only properties. Each wrapper holds a source Param
 * and a destination Param. Constructors fill the source side, two-argument constructors or the
 * SetDstParam methods fill the destination side, and CreteFromDstParam turns the destination into
 * the source of a new wrapper. A temporary-file flag and name are kept alongside, independent of
 * both Params.
 */
using System;
using System.Collections.Generic;

namespace Lorvolin.PRIVATRA.ICV.BES.Utility
{
    public class WrapperParam
    {
        /// <summary>
        /// The ?? fallback means source-side properties never dereference null, even if the backing
        /// field were unset.
        /// </summary>
        Param _srcParam { get { return __srcParam ?? new Param(); } }
        public Base.Protocol protocol { get { return _srcParam.protocol; } }
        /// <summary>
        /// DAMDeletionType is exposed as its int value here, so callers compare against numbers
        /// rather than the enum.
        /// </summary>
        public int deletetype { get { return _srcParam.deletetype; } }
        public string serveraddress { get { return _srcParam.serveraddress; } }
        public string account { get { return _srcParam.account; } }
        public string password { get { return _srcParam.password; } }
        public Base.FileAccessTimeout filetimeout { get { return _srcParam.filetimeout; } }

        Param _dstParam { get { return __dstParam ?? new Param(); } }
        /// <summary>
        /// When a single-argument constructor was used, these read from the initial empty Param, so
        /// destination strings are null and destfiletimeout is null.
        /// </summary>
        public Base.Protocol destprotocol { get { return _dstParam.protocol; } }
        public int destdeletetype { get { return _dstParam.deletetype; } }
        public string destserveraddress { get { return _dstParam.serveraddress; } }
        public string destaccount { get { return _dstParam.account; } }
        public string destpassword { get { return _dstParam.password; } }
        public Base.FileAccessTimeout destfiletimeout { get { return _dstParam.filetimeout; } }

        /// <summary>
        /// Each read builds a new instance through the private constructor, with both sides empty
        /// Params and no temporary file set.
        /// </summary>
        public static WrapperParam Default { get { return new WrapperParam(); } }

        /// <summary>
        /// Field initializers run before every constructor body, so a side that a constructor does
        /// not assign stays an empty Param rather than null.
        /// </summary>
        Param __srcParam = new Param();
        Param __dstParam = new Param();

        /// <summary>
        /// Temporary-file state is not carried over by CreteFromDstParam; the new wrapper starts
        /// with false and an empty name.
        /// </summary>
        string _tempfilename = "";
        private bool _tempfileflag = false;

        /// <summary>
        /// Called inside the class by Default and CreteFromDstParam to get a wrapper with empty
        /// Params that is filled in afterwards.
        /// </summary>
        [Obsolete]
        private WrapperParam() { }

        public WrapperParam(AllocateDrive drive)
        {
            __srcParam = new Param(drive);
        }
        public WrapperParam(AllocateDrive srcDrive, AllocateDrive dstDrive)
        {
            __srcParam = new Param(srcDrive);
            __dstParam = new Param(dstDrive);
        }

        public WrapperParam(Base.ContentsDetailInfo.ContentsDriveDetail drive)
        {
            __srcParam = new Param(drive);
        }
        public WrapperParam(Base.ContentsDetailInfo.ContentsDriveDetail srcDrive, Base.ContentsDetailInfo.ContentsDriveDetail dstDrive)
        {
            __srcParam = new Param(srcDrive);
            __dstParam = new Param(dstDrive);
        }
        public WrapperParam(Base.ContentsDetailInfo.ContentsDriveDetail srcDrive, Base.DriveDetailInfo dstDrive)
        {
            __srcParam = new Param(srcDrive);
            __dstParam = new Param(dstDrive);
        }
        public WrapperParam(Base.ContentsDetailInfo.ContentsDriveDetail srcDrive, AllocateDrive dstDrive)
        {
            __srcParam = new Param(srcDrive);
            __dstParam = new Param(dstDrive);
        }

        public WrapperParam(Base.DriveDetailInfo drive)
        {
            __srcParam = new Param(drive);
        }

        public WrapperParam(Base.DriveSet.DriveParam drive)
        {
            __srcParam = new Param(drive);
        }

        public WrapperParam(Base.DriveChangeInfo.DriveChangeInfoOpt drive) 
        {
            __srcParam = new Param(drive);
        }

        public WrapperParam(Base.ContentsDownLoadFile drive)
        {
            __srcParam = new Param(drive);
        }

        public WrapperParam(Base.SrvFolderCreateParam drive)
        {
            __srcParam = new Param(drive);
        }
        
        public WrapperParam(Base.ContentsUnsentResultDetailInfo drive) 
        {
            __srcParam = new Param(drive);
        }
        
        /// <summary>
        /// Internal, so only code in this assembly can build a wrapper from a ServerProcMemoSet.
        /// </summary>
        internal WrapperParam(Base.ServerProcMemoSet drive)
        {
            __srcParam = new Param(drive);
        }
        internal WrapperParam(Base.LogicalDriveSearchParam.NetworkDrive drive)
        {
            __srcParam = new Param(drive);
        }

        /// <summary>
        /// The new wrapper's source is the same Param instance as this wrapper's destination, not a
        /// new one; its own destination is empty. Example: new WrapperParam(srcDrive,
        /// dstDrive).CreteFromDstParam().serveraddress returns dstDrive's server address.
        /// </summary>
        public WrapperParam CreteFromDstParam()
        {
            var result = new Utility.WrapperParam();
            result.__srcParam = this.__dstParam;

            return result;
        }

        /// <summary>
        /// Replaces any destination set earlier; only the most recent call's settings remain.
        /// </summary>
        public void SetDstParam(Base.ContentsDetailInfo.ContentsDriveDetail drive)
        {
            __dstParam = new Param(drive);
        }

        public void SetDstParam(Base.DriveDetailInfo drive)
        {
            __dstParam = new Param(drive);
        }

        public void SetDstParam(Base.DriveSet.DriveParam drive)
        {
            __dstParam = new Param(drive);
        }

        public void SetDstParam(Base.DriveChangeInfo.DriveChangeInfoOpt drive)
        {
            __dstParam = new Param(drive);
        }

        
        /// <summary>
        /// The ContentsDownLoadFile variant is named SetDstparam, so callers must use that exact
        /// casing.
        /// </summary>
        public void SetDstparam(Base.ContentsDownLoadFile drive)
        {
            __dstParam = new Param(drive);
        }

        public bool tempfileflag { get { return this._tempfileflag; } }
        public string tempfilename { get { return this._tempfilename; } }
        /// <summary>
        /// テンポラリフラグ、ファイル名の設定
        /// </summary>
        /// <param name="flag"></param>
        /// <param name="filename"></param>
        public void SetTemporary(bool flag, string filename)
        {
            // Values are stored as given with no check, so a true flag can be paired with an empty
            // or null name.
            this._tempfileflag = flag;
            this._tempfilename = filename;
        }

        /// <summary>
        /// テンポラリフラグ、ファイル名消す
        /// </summary>
        public void ClearTemporary()
        {
            this._tempfileflag = false;
            this._tempfilename = "";
        }

        /// <summary>
        /// Immutable snapshot of one side's settings: every field is assigned only in a constructor
        /// and read through getters with no setters.
        /// </summary>
        class Param
        {
            Base.Protocol _protocol;
            DAMAccess.DAMDeletionType _deletiontype;
            string _serveraddress;
            string _account;
            string _password;
            Base.FileAccessTimeout _filetimeout;

            public Base.Protocol protocol { get { return this._protocol; } }
            public int deletetype { get { return (int)this._deletiontype; } }
            public string serveraddress { get { return this._serveraddress; } }
            public string account { get { return this._account; } }
            public string password { get { return this._password; } }
            public Base.FileAccessTimeout filetimeout { get { return this._filetimeout; } }

            /// <summary>
            /// Leaves every field at its default: null strings, deletion type 0, and a null
            /// _filetimeout, unlike the other constructors.
            /// </summary>
            public Param()
            {
            }

            protected Param(Base.Protocol protocol, DAMAccess.DAMDeletionType deletetype, string serveraddress, string account, string password, Base.FileAccessTimeout filetimeout)
            {
                _protocol = protocol;
                _deletiontype = deletetype;
                _serveraddress = serveraddress;
                _account = account;
                _password = password;
                // Stores a Clone of the caller's timeout instead of its reference, or a new
                // default FileAccessTimeout when none is given, so _filetimeout is never null
                // after this constructor.
                _filetimeout = filetimeout != null ? filetimeout.Clone() : new Base.FileAccessTimeout();
            }
            public Param(AllocateDrive drive)
            {
                _protocol = drive.protocol;
                // The source's deletetype value is cast straight to DAMDeletionType; no range
                // check is done, so an undefined number passes through unchanged.
                _deletiontype = (DAMAccess.DAMDeletionType)drive.deletetype;
                _serveraddress = drive.serveraddress;
                _account = drive.account;
                _password = drive.password;
                _filetimeout = drive.filetimeout != null ? drive.filetimeout.Clone() : new Base.FileAccessTimeout();
            }

            public Param(Base.ContentsDetailInfo.ContentsDriveDetail drive)
            {                
                _protocol = drive.protocol;
                // A null deletionMethod maps to (DAMDeletionType)0.
                _deletiontype = (DAMAccess.DAMDeletionType)(drive.deletionMethod ?? 0);
                _serveraddress = drive.serveraddress;
                _account = drive.account;
                _password = drive.password;
                _filetimeout = drive.filetimeout != null ? drive.filetimeout.Clone() : new Base.FileAccessTimeout();
            }

            public Param(Base.DriveDetailInfo drive)
            {
                _protocol = drive.Protocol;
                // DeletionMethod is cast without a null fallback, unlike the DriveParam and
                // DriveChangeInfoOpt overloads.
                _deletiontype = (DAMAccess.DAMDeletionType)drive.DeletionMethod;
                _serveraddress = drive.Serveraddress;
                _account = drive.account;
                _password = drive.password;
                _filetimeout = drive.filetimeout != null ? drive.filetimeout.Clone() : new Base.FileAccessTimeout();
            }

            public Param(Base.DriveSet.DriveParam drive)
            {
                _protocol = drive.Protocol;
                // A null DeletionMethod becomes deletion type 0.
                _deletiontype = (DAMAccess.DAMDeletionType)(drive.DeletionMethod ?? 0);
                _serveraddress = drive.Serveraddress;
                _account = drive.account;
                _password = drive.password;
                // DriveParam carries retry and timeout as separate nullable values, so a
                // FileAccessTimeout is built here with 0 for any missing one. Example: ReadRetry 3
                // and ReadTimeout null give readretry 3 and readtimeout 0.
                _filetimeout = new Base.FileAccessTimeout()
                {
                    readretry = drive.ReadRetry ?? 0,
                    readtimeout = drive.ReadTimeout ?? 0,
                    writeretry = drive.WriteRetry ?? 0,
                    writetimeout = drive.WriteTimeout ?? 0,
                };
            }

            public Param(Base.DriveChangeInfo.DriveChangeInfoOpt drive)
            {
                // Protocol is nullable here; a null value becomes the default Protocol value.
                _protocol = drive.Protocol.GetValueOrDefault();
                _deletiontype = (DAMAccess.DAMDeletionType)(drive.DeletionMethod ?? 0);
                _serveraddress = drive.Serveraddress;
                _account = drive.account;
                _password = drive.password;
                // Same per-field null-to-0 mapping as the DriveParam constructor.
                _filetimeout = new Base.FileAccessTimeout()
                {
                    readretry = drive.ReadRetry ?? 0,
                    readtimeout = drive.ReadTimeout ?? 0,
                    writeretry = drive.WriteRetry ?? 0,
                    writetimeout = drive.WriteTimeout ?? 0,
                };
            }

            public Param(Base.ContentsDownLoadFile drive)
            {
                // protocol is held as a different type on ContentsDownLoadFile and is cast to
                // Base.Protocol.
                _protocol = (Base.Protocol)drive.protocol;
                _deletiontype = (DAMAccess.DAMDeletionType)drive.deletetype;
                _serveraddress = drive.serveraddress;
                // Credentials come from pathAccount and pathPassword on this record type.
                _account = drive.pathAccount;
                _password = drive.pathPassword;
                _filetimeout = drive.filetimeout != null ? drive.filetimeout.Clone() : new Base.FileAccessTimeout();
            }

            public Param(Base.SrvFolderCreateParam drive)
            {
                _protocol = drive.protocol;
                _deletiontype = (DAMAccess.DAMDeletionType)drive.deletetype;
                _serveraddress = drive.serveraddress;
                _account = drive.account;
                _password = drive.password;
                _filetimeout = drive.filetimeout != null ? drive.filetimeout.Clone() : new Base.FileAccessTimeout();
            }

            public Param(Base.ServerProcMemoSet drive)
            {
                _protocol = drive.protocol;
                _deletiontype = (DAMAccess.DAMDeletionType)drive.deletetype;
                _serveraddress = drive.serveraddress;
                // On ServerProcMemoSet the account and password are read from param2 and param3.
                _account = drive.param2;
                _password = drive.param3;
                _filetimeout = drive.filetimeout != null ? drive.filetimeout.Clone() : new Base.FileAccessTimeout();
            }

            public Param(Base.ContentsUnsentResultDetailInfo drive)
            {
                _protocol = drive.protocol;
                _deletiontype = (DAMAccess.DAMDeletionType)drive.deletetype;
                _serveraddress = drive.serveraddress;
                _account = drive.account;
                _password = drive.password;
                _filetimeout = drive.filetimeout != null ? drive.filetimeout.Clone() : new Base.FileAccessTimeout();
            }
            /// <summary>
            /// Same field-for-field mapping as the ContentsUnsentResultDetailInfo constructor,
            /// including the cloned-or-new timeout.
            /// </summary>
            public Param(Base.LogicalDriveSearchParam.NetworkDrive drive)
            {
                _protocol = drive.protocol;
                _deletiontype = (DAMAccess.DAMDeletionType)drive.deletetype;
                _serveraddress = drive.serveraddress;
                _account = drive.account;
                _password = drive.password;
                _filetimeout = drive.filetimeout != null ? drive.filetimeout.Clone() : new Base.FileAccessTimeout();
            }
        }
    }
}
