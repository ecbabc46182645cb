/*
 * Holds one received RTP datagram together with its sequence number, so that RTPPacketBuffer can
 * sort and release it.
 */
namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    class RTPPacket
    {
        private int sequenceNumber;
        private byte[] packet;

        internal int SequenceNumber
        {
            get { return this.sequenceNumber; }
            set { this.sequenceNumber = value; }
        }

        internal byte[] Packet
        {
            get { return this.packet; }
            set { this.packet = value; }
        }
    }
}
