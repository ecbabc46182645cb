/*
 * Queues contents for one background worker, which reads each contents' meta and bookmark files
 * into the database. RegisterContents appends an item under the queue lock and signals an event.
 * Run takes items one at a time, and when the queue is empty it waits on the event for at most a
 * second before looking again. Stop leaves unhandled items in the queue, so they wait for the next
 * Start. AddXMLData converts the files into add and change requests. For contents still at
 * UploadIntChk, it also sets UploadComp and then hands the entity to AddtoLibrary.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Extend;
using Lorvolin.PRIVATRA.ICV.BES.Utility;

namespace Lorvolin.PRIVATRA.ICV.BES.Local
{
    /// <summary>
    /// The module that adds the XML data (meta and bookmark files) of newly registered contents
    /// to the database, one contents after the other on its own thread. Contents are handed to it
    /// with RegisterContents (after an upload or a move to the library, in UploadIntChk); the
    /// server starts and stops it with the FE/VPU remote services.
    /// </summary>
    internal static class AddXMLDataToDB
    {
        public interface IAddXMLDataToDB
        {
            BesErrorID Start();
            BesErrorID Stop();
            BesErrorID RegisterContents(short sysID, int entityID, int userID);
        }

        /// <summary>
        /// There is one static worker, so every caller of CreateInterface gets the same instance,
        /// and Start and Stop drive a single thread.
        /// </summary>
        private static readonly Worker worker = new Worker();

        /// <summary>The one module of the process.</summary>
        public static IAddXMLDataToDB CreateInterface()
        {
            return worker;
        }

        private class Item
        {
            public short sysID;
            public int entityID;
            public int userID;
        }

        private class Worker : IAddXMLDataToDB
        {
            private readonly Queue<Item> queue = new Queue<Item>();
            private readonly AutoResetEvent signal = new AutoResetEvent(false);
            private Thread thread;
            /// <summary>
            /// Marked volatile so that Run, which reads it without the lock, sees the value Stop
            /// sets from another thread.
            /// </summary>
            private volatile bool stop;

            public BesErrorID Start()
            {
                lock (queue)
                {
                    // Starting a running worker does nothing and reports success.
                    if (thread != null) { return BesErrorID.ErrorSuccess; }
                    stop = false;
                    thread = new Thread(Run);
                    thread.IsBackground = true;
                    thread.Name = "Add XML data to DB";
                    thread.Start();
                }
                return BesErrorID.ErrorSuccess;
            }

            public BesErrorID Stop()
            {
                Thread t;
                lock (queue)
                {
                    t = thread;
                    thread = null;
                    stop = true;
                }
                // Wakes Run from its wait, so it sees stop without sitting out the full second.
                signal.Set();
                // The join is capped at five seconds. An item already being processed is finished,
                // because stop is only checked between items.
                if (t != null) { t.Join(5000); }
                return BesErrorID.ErrorSuccess;
            }

            public BesErrorID RegisterContents(short sysID, int entityID, int userID)
            {
                lock (queue)
                {
                    // Nothing checks for duplicates. The same entity registered twice is processed
                    // twice.
                    queue.Enqueue(new Item { sysID = sysID, entityID = entityID, userID = userID });
                }
                // An AutoResetEvent merges several Sets into one wake-up. That is enough, because
                // Run drains the queue item by item before it waits again.
                signal.Set();
                return BesErrorID.ErrorSuccess;
            }

            private void Run()
            {
                while (!stop)
                {
                    Item item = null;
                    lock (queue)
                    {
                        // Only the dequeue happens under the lock. The database work runs outside
                        // it, so RegisterContents is never blocked by a slow item.
                        if (queue.Count > 0) { item = queue.Dequeue(); }
                    }
                    if (item == null)
                    {
                        // The timeout makes the loop check stop again even when no signal arrives.
                        signal.WaitOne(1000);
                        continue;
                    }
                    try
                    {
                        AddXMLData(item);
                    }
                    catch (Exception ex)
                    {
                        // A failing item is logged and dropped, not queued again. The loop goes on
                        // to the next item.
                        BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(
                            BesOutputLog.StringFormat("<RES>BERemoteClass_MngDB.AddXMLDataToDB.Exception", DBContentsManager.GetEntityIDString(item.entityID)),
                            ex.Message), false);
                    }
                }
            }

            /// <summary>
            /// Adds the XML data of one contents to the database: its meta and bookmark files (as
            /// DBContentsManager finds them in its save folder) become its information. Contents
            /// whose integrity check passed (UploadIntChk) are then complete (UploadComp) and handed
            /// to the library, which allocates them to their evidence rules' drives.
            /// </summary>
            private void AddXMLData(Item item)
            {
                string stream, meta, bookmark, main;
                // A failed file search ends the item through the exception, which Run logs.
                if (!new DBContentsManager(item.entityID, item.userID, null, 0).SearchFiles(out stream, out meta, out bookmark, out main))
                {
                    throw new Exception("Cannot get the contents information.");
                }
                using (IContentsManager manager = CreateBaseInstance.CreateContentsManager(true))
                {
                    ContentsGetInfomation get = new ContentsGetInfomation();
                    get.sysID = item.sysID;
                    get.entityID = item.entityID;
                    get.load = ContentsInfoLoad.Entity | ContentsInfoLoad.Files | ContentsInfoLoad.Bookmark | ContentsInfoLoad.Officer | ContentsInfoLoad.FileInfo | ContentsInfoLoad.CaseFile;
                    ContentsDetailInfo detail;
                    DBErrorInfo err;
                    if (!BesErrorUtl.IsSuccess(manager.GetContentsInformation(get, out detail, out err)) || detail == null || detail.entity == null)
                    {
                        throw new Exception("Cannot get the contents information.");
                    }

                    // Both values are null without file information. They are passed by reference
                    // so the conversion can fill them in.
                    string timeZone = (detail.fileInfo != null) ? detail.fileInfo.timeZone : null;
                    string timeDiff = (detail.fileInfo != null) ? detail.fileInfo.timeZoneGmt : null;
                    ContentsAddInfo add;
                    ContentsChangeInfo change;
                    // An empty meta path becomes null rather than a one-element array.
                    BesErrorID ret = BesUtil.FWrapConvertMetaToData(null, string.IsNullOrEmpty(meta) ? null : new string[] { meta }, bookmark, null, null,
                        BesUtil.IsLocalTime(detail), ref timeZone, ref timeDiff, detail, false, false, out add, out change);
                    if (!BesErrorUtl.IsSuccess(ret))
                    {
                        throw new Exception("Cannot read the meta and bookmark files: " + ret);
                    }
                    if (add != null)
                    {
                        // The request is pointed at this item's entity before it is sent.
                        add.reqInfo.entityID = item.entityID;
                        if (!BesErrorUtl.IsSuccess(manager.AddInfo(add, out err)))
                        {
                            throw new Exception(err.err);
                        }
                    }

                    // The decision uses the status read before any change is written.
                    bool complete = (ContentsStatus.UploadIntChk == detail.entity.status);
                    if (complete)
                    {
                        // With no change coming from the files, an empty change is built so that
                        // the status can still be set. For example, contents at UploadIntChk whose
                        // files yield no change still become UploadComp.
                        if (change == null)
                        {
                            change = new ContentsChangeInfo();
                        }
                        if (change.entity == null)
                        {
                            change.entity = new ContentsChangeInfo.ContentsEntityChangeInfo();
                        }
                        change.entity.optInfo.status = ContentsStatus.UploadComp;
                    }
                    if (change != null)
                    {
                        change.reqInfo.entityID = item.entityID;
                        if (!BesErrorUtl.IsSuccess(manager.ChangeInfo(change, out err)))
                        {
                            throw new Exception(err.err);
                        }
                    }
                    if (!complete)
                    {
                        // Contents not at UploadIntChk get their data but are not handed to the
                        // library.
                        return;
                    }
                }
                // This runs only after ChangeInfo has succeeded, because any failure throws first.
                // So the library sees only contents that are already marked UploadComp.
                AddtoLibrary.CreateInterface().RegisterContents(item.entityID);
            }
        }
    }
}
