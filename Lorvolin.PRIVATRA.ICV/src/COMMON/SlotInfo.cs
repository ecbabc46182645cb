/*
 * Holds one slot's index, card text and serial number. Values are set through the constructor and
 * can be read or changed through either the public fields or the matching properties, which share
 * the same storage.
 */
using System;

namespace Lorvolin.PRIVATRA.ICV.COMMON
{
    /// <summary>
    /// ドライブの情報クラス
    /// </summary>
    public class SlotInfo
    {
        /// <summary>
        /// N番目
        /// </summary>
        public int        no;

        /// <summary>
        /// スロット情報
        /// </summary>
        public String     card;

        /// <summary>
        /// シリアル番号情報
        /// </summary>
        public String     serialNo;

        /// <summary>
        /// N番目
        /// </summary>
        public Int32 No
        {
            // Get and set pass straight through to the field, so a write made through either one
            // shows up in the other.
            get
            {
                return no;
            }
            set
            {
                no = value;
            }
        }

        /// <summary>
        /// スロット情報
        /// </summary>
        public String CardInfo
        {
            get
            {
                return card;
            }
            set
            {
                card = value;
            }
        }

        /// <summary>
        /// シリアル番号情報
        /// </summary>
        public String SerialNo
        {
            get
            {
                return serialNo;
            }
            set
            {
                serialNo = value;
            }
        }

        /// <summary>
        /// Arguments are stored as given, with no range or null checks.
        /// </summary>
        public SlotInfo(int no, String card, String serialNo)
        {
            this.no = no;
            this.card = card;
            this.serialNo = serialNo;
        }
    }
}
