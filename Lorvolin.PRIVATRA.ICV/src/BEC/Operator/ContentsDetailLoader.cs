/*
 * Holds a list of ContentsInfo items with a cursor, and fetches a ContentsDetailInfo for the item
 * under the cursor through IContentsManager only when it is first needed, caching each result in a
 * parallel slot list. InitContentsInfoList must run first; it resets the cursor and creates one
 * empty detail slot per item. The navigation methods and CurrentIndex move the shared cursor, and
 * CurrentDetailInfo or GetCurrentDetailInfo then read or fill the slot at that cursor via
 * SearchDetail. Each query carries the flags built in the nested ContentsInfoLoadType and the
 * optional user ID, and records its error codes for GetLastBesError.
 */
using System;
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;


namespace Lorvolin.PRIVATRA.ICV.BEC.Operator
{
    public class ContentsDetailLoader
    {
        /// <summary>
        /// Source of detail records; every SearchDetail call goes through it.
        /// </summary>
        IContentsManager contentsManager;

        /// <summary>
        /// Items to page through, held by reference, so items the caller adds after
        /// InitContentsInfoList change Count but not the number of detail slots.
        /// </summary>
        List<ContentsInfo> contentsList;
        /// <summary>
        /// Cache parallel to contentsList: slot i holds the fetched detail for item i, or null
        /// until a fetch for it succeeds.
        /// </summary>
        List<ContentsDetailInfo> detailsList;
        /// <summary>
        /// Cursor shared by every Current member and navigation method; it is zero-based and
        /// becomes -1 after Last or a clamp on an empty list.
        /// </summary>
        int current;

        /// <summary>
        /// Null until SetUserID is called; it is passed unchanged into each detail request.
        /// </summary>
        int? permissionUserID;

        /// <summary>
        /// Outcome of the most recent SearchDetail that reached the manager; a null contents
        /// argument leaves both fields untouched.
        /// </summary>
        BesErrorID lastBesErrorID;
        DBErrorInfo lastDBErrorInfo;

        /// <summary>
        /// Built once and exposed through LoadType, so flag changes made by callers apply to every
        /// later query.
        /// </summary>
        ContentsInfoLoadType loadType = new ContentsInfoLoadType();

        public ContentsDetailLoader(IContentsManager manager)
        {
            this.contentsManager = manager;
        }

        void Initialization()
        {
            this.contentsList = null;
            this.detailsList = null;
            this.current = 0;
        }



        /// <summary>
        /// Returns false for a null list and keeps the previous list, slots and cursor. Otherwise
        /// it clears earlier state, adopts the list and makes one empty slot per item, discarding
        /// all cached details.
        /// </summary>
        public bool InitContentsInfoList(List<ContentsInfo> newList)
        {
            if (null == newList)
            {
                return false;
            }

            this.Initialization();
            contentsList = newList;
            PrepareDetailList(newList.Count);

            return true;
        }

        /// <summary>
        /// The capacity constructor only reserves space, so nulls are added to make indices 0 to
        /// count-1 valid for the indexer; for count 3 the list becomes three null slots.
        /// </summary>
        private void PrepareDetailList(int count)
        {

            detailsList = new List<ContentsDetailInfo>(count);

            for (int i = 1; i <= count; i++)
            {
                detailsList.Add(null);
            }

        }


        public void SetUserID(int userID)
        {
            permissionUserID = userID;
        }

        /// <summary>
        /// Zero before any list is set, so navigation and clamping still work on an uninitialized
        /// loader.
        /// </summary>
        public int Count
        {
            get
            {
                if (null == contentsList)
                {
                    return 0;
                }
                return contentsList.Count;
            }

        }

        public int CurrentIndex
        {
            get
            {
                return current;
            }
            // Clamps into range instead of throwing. With Count 5, -2 becomes 0 and 7 becomes 4.
            // With Count 0, any value ends as -1, because the upper clamp sets count - 1.
            set
            {
                if (0 > value)
                {
                    value = 0;
                }
                int count = Count;
                if (count <= value)
                {
                    value = count - 1;
                }
                this.current = value;
            }
        }

        /// <summary>
        /// No range check; an index of -1 or a missing list makes the list access throw.
        /// </summary>
        public ContentsInfo CurrentContentsInfo
        {
            get
            {
                return this.contentsList[current];
            }
        }

        public ContentsDetailInfo CurrentDetailInfo
        {
            get	
            {
                // On a null slot it queries the manager once and stores the result only on
                // success, so a failed lookup leaves null and the next read tries again.
                try
                {
                    ContentsDetailInfo detail = null;
                    detail = detailsList[current];
                    if (null == detail)
                    {// プロパティでかつ、privatefirld よりわかるようにこのメソッドでしてしまっている
                        ContentsInfo target = CurrentContentsInfo;
                        ContentsDetailInfo neo;
                        if (SearchDetail(target, out neo))
                        {
                            detailsList[current] = neo;
                        }
                    }
                }
                catch
                { /* 検索に失敗しても無視する */ }
                // This read is outside the try, so an out-of-range cursor or an uninitialized
                // loader still throws here rather than returning null.
                return this.detailsList[current];
            }
            // Replaces the cached detail for the current item without any query.
            set
            {
                this.detailsList[current] = value;
            }
        }

