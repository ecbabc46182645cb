/*
 * Carries rows read from the database in Data and an End flag that starts false. Neither property
 * validates what it is given.
 */
using System.Collections.Generic;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    public class ReadDBArgs
    {
        #region Propaties
        /// <summary>
        /// This is null until a list is assigned.
        /// </summary>
        protected List<SQLReadData> data;
        /// <summary>
        /// 引数にてSQL情報の指定を行っても反映されない件に対する対応
        /// </summary>
        public List<SQLReadData> Data { get { return data; } set { data = value; } }

        /// <summary>
        /// データ読み込み完了の確認用
        /// </summary>
        protected bool end = false;
        public bool End { get{ return end; } set { end = value; } }
        #endregion
    }
}
