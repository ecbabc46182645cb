/*
 * Holds the state for deciding whether a recording falls inside an offload period, with the DB
 * server time given to the constructor as the fixed reference for every check. setDefaultValue
 * loads minute thresholds for classified and unclassified recordings from OtherSetting, and
 * setGroupValue may then override them from a machine group. setClassifyOrderList builds
 * classifyOrderList and records whether any classification has an order. Call setDefaultValue
 * before setGroupValue, because the group step falls back to the current values and a later
 * setDefaultValue would erase the overrides.
 */
using System;
using System.Collections.Generic;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>オフロードルール一時保存</summary>
    public class OffloadRuleCheckInfo
    {
        /// <summary>nullの場合に使用するデフォルト値</summary>
        private int classifiedValue;
        /// <summary>nullの場合に使用するデフォルト値</summary>
        private int unclassifiedValue;
        /// <summary>bes動作中取得DBサーバ現在時刻</summary>
        private System.DateTime besDateTimeUtcNow;
        /// <summary>オフロードルールグループと紐づく分類に順番が設定されているかどうか</summary>
        private bool isExistClassifyOrder;
        /// <summary>nullの場合に使用するデフォルト値のチェック 分類1件以上</summary>
        /// <returns>DBの設定時間(分)</returns>
        public int GetClassifiedValue()
        {
            return classifiedValue;
        }
        /// <summary>nullの場合に使用するデフォルト値のチェック 分類0件</summary>
        /// <returns>DBの設定時間(分)</returns>
        public int GetUnclassifiedValue()
        {
            return unclassifiedValue;
        }

        /// <summary>分類によるオフロード順の並び替えリスト</summary>
        public List<string> classifyOrderList = new List<string>();

        /// <summary>コンストラクタ</summary>
        /// <param name="besDateTime">取得DBサーバ現在時刻</param>
        public OffloadRuleCheckInfo(System.DateTime besDateTime)
        {
            // Stored once and never updated, so every period check on this instance measures
            // against the same moment.
            besDateTimeUtcNow = besDateTime;
        }

        /// <summary>nullの場合に使用するデフォルト値をセットする。</summary>
        /// <param name="setting">その他設定情報</param>
        public void setDefaultValue(OtherSetting setting)
        {
            // A missing setting becomes 0 minutes, which the period checks treat as disabled.
            classifiedValue = setting.offloadRuleClassifiedDefault.HasValue ? (int)setting.offloadRuleClassifiedDefault.Value : 0;
            unclassifiedValue = setting.offloadRuleUnclassifiedDefault.HasValue ? (int)setting.offloadRuleUnclassifiedDefault.Value : 0;
        }

        /// <summary>所属グループの値でoffload_rule_classified, offload_rule_unclassifiedを上書きする</summary>
        /// <param name="resInfo">検索グループ情報</param>
        public void setGroupValue(OffloadRuleMachineGroupSearchResult resInfo)
        {
            // A null or empty result leaves the defaults as they are, and only the first entry is
            // ever read.
            if (resInfo != null && resInfo.infoList != null && resInfo.infoList.Count > 0)
            {
                // Each value falls back separately: with defaults 60 and 30 and a group giving
                // classified null and unclassified 10, the result is 60 and 10.
                classifiedValue = resInfo.infoList[0].classifiedValue.HasValue ? resInfo.infoList[0].classifiedValue.Value : classifiedValue;
                unclassifiedValue = resInfo.infoList[0].unclassifiedValue.HasValue ? resInfo.infoList[0].unclassifiedValue.Value : unclassifiedValue;
            }
        }

        /// <summary>オフロードルール分類順のリストをセットする</summary>
        /// <param name="clsList">検索分類情報</param>
        public void setClassifyOrderList(List<ClassifyDetailInfo> clsList)
        {
            // Cleared so that repeated calls don't stack names, but isExistClassifyOrder is only
            // ever set and never reset, so it stays true once any call has seen an order.
            classifyOrderList.Clear();
            // 順番に空白は末尾に持っていく
            List<string> noOrderList = new List<string>();
            List<ClassifyDetailInfo> orderList = new List<ClassifyDetailInfo>();
            List<string> alignedOrderList = new List<string>();

            foreach (ClassifyDetailInfo info in clsList)
            {
                if (info.offloadOrder.HasValue)
                {
                    orderList.Add(info);
                    isExistClassifyOrder = true;
                }
                else
                {
                    // Names without an order keep their input sequence and are appended after the
                    // ordered ones.
                    noOrderList.Add(info.name);
                }
            }
            // Sorts ascending by offloadOrder: B=3, A=1 and C unset give A, B, C. List.Sort is not
            // stable, so entries with equal orders may swap.
            orderList.Sort(delegate(ClassifyDetailInfo a, ClassifyDetailInfo b)
            {
                return a.offloadOrder.Value - b.offloadOrder.Value;
            });
            for (var i = 0; i < orderList.Count; i++)
            {
                alignedOrderList.Add(orderList[i].name);
            }
            classifyOrderList.AddRange(alignedOrderList);
            classifyOrderList.AddRange(noOrderList);
        }

        public string toStringOffloadSetting()
        {
            // Prints the reference time to milliseconds alongside both thresholds.
            return string.Format("OffloadRuleCheckInfo besDateTimeUtcNow={0}, classifiedValue={1}, unclassifiedValue={2}"
                                            , besDateTimeUtcNow.ToString("yyyy/MM/dd HH:mm:ss.fff")
                                            , classifiedValue, unclassifiedValue);
        }

        /// <summary>オフロード対象の期間中であるかどうかのチェック</summary>
        /// <param name="utcRecET">録画中止時刻</param>
        /// <param name="classifyCount">分類件数</param>
        /// <returns>期間中かどうか</returns>
        public Boolean checkWithInPeriod(System.DateTime utcRecET, int classifyCount)
        {
            // Any positive count uses the classified threshold; zero or a negative count uses the
            // unclassified one.
            if (classifyCount > 0)
            {
                return checkWithInClassifiedPeriod(utcRecET);
            }
            else
            {
                return checkWithInUnclassifiedPeriod(utcRecET);
            }
        }

        /// <summary>オフロード対象の期間中であるかどうかのチェック 分類1件以上の条件</summary>
        /// <param name="recET">録画中止時刻</param>
        /// <returns>期間中かどうか</returns>
        private Boolean checkWithInClassifiedPeriod(System.DateTime recET)
        {
            // 0分は無効
            return classifiedValue > 0 && checkWithInPeriod(besDateTimeUtcNow, recET, classifiedValue);
        }

        /// <summary>オフロード対象の期間中であるかどうかのチェック 分類0件の条件</summary>
        /// <param name="recET">録画中止時刻</param>
        /// <returns>期間中かどうか</returns>
        private Boolean checkWithInUnclassifiedPeriod(System.DateTime recET)
        {
            // 0分は無効
            return unclassifiedValue > 0 && checkWithInPeriod(besDateTimeUtcNow, recET, unclassifiedValue);
        }

        /// <param name="besDT">チェック実行時刻</param>
        /// <param name="recET">録画中止時刻</param>
        /// <param name="periodVal">期間(分)</param>
        /// <returns>期間内かどうか</returns>
        /// <summary>オフロード対象の期間中であるかどうかのチェック実処理</summary>
        private Boolean checkWithInPeriod(System.DateTime besDT, System.DateTime recET, int periodVal)
        {
            // Fractional minutes between the reference time and the recording end. A reference of
            // 10:00 and an end of 09:15 give 45, which is under a 60-minute period, so the result
            // is true; an end of 08:30 gives 90, so false. An end later than the reference gives a
            // negative value and is always inside.
            var diffTotalMinutes = (besDT - recET).TotalMinutes;
            if (diffTotalMinutes < periodVal)
            {
                return true;
            }
            return false;
        }
        
        /// <summary>オフロード処理を実施しなければならない状態かどうか判定する</summary>
        /// <returns>実行が必要かどうか</returns>
        public Boolean isExecOffload()
        {
            // Offload is needed if either threshold is positive or any classification had an
            // order, even when both thresholds are 0.
            if(this.classifiedValue > 0)
            {
                return true;
            }
            if (this.unclassifiedValue > 0)
            {
                return true;
            }
            if (isExistClassifyOrder)
            {
                return true;
            }
            return false;
        }
    }
}
