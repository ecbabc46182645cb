/*
 * Caches, per parameter kind, the parameter info returned by IContentsManager.GetParameter and
 * tracks which kinds changed. SearchParameter asks for full data and stores each returned kind in
 * the nested DictionaryControl, flagging it changed. SearchDateIsUpdate sends a lighter request
 * without data for the kinds in ParamKind, compares each returned update stamp with the cached
 * one, flags the newer kinds and refetches only those. It needs a prior SearchParameter covering
 * the same kinds, because the comparison reads the cached entry for each kind. Callers then read
 * kinds, parameter lists and change flags through GetAllParamKindList, GetTargetParameter and
 * IsChange.
 */
using System;
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.APFW.Core;

namespace Lorvolin.PRIVATRA.ICV.BEC.Operator
{
    public class ContentsParameterLoader
    {
        /// <summary>
        /// Backend for both the full fetch and the stamp check.
        /// </summary>
        IContentsManager manager;

        /// <summary>
        /// Kinds checked by SearchDateIsUpdate; SearchParameter ignores it and uses its own
        /// argument.
        /// </summary>
        ContentsGetParamKind paramKind = new ContentsGetParamKind();
        /// <summary>
        /// Starts without dictionaries; they are created on the first successful SearchParameter.
        /// </summary>
        DictionaryControl dicCtrl = new DictionaryControl();

        public ContentsParameterLoader(IContentsManager manager)
        {
            this.manager = manager;
        }

        public ContentsGetParamKind ParamKind
        {
            get { return paramKind; }
            set { paramKind = value; }
        }

        void Initialization()
        {
        }

        /// <summary>
        /// Empty until a fetch has filled the cache; the order follows the dictionary's key
        /// enumeration.
        /// </summary>
        public List<ContentsGetParam.ParamKind> GetAllParamKindList()
        {
            List<ContentsGetParam.ParamKind> list = new List<ContentsGetParam.ParamKind>();

            if (null != dicCtrl.Dic)
            {
                foreach (ContentsGetParam.ParamKind key in dicCtrl.Dic.Keys)
                {
                    list.Add(key);
                }
            }
            return list;
        }

        /// <summary>
        /// Returns the list held in the cached entry, so changes to it change the cache. Before any
        /// fetch the null dictionary throws inside the try and an empty list is returned, as it is
        /// for an unknown kind.
        /// </summary>
        public List<string> GetTargetParameter(ContentsGetParam.ParamKind kind)
        {
            try
            {
                if (dicCtrl.Dic.ContainsKey(kind))
                {
                    return dicCtrl.Dic[kind].parameter;
                }
                return new List<string>();
            }
            catch
            {
                return new List<string>();
            }
        }

        /// <summary>
        /// False before any fetch and for kinds never cached.
        /// </summary>
        public bool IsChange(ContentsGetParam.ParamKind kind)
        {
            return dicCtrl.IsChange(kind);
        }

        /// <summary>
        /// True means no exception was thrown, not that the manager succeeded; a failed status
        /// leaves the cache as it was and still returns true. A thrown exception is recorded in
        /// BECErrorCTRL with a message resource ID, logged, and gives false.
        /// </summary>
        public bool SearchParameter(ContentsGetParamKind kind)
        {
            bool dResult = false;
            try
            {
                ContentsGetParam getParamInfo = new ContentsGetParam();
                getParamInfo.reqInfo.data = true;        // 取得パラメータ一覧を受け取りたい場合
                getParamInfo.reqInfo.kind = kind.GetParamKind();
                DBErrorInfo dbError;
                ContentsGetParamResult result;
                BesErrorID besError = manager.GetParameter(getParamInfo, out result, out dbError);
                if (BesErrorUtl.IsSuccess(besError))
                {
                    // Stored kinds are flagged changed, so IsChange reports them until the next
                    // stamp check clears the flags.
                    RegistListInDictionary(result);
                }
                dResult = true;
            }
            catch (Exception ex)
            {
                BECErrorCTRL.exceptuion = ex;
                BECErrorCTRL.errorResID = "ErrMsg.BECOperatorMetaInfomationInput.ExtractionProcess";
                ICVApplication.AppLogger.Error(ex);
                dResult = false;
            }
            return dResult;
        }

        /// <summary>
        /// Returns true unless an exception escapes, whether or not anything changed or the refetch
        /// worked. With no cache yet and a returned stamp, the comparison throws and the result is
        /// false.
        /// </summary>
        public bool SearchDateIsUpdate()
        {
            bool dResult = false;
            try
            {
                if (QueryForDateUpdate())
                {
                    ContentsGetParamKind cgpKind = new ContentsGetParamKind();
                    // Builds one request mask from every kind flagged changed; for example Field1
                    // and Field3 flagged gives Field1 | Field3.
                    cgpKind.SetKinds(dicCtrl.GetChangesKindList());
                    SearchParameter(cgpKind);
                }
                dResult = true;
            }
            catch
            {
                dResult = false;
            }

            return dResult;
        }