        public void First()
        {
            this.current = 0;
        }

        /// <summary>
        /// Sets -1 when the list is empty, bypassing the clamp in CurrentIndex.
        /// </summary>
        public void Last()
        {
            this.current = this.Count - 1;
        }

        /// <summary>
        /// At the last item it returns false and leaves the cursor unchanged; Previous does the
        /// same at the first item.
        /// </summary>
        public bool Next()
        {
            int nextIndex = current + 1;
            if (nextIndex >= Count)
            {
                return false;
            }
            current = nextIndex;
            return true;
        }

        public bool Previous()
        {
            int nextIndex = current - 1;
            if (nextIndex < 0)
            {
                return false;
            }
            current = nextIndex;
            return true;
        }

        /// <summary>
        /// True for index 0 and also for -1.
        /// </summary>
        public bool IsCurrentHead()
        {
            if (current > 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// True when no item follows the cursor; on an empty list this holds at once, since 0 + 1
        /// is not less than 0.
        /// </summary>
        public bool IsCurrentTail()
        {
            if ((current + 1) < Count)
            {
                return false;
            }
            return true;
        }

        public ContentsInfoLoadType LoadType
        {
            get { return loadType; }
        }

        /// <summary>
        /// Only fills detail from the manager and does not touch the cache, so both callers store
        /// detail themselves and only when this returns true.
        /// </summary>
        public bool SearchDetail(ContentsInfo contents, out ContentsDetailInfo detail)
        {
            detail = null;
            if (null == contents)
            {
                return false;
            }


            DBErrorInfo dbErr;

            ContentsGetInfomation arg = new ContentsGetInfomation();
            arg.sysID = contents.sysID;                                                 // sysID, entityIDはSearchで取得済み
            arg.entityID = contents.entityID;
            // Read at call time, so the flags set on LoadType just before the query decide what is
            // loaded.
            arg.load = this.loadType.GetLoadType();
            arg.isUserPermissionUser = this.permissionUserID;
            BesErrorID errID = contentsManager.GetContentsInformation(arg, out detail, out dbErr);
            this.lastBesErrorID = errID;
            this.lastDBErrorInfo = dbErr;

            return BesErrorUtl.IsSuccess(errID);
        }

        public void GetLastBesError(out BesErrorID errorId, out DBErrorInfo dbErrorInfo)
        {
            errorId = this.lastBesErrorID;
            dbErrorInfo = this.lastDBErrorInfo;
        }


        /// <summary>
        /// With useCache true this is the CurrentDetailInfo read, which fetches only into an empty
        /// slot. With false it always queries again; success replaces the slot, and a failure keeps
        /// whatever was cached before.
        /// </summary>
        public ContentsDetailInfo GetCurrentDetailInfo(bool useCache)
        {
            if (true == useCache)
            {
                return this.CurrentDetailInfo;
            }
            else
            {// DBから取ってくる
                try
                {
                    ContentsInfo target = CurrentContentsInfo;
                    ContentsDetailInfo neo;
                    if (SearchDetail(target, out neo))
                    {
                        detailsList[current] = neo;
                    }
                }
                catch
                { /* 検索に失敗しても無視する */ }
                return this.detailsList[current];


            }
        }




        /// <summary>
        /// Wraps a ContentsInfoLoad flag value that starts as None. Its properties are write-only
        /// switches, Nothing and All reset it wholesale, and GetLoadType hands the combined value
        /// to SearchDetail.
        /// </summary>
        public class ContentsInfoLoadType
        {
            ContentsInfoLoad loadType;

            public ContentsInfoLoadType()
            {
                loadType = ContentsInfoLoad.None;
            }
            public ContentsInfoLoadType(ContentsInfoLoad type)
            {
                loadType = type;
            }

            public void Nothing()
            {
                loadType = ContentsInfoLoad.None;
            }

            /// <summary>
            /// Setting true ORs in the flag. Setting false first ORs it in, so the bit is surely
            /// present, and then subtracts it, which clears exactly that flag whether or not it was
            /// set before.
            /// </summary>
            public bool Entity
            {
                set
                {
                    loadType |= ContentsInfoLoad.Entity;
                    if (false == value)
                    {
                        loadType -= ContentsInfoLoad.Entity;
                    }
                }
            }

            public bool Files
            {
                set
                {
                    loadType |= ContentsInfoLoad.MovieFile;
                    if (false == value)
                    {
                        loadType -= ContentsInfoLoad.MovieFile;
                    }
                }
            }

            public bool Bookmark
            {
                set
                {
                    loadType |= ContentsInfoLoad.Bookmark;
                    if (false == value)
                    {
                        loadType -= ContentsInfoLoad.Bookmark;
                    }
                }
            }

            public bool Officer
            {
                set
                {
                    loadType |= ContentsInfoLoad.Officer;
                    if (false == value)
                    {
                        loadType -= ContentsInfoLoad.Officer;
                    }
                }
            }

            public bool Event
            {
                set
                {
                    loadType |= ContentsInfoLoad.Event;
                    if (false == value)
                    {
                        loadType -= ContentsInfoLoad.Event;
                    }
                }
            }

            public bool FileInfo
            {
                set
                {
                    loadType |= ContentsInfoLoad.FileInfo;
                    if (false == value)
                    {
                        loadType -= ContentsInfoLoad.FileInfo;
                    }
                }
            }

            public bool GPIO
            {
                set
                {
                    loadType |= ContentsInfoLoad.GPIO;
                    if (false == value)
                    {
                        loadType -= ContentsInfoLoad.GPIO;
                    }
                }
            }

            public bool Drive
            {
                set
                {
                    loadType |= ContentsInfoLoad.Drive;
                    if (false == value)
                    {
                        loadType -= ContentsInfoLoad.Drive;
                    }
                }
            }

            public bool AllDrive
            {
                set
                {
                    loadType |= ContentsInfoLoad.AllDrive;
                    if (false == value)
                    {
                        loadType -= ContentsInfoLoad.AllDrive;
                    }
                }
            }
            /// <summary>
            /// One switch drives two flags, so CaseFile and CaseFilePermission are turned on or off
            /// together.
            /// </summary>
            public bool CaseFile
            {
                set
                {
                    loadType |= ContentsInfoLoad.CaseFile;
                    loadType |= ContentsInfoLoad.CaseFilePermission;
                    if (false == value)
                    {
                        loadType -= ContentsInfoLoad.CaseFile;
                        loadType -= ContentsInfoLoad.CaseFilePermission;
                    }
                }
            }

            public bool Thumbnail
            {
                set
                {
                    loadType |= ContentsInfoLoad.Thumbnail;
                    if (false == value)
                    {
                        loadType -= ContentsInfoLoad.Thumbnail;
                    }
                }
            }

            public bool IsUserPermission
            {
                set
                {
                    loadType |= ContentsInfoLoad.IsUserPermission;
                    if (false == value)
                    {
                        loadType -= ContentsInfoLoad.IsUserPermission;
                    }
                }
            }

            public bool Evidence
            {
                set
                {
                    loadType |= ContentsInfoLoad.Evidence;
                    if (false == value)
                    {
                        loadType -= ContentsInfoLoad.Evidence;
                    }
                }
            }

            public bool InputInfo
            {
                set
                {
                    loadType |= ContentsInfoLoad.InputInfo;
                    if (false == value)
                    {
                        loadType -= ContentsInfoLoad.InputInfo;
                    }
                }
            }

            public bool StreamInfo
            {
                set
                {
                    loadType |= ContentsInfoLoad.StreamInfo;
                    if (false == value)
                    {
                        loadType -= ContentsInfoLoad.StreamInfo;
                    }
                }
            }
            public bool PresetInfo
            {
                set
                {
                    loadType |= ContentsInfoLoad.PresetInfo;
                    if (false == value)
                    {
                        loadType -= ContentsInfoLoad.PresetInfo;
                    }
                }
            }
            public bool LoginInfo
            {
                set
                {
                    loadType |= ContentsInfoLoad.LoginInfo;
                    if (false == value)
                    {
                        loadType -= ContentsInfoLoad.LoginInfo;
                    }
                }
            }

            public bool Parameter
            {
                set
                {
                    loadType |= ContentsInfoLoad.Parameter;
                    if (false == value)
                    {
                        loadType -= ContentsInfoLoad.Parameter;
                    }
                }
            }

            /// <summary>
            /// Switches every flag in All except Thumbnail; since the OR sets all those bits,
            /// subtracting the combined mask clears them and leaves Thumbnail as it was.
            /// </summary>
            public bool AllNoThumbnail
            {
                set
                {
                    loadType |= ContentsInfoLoad.All & ~ContentsInfoLoad.Thumbnail;
                    if (false == value)
                    {
                        loadType -= ContentsInfoLoad.All & ~ContentsInfoLoad.Thumbnail;
                    }
                }
            }

            /// <summary>
            /// Overwrites any earlier switches, including a cleared Thumbnail.
            /// </summary>
            public void All()
            {
                loadType = ContentsInfoLoad.All;

            }

            public ContentsInfoLoad GetLoadType()
            {
                return loadType;
            }
        }
    }
}
