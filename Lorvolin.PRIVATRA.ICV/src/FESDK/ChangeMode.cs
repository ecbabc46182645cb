/*
 * Maps a change between two of ten internal modes to one transition routine, chosen from a 10 by
 * 10 table of delegates built when the object is created. Subclasses supply every routine and can
 * use the shared VPU control and the logger the constructor stores. Callers pass the old and new
 * mode to Go, which picks the cell by new mode as row and old mode as column and returns that
 * routine's result code.
 */
namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// Derived classes must override all one hundred transitions, including the ten same-mode ones,
    /// even though Go never reaches those.
    /// </summary>
    abstract class ChangeMode
    {
        /// <summary>
        /// Signature shared by every transition routine: no arguments, and the outcome is reported
        /// only as a result code.
        /// </summary>
        protected delegate ResultCode ChangeModeDelegate();

        /// <summary>
        /// VPU control handed in by the constructor, kept for derived transition routines to use.
        /// </summary>
        protected IVpuControl vpuControl;
        /// <summary>
        /// Logger taken once from FESDK at construction and shared by all transition routines.
        /// </summary>
        protected ICVLoggingForFE log;
        /// <summary>
        /// Indexed [new mode, old mode]. Each cell is bound to the most-derived override of its
        /// abstract method, so calling a cell runs the subclass code.
        /// </summary>
        protected ChangeModeDelegate[,] changeModeTable;

        /// <summary>
        /// The table is filled here, in the base constructor, before any derived constructor body
        /// runs. Only the delegates are bound at this point and no routine is called, so derived
        /// fields need not be ready yet.
        /// </summary>
        public ChangeMode(IVpuControl vpu)
        {
            vpuControl = vpu;
            log = FESDK.GetLogging();

            // Row order and column order both follow Disconnect, Live, Archive, Upload, Officer,
            // Restore, Admin, Idle, Export, DVD. The casts in Go only find the right cell if
            // InternalMode's numeric values follow that same order from 0 to 9.
            changeModeTable = new ChangeModeDelegate[10, 10] {
{ DisconnectToDisconnect, LiveToDisconnect, ArchiveToDisconnect, UploadToDisconnect, OfficerToDisconnect, RestoreToDisconnect, AdminToDisconnect, IdleToDisconnect, ExportToDisconnect, DVDToDisconnect} ,
{ DisconnectToLive, LiveToLive, ArchiveToLive, UploadToLive, OfficerToLive, RestoreToLive, AdminToLive, IdleToLive, ExportToLive, DVDToLive} ,
{ DisconnectToArchive, LiveToArchive, ArchiveToArchive, UploadToArchive, OfficerToArchive, RestoreToArchive, AdminToArchive, IdleToArchive, ExportToArchive, DVDToArchive} ,
{ DisconnectToUpload, LiveToUpload, ArchiveToUpload, UploadToUpload, OfficerToUpload, RestoreToUpload, AdminToUpload, IdleToUpload, ExportToUpload, DVDToUpload} ,
{ DisconnectToOfficer, LiveToOfficer, ArchiveToOfficer, UploadToOfficer, OfficerToOfficer, RestoreToOfficer, AdminToOfficer, IdleToOfficer, ExportToOfficer, DVDToOfficer} ,
{ DisconnectToRestore, LiveToRestore, ArchiveToRestore, UploadToRestore, OfficerToRestore, RestoreToRestore, AdminToRestore, IdleToRestore, ExportToRestore, DVDToRestore} ,
{ DisconnectToAdmin, LiveToAdmin, ArchiveToAdmin, UploadToAdmin, OfficerToAdmin, RestoreToAdmin, AdminToAdmin, IdleToAdmin, ExportToAdmin, DVDToAdmin} ,
{ DisconnectToIdle, LiveToIdle, ArchiveToIdle, UploadToIdle, OfficerToIdle, RestoreToIdle, AdminToIdle, IdleToIdle, ExportToIdle, DVDToIdle} ,
{ DisconnectToExport, LiveToExport, ArchiveToExport, UploadToExport, OfficerToExport, RestoreToExport, AdminToExport, IdleToExport, ExportToExport, DVDToExport} ,
{ DisconnectToDVD, LiveToDVD, ArchiveToDVD, UploadToDVD, OfficerToDVD, RestoreToDVD, AdminToDVD, IdleToDVD, ExportToDVD, DVDToDVD} ,
            };
        }

        /// <summary>
        /// Dispatches one transition and passes back whatever result code the chosen routine
        /// returns.
        /// </summary>
        public ResultCode Go(InternalMode oldMode, InternalMode newMode)
        {
            // Same-mode requests succeed right away without calling any routine, so the diagonal
            // cells such as LiveToLive are never invoked through Go.
            if (oldMode == newMode) { return ResultCode.Success; }
            // Row is the new mode, column is the old mode. For example, with Live as 1 and Archive
            // as 2, Go(Live, Archive) reads changeModeTable[2, 1], which holds LiveToArchive. A
            // mode value outside 0 to 9 throws IndexOutOfRangeException.
            return changeModeTable[(int)newMode, (int)oldMode]();
        }

        #region Disconnect To...
        /// <summary>
        /// These routines fill column 0 of the table and run when the old mode is Disconnect. The
        /// target mode is given by the row.
        /// </summary>
        protected abstract ResultCode DisconnectToDisconnect();
        protected abstract ResultCode DisconnectToLive();
        protected abstract ResultCode DisconnectToArchive();
        protected abstract ResultCode DisconnectToUpload();
        protected abstract ResultCode DisconnectToOfficer();
        protected abstract ResultCode DisconnectToRestore();
        protected abstract ResultCode DisconnectToAdmin();
        protected abstract ResultCode DisconnectToIdle();
        protected abstract ResultCode DisconnectToExport();
        protected abstract ResultCode DisconnectToDVD();
        #endregion

        #region Live To...
        /// <summary>
        /// These routines fill column 1 and run when the old mode is Live.
        /// </summary>
        protected abstract ResultCode LiveToDisconnect();
        protected abstract ResultCode LiveToLive();
        protected abstract ResultCode LiveToArchive();
        protected abstract ResultCode LiveToUpload();
        protected abstract ResultCode LiveToOfficer();
        protected abstract ResultCode LiveToRestore();
        protected abstract ResultCode LiveToAdmin();
        protected abstract ResultCode LiveToIdle();
        protected abstract ResultCode LiveToExport();
        protected abstract ResultCode LiveToDVD();
        #endregion

        #region  Archive To...
        /// <summary>
        /// These routines fill column 2 and run when the old mode is Archive.
        /// </summary>
        protected abstract ResultCode ArchiveToDisconnect();
        protected abstract ResultCode ArchiveToLive();
        protected abstract ResultCode ArchiveToArchive();
        protected abstract ResultCode ArchiveToUpload();
        protected abstract ResultCode ArchiveToOfficer();
        protected abstract ResultCode ArchiveToRestore();
        protected abstract ResultCode ArchiveToAdmin();
        protected abstract ResultCode ArchiveToIdle();
        protected abstract ResultCode ArchiveToExport();
        protected abstract ResultCode ArchiveToDVD();
        #endregion

        #region Upload To...
        /// <summary>
        /// These routines fill column 3 and run when the old mode is Upload.
        /// </summary>
        protected abstract ResultCode UploadToDisconnect();
        protected abstract ResultCode UploadToLive();
        protected abstract ResultCode UploadToArchive();
        protected abstract ResultCode UploadToUpload();
        protected abstract ResultCode UploadToOfficer();
        protected abstract ResultCode UploadToRestore();
        protected abstract ResultCode UploadToAdmin();
        protected abstract ResultCode UploadToIdle();
        protected abstract ResultCode UploadToExport();
        protected abstract ResultCode UploadToDVD();
        #endregion

        #region Officer To...
        /// <summary>
        /// These routines fill column 4 and run when the old mode is Officer.
        /// </summary>
        protected abstract ResultCode OfficerToDisconnect();
        protected abstract ResultCode OfficerToLive();
        protected abstract ResultCode OfficerToArchive();
        protected abstract ResultCode OfficerToUpload();
        protected abstract ResultCode OfficerToOfficer();
        protected abstract ResultCode OfficerToRestore();
        protected abstract ResultCode OfficerToAdmin();
        protected abstract ResultCode OfficerToIdle();
        protected abstract ResultCode OfficerToExport();
        protected abstract ResultCode OfficerToDVD();
        #endregion

        #region Restore To...
        /// <summary>
        /// These routines fill column 5 and run when the old mode is Restore.
        /// </summary>
        protected abstract ResultCode RestoreToDisconnect();
        protected abstract ResultCode RestoreToLive();
        protected abstract ResultCode RestoreToArchive();
        protected abstract ResultCode RestoreToUpload();
        protected abstract ResultCode RestoreToOfficer();
        protected abstract ResultCode RestoreToRestore();
        protected abstract ResultCode RestoreToAdmin();
        protected abstract ResultCode RestoreToIdle();
        protected abstract ResultCode RestoreToExport();
        protected abstract ResultCode RestoreToDVD();
        #endregion

        #region Admin To...
        /// <summary>
        /// These routines fill column 6 and run when the old mode is Admin.
        /// </summary>
        protected abstract ResultCode AdminToDisconnect();
        protected abstract ResultCode AdminToLive();
        protected abstract ResultCode AdminToArchive();
        protected abstract ResultCode AdminToUpload();
        protected abstract ResultCode AdminToOfficer();
        protected abstract ResultCode AdminToRestore();
        protected abstract ResultCode AdminToAdmin();
        protected abstract ResultCode AdminToIdle();
        protected abstract ResultCode AdminToExport();
        protected abstract ResultCode AdminToDVD();
        #endregion

        #region Idle To...
        /// <summary>
        /// These routines fill column 7 and run when the old mode is Idle.
        /// </summary>
        protected abstract ResultCode IdleToDisconnect();
        protected abstract ResultCode IdleToLive();
        protected abstract ResultCode IdleToArchive();
        protected abstract ResultCode IdleToUpload();
        protected abstract ResultCode IdleToOfficer();
        protected abstract ResultCode IdleToRestore();
        protected abstract ResultCode IdleToAdmin();
        protected abstract ResultCode IdleToIdle();
        protected abstract ResultCode IdleToExport();
        protected abstract ResultCode IdleToDVD();
        #endregion

        #region Export To...
        /// <summary>
        /// These routines fill column 8 and run when the old mode is Export.
        /// </summary>
        protected abstract ResultCode ExportToDisconnect();
        protected abstract ResultCode ExportToLive();
        protected abstract ResultCode ExportToArchive();
        protected abstract ResultCode ExportToUpload();
        protected abstract ResultCode ExportToOfficer();
        protected abstract ResultCode ExportToRestore();
        protected abstract ResultCode ExportToAdmin();
        protected abstract ResultCode ExportToIdle();
        protected abstract ResultCode ExportToExport();
        protected abstract ResultCode ExportToDVD();
        #endregion

        #region DVD To...
        /// <summary>
        /// These routines fill the last column, 9, and run when the old mode is DVD.
        /// </summary>
        protected abstract ResultCode DVDToDisconnect();
        protected abstract ResultCode DVDToLive();
        protected abstract ResultCode DVDToArchive();
        protected abstract ResultCode DVDToUpload();
        protected abstract ResultCode DVDToOfficer();
        protected abstract ResultCode DVDToRestore();
        protected abstract ResultCode DVDToAdmin();
        protected abstract ResultCode DVDToIdle();
        protected abstract ResultCode DVDToExport();
        /// <summary>
        /// Sits at cell [9, 9]. Because Go returns early on equal modes, this routine is not
        /// reached through Go.
        /// </summary>
        protected abstract ResultCode DVDToDVD();
        #endregion
    }
}