        /// <summary>
        /// Returns true only when the manager call succeeds and at least one kind has a newer
        /// stamp; a failed status gives false.
        /// </summary>
        bool QueryForDateUpdate()
        {
            DBErrorInfo dbError;
            ContentsGetParamResult result;
            ContentsGetParam getParamInfo = new ContentsGetParam();
            // False asks only for the update stamps, not the parameter lists.
            getParamInfo.reqInfo.data = false;
            getParamInfo.reqInfo.kind = this.paramKind.GetParamKind();
            BesErrorID besError = manager.GetParameter(getParamInfo, out result, out dbError);
            if (BesErrorUtl.IsSuccess(besError))
            {
                if (false == CheckListInDictionary(result))
                {
                    return false;
                }

            }
            return BesErrorUtl.IsSuccess(besError);
        }

        /// <summary>
        /// Init only creates the dictionaries when they are missing, so entries build up across
        /// fetches: returned kinds are replaced, and kinds absent from this result keep their old
        /// info and flag.
        /// </summary>
        private void RegistListInDictionary(ContentsGetParamResult result)
        {
            if (null == result)
            {
                return;
            }
            dicCtrl.Init();

            foreach (ContentsGetParamResult.ContentsGetParamInfo src in result.info)
            {
                ContentsGetParam.ParamKind key = src.kind;
                dicCtrl.AddInfo(key, src);
            }
        }

        /// <summary>
        /// All flags are reset before comparing, so afterwards they mark only kinds newer than the
        /// cache. A kind not in the cache makes the indexer throw, which SearchDateIsUpdate turns
        /// into false.
        /// </summary>
        private bool CheckListInDictionary(ContentsGetParamResult result)
        {
            dicCtrl.ClearIsChanges();
            if (null == result)
            {
                return false;
            }
            bool anyNew = false;

            foreach (ContentsGetParamResult.ContentsGetParamInfo check in result.info)
            {
                ContentsGetParam.ParamKind kind = check.kind;
                ContentsGetParamResult.ContentsGetParamInfo baseRecord = dicCtrl.Dic[kind];
                if (IsNew(check, baseRecord))
                {
                    dicCtrl.Change(kind);
                    anyNew = true;
                }
            }
            return anyNew;
        }

