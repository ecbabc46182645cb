/*
 * Holds one card slot's number, card text and serial number; each property reads and writes the
 * matching public field.
 */
namespace Lorvolin.PRIVATRA.ICV.COMMON
{
    /// <summary>
    /// Card slot information of a recorder.
    /// </summary>
    internal class SlotInfo
    {
        public int no;
        public string card;
        public string serialNo;

        public SlotInfo(int no, string card, string serialNo)
        {
            this.no = no;
            this.card = card;
            this.serialNo = serialNo;
        }

        public int No
        {
            get { return no; }
            set { no = value; }
        }

        /// <summary>
        /// Backed by the field card, which the constructor fills from its card argument.
        /// </summary>
        public string CardInfo
        {
            get { return card; }
            set { card = value; }
        }

        public string SerialNo
        {
            get { return serialNo; }
            set { serialNo = value; }
        }
    }
}