        private bool IsNew(ContentsGetParamResult.ContentsGetParamInfo checkTarget, ContentsGetParamResult.ContentsGetParamInfo baseRecord)
        {
            // Only a strictly later stamp counts; equal stamps are not new.
            if (checkTarget.update.CompareTo(baseRecord.update) > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Keeps two dictionaries keyed by kind: the latest info, and a changed flag for each
        /// stored kind. Change assumes the flag dictionary exists.
        /// </summary>
        class DictionaryControl
        {
            Dictionary<ContentsGetParam.ParamKind, ContentsGetParamResult.ContentsGetParamInfo> myDic;
            Dictionary<ContentsGetParam.ParamKind, bool> myDicUpdate;

            /// <summary>
            /// Leaves existing dictionaries and their contents alone.
            /// </summary>
            public void Init()
            {
                if (null == myDic)
                {
                    CreateNewDictionary();
                }
            }

            public void Clear()
            {
                myDic = null;
                myDicUpdate = null;
            }

            public void CreateNewDictionary()
            {
                Clear();
                myDic = new Dictionary<ContentsGetParam.ParamKind, ContentsGetParamResult.ContentsGetParamInfo>();
                myDicUpdate = new Dictionary<ContentsGetParam.ParamKind, bool>();
            }

            public void ClearIsChanges()
            {
                if (null == myDicUpdate)
                {
                    return;
                }
                // The keys are copied first so values are not changed while enumerating Keys,
                // which can invalidate the enumerator.
                List<ContentsGetParam.ParamKind> updateKeyList = new List<ContentsGetParam.ParamKind>();
                foreach (ContentsGetParam.ParamKind key in myDicUpdate.Keys)
                {
                    updateKeyList.Add(key);
                }
                foreach (ContentsGetParam.ParamKind key in updateKeyList)
                {
                    myDicUpdate[key] = false;
                }
            }

            public Dictionary<ContentsGetParam.ParamKind, ContentsGetParamResult.ContentsGetParamInfo> Dic
            {
                get { return myDic; }
                set { myDic = value; }
            }

            public bool IsChange(ContentsGetParam.ParamKind kind)
            {
                if (null == myDicUpdate)
                {
                    return false;
                }
                if (false == myDicUpdate.ContainsKey(kind))
                {
                    return false;
                }
                return myDicUpdate[kind];
            }

            public void Change(ContentsGetParam.ParamKind key)
            {
                myDicUpdate[key] = true;
            }

            /// <summary>
            /// A kind already present is removed from both dictionaries and re-added, so a repeated
            /// kind replaces its info and is flagged changed.
            /// </summary>
            public void AddInfo(ContentsGetParam.ParamKind kind, ContentsGetParamResult.ContentsGetParamInfo info)
            {
                if (myDic.ContainsKey(kind))
                {
                    myDic.Remove(kind);
                    myDicUpdate.Remove(kind);
                }
                myDic.Add(kind, info);
                myDicUpdate.Add(kind, true);
            }

            /// <summary>
            /// Reads myDicUpdate directly, so it throws if no dictionary has been created;
            /// SearchDateIsUpdate only calls it after a comparison that found a newer stamp.
            /// </summary>
            public List<ContentsGetParam.ParamKind> GetChangesKindList()
            {
                List<ContentsGetParam.ParamKind> lists = new List<ContentsGetParam.ParamKind>();
                foreach (ContentsGetParam.ParamKind key in this.myDicUpdate.Keys)
                {
                    if (this.myDicUpdate[key])
                    {
                        lists.Add(key);
                    }
                }
                return lists;
            }

        }



        /// <summary>
        /// Builds a ContentsGetParam.ParamKind mask that starts as None; its setters use the same
        /// OR-then-subtract pattern as ContentsInfoLoadType, so false clears just that kind.
        /// </summary>
        public class ContentsGetParamKind
        {
            ContentsGetParam.ParamKind kind;

            public ContentsGetParamKind()
            {
                kind = ContentsGetParam.ParamKind.None;
            }
            public ContentsGetParamKind(ContentsGetParam.ParamKind type)
            {
                kind = type;
            }

            /// <summary>
            /// Replaces the mask with the OR of the list; an empty list gives None.
            /// </summary>
            public void SetKinds(List<ContentsGetParam.ParamKind> kinds)
            {
                this.Nothing();
                ContentsGetParam.ParamKind mask = ContentsGetParam.ParamKind.None;
                // The loop variable hides the field named kind, which is why the result is written
                // through this.kind.
                foreach (ContentsGetParam.ParamKind kind in kinds)
                {
                    mask |= kind;
                }
                this.kind = mask;
            }

            public void Nothing()
            {
                kind = ContentsGetParam.ParamKind.None;
            }

            /// <summary>
            /// True ORs the kind in; false first ORs it so the bit is present, then subtracts it,
            /// clearing it whatever the prior state.
            /// </summary>
            public bool Officer1Name
            {
                set
                {
                    kind |= ContentsGetParam.ParamKind.Officer1Name;
                    if (false == value)
                    {
                        kind -= ContentsGetParam.ParamKind.Officer1Name;
                    }
                }
            }

            public bool Officer2Name
            {
                set
                {
                    kind |= ContentsGetParam.ParamKind.Officer2Name;
                    if (false == value)
                    {
                        kind -= ContentsGetParam.ParamKind.Officer2Name;
                    }
                }
            }

            public bool Field1
            {
                set
                {
                    kind |= ContentsGetParam.ParamKind.Field1;
                    if (false == value)
                    {
                        kind -= ContentsGetParam.ParamKind.Field1;
                    }
                }
            }

            public bool Field2
            {
                set
                {
                    kind |= ContentsGetParam.ParamKind.Field2;
                    if (false == value)
                    {
                        kind -= ContentsGetParam.ParamKind.Field2;
                    }
                }
            }

            public bool Field3
            {
                set
                {
                    kind |= ContentsGetParam.ParamKind.Field3;
                    if (false == value)
                    {
                        kind -= ContentsGetParam.ParamKind.Field3;
                    }
                }
            }

            public bool Field4
            {
                set
                {
                    kind |= ContentsGetParam.ParamKind.Field4;
                    if (false == value)
                    {
                        kind -= ContentsGetParam.ParamKind.Field4;
                    }
                }
            }

            public bool Field5
            {
                set
                {
                    kind |= ContentsGetParam.ParamKind.Field5;
                    if (false == value)
                    {
                        kind -= ContentsGetParam.ParamKind.Field5;
                    }
                }
            }

            public bool ClassifyTag
            {
                set
                {
                    kind |= ContentsGetParam.ParamKind.ClassifyTag;
                    if (false == value)
                    {
                        kind -= ContentsGetParam.ParamKind.ClassifyTag;
                    }
                }
            }

            public bool CaseFileNumber
            {
                set
                {
                    kind |= ContentsGetParam.ParamKind.CaseFileNumber;
                    if (false == value)
                    {
                        kind -= ContentsGetParam.ParamKind.CaseFileNumber;
                    }
                }
            }

            public bool GPIO
            {
                set
                {
                    kind |= ContentsGetParam.ParamKind.GPIO;
                    if (false == value)
                    {
                        kind -= ContentsGetParam.ParamKind.GPIO;
                    }
                }
            }
            /// <summary>
            /// Overwrites every earlier switch with the All value.
            /// </summary>
            public void All()
            {
                kind = ContentsGetParam.ParamKind.All;
            }

            public ContentsGetParam.ParamKind GetParamKind()
            {
                return kind;
            }

        }

    }
}
