/*
 * Buffers received RTP packets and releases them through Get in the order the caller should
 * forward them. Without reordering it acts as a plain FIFO. With reordering it sorts packets
 * relative to the last one released and waits for a missing packet until the buffered span reaches
 * reorderingBufferSize; it then releases the next packet and reports how many were skipped.
 * Sequence numbers are 16-bit and wrap from 65535 to 0, which CalculateSequenceNumberDifference
 * and CompareSequenceIdInGap both account for.
 */
using System;
using System.Collections.Generic;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    /// <summary>
    /// 再生安定化用パケットバッファ
    /// </summary>
    class RTPPacketBuffer
    {
        internal bool isReordering; //再生安定化モードか？

        internal int reorderingBufferSize;  //パケットバッファリングサイズ

        /// <summary>
        /// Put only appends, so the list is unsorted until Get sorts it.
        /// </summary>
        private List<RTPPacket> dataList; //パケットバッファ

        /// <summary>
        /// Base for every difference and sort; it starts at the constructor value and is set to
        /// each packet that Get returns.
        /// </summary>
        private int lastSendSequenceNumber;   //最後に送ったSequenceNumber

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="isReordering">再生安定化モードフラグ</param>
        /// <param name="reorderingBufferSize">再生安定化モード時のバッファサイズ</param>
        /// <param name="lastSequenceNumber">初回パケット時の最後に送ったSequenceNumber</param>
        internal RTPPacketBuffer(bool isReordering, int reorderingBufferSize, int lastSequenceNumber)
        {
            this.isReordering = isReordering;
            this.reorderingBufferSize = reorderingBufferSize;
            this.dataList = new List<RTPPacket>();
            // Transfer passes the first packet's sequence minus one (65535 for 0), so that first
            // packet has difference 1 and is released at once.
            this.lastSendSequenceNumber = lastSequenceNumber;
        }

        /// <summary>
        /// データを入れる
        /// </summary>
        /// <param name="sequence">RTPパケットのSequenceNumber</param>
        /// <param name="rtpPacket">RTPパケットデータ</param>
        internal void Put(int sequence, byte[] rtpPacket)
        {
            RTPPacket wPacket = new RTPPacket();
            wPacket.SequenceNumber = sequence;
            wPacket.Packet = rtpPacket;
            
            // Put neither sorts nor removes duplicates.
            this.dataList.Add(wPacket);
        }


        /// <summary>
        /// データを取り出す
        /// </summary>
        internal bool Get(out int sequence, out byte[] rtpPacket, out int packetLossCount)
        {
            if (this.dataList.Count > 0)
            {
                if (!this.isReordering)
                {   //再生安定化なしの場合
                    // Without reordering, the oldest packet is returned as it is and loss is
                    // always reported as 0; in that mode Transfer counts gaps itself.
                    RTPPacket wPacket = this.dataList[0];
                    this.dataList.RemoveAt(0);

                    sequence = wPacket.SequenceNumber;
                    rtpPacket = wPacket.Packet;
                    packetLossCount = 0;

                    this.lastSendSequenceNumber = sequence;

                    return true;
                }

                //送信済みシーケンスからの差確認と並び替え
                this.dataList.Sort(this.CompareSequenceIdInGap);

                //先頭側の差を算出
                int headDifference = this.CalculateSequenceNumberDifference(this.dataList[0].SequenceNumber);

                //最後尾の差を算出
                int tailDifference = this.CalculateSequenceNumberDifference(this.dataList[this.dataList.Count - 1].SequenceNumber);

                //先頭のSeqが送信済みの差が1
                if (headDifference == 1)
                {
                    // The head is exactly the next sequence number, so it is released with no
                    // loss.
                    RTPPacket wPacket = this.dataList[0];
                    this.dataList.RemoveAt(0);

                    sequence = wPacket.SequenceNumber;
                    rtpPacket = wPacket.Packet;
                    packetLossCount = headDifference - 1;

                    this.lastSendSequenceNumber = sequence;

                    //送信対象外なら削除する
                    this.DropInvalidPacket();

                    return true;
                }
                
                //差がパケットバッファリングサイズ以上だったら気にせず送る
                if (tailDifference >= this.reorderingBufferSize &&
                    tailDifference < 65535 - this.reorderingBufferSize + 1)
                {
                    // The span up to the tail has reached the buffer size, so waiting stops: the
                    // head is released even across a gap, with headDifference - 1 reported lost.
                    // Example: size 10, last sent 100 and buffer [103, 111] give head 3 and tail
                    // 11, so 103 is released with loss 2. The upper bound 65536 - size keeps a
                    // tail that sits just behind the last sent number from counting as far ahead.
                    // With size 0, any tail passes, so the head is always released.
                    RTPPacket wPacket = this.dataList[0];
                    this.dataList.RemoveAt(0);

                    sequence = wPacket.SequenceNumber;
                    rtpPacket = wPacket.Packet;
                    packetLossCount = headDifference - 1;

                    this.lastSendSequenceNumber = sequence;

                    //送信対象外なら削除する
                    this.DropInvalidPacket();

                    return true;
                }

                //差がパケットバッファリングサイズ未満の場合は送らずに待つ
                this.DropInvalidPacket();
            }
            // Nothing to release: the out values are -1, null and 0, which ends the caller's drain
            // loop.
            sequence = -1;
            rtpPacket = null;
            packetLossCount = 0;

            return false;
        }

        /// <summary>
        /// 配信対象外のパケットを削除する
        /// </summary>
        private void DropInvalidPacket()
        {
            // Ends at the lowest index whose distance from the last sent number exceeds the buffer
            // size, and that packet plus every packet after it are removed. Packets at or behind
            // the last sent number wrap to distances near 65536 and are removed this way. Example:
            // size 10, last sent 100 and [103, 115] remove 115.
            int deleteStartIndex = -1;

            //後ろから見た時に最後に送信したパケットから差がパケットバッファリングサイズ以上のものを配信対象外とする
            for (int loop = this.dataList.Count - 1; loop >= 0; loop--)
            {
                if (this.CalculateSequenceNumberDifference(this.dataList[loop].SequenceNumber) > this.reorderingBufferSize)
                {
                    deleteStartIndex = loop;
                }    
            }
            
            //配信対象外のパケットが有ったら削除する
            if (deleteStartIndex >= 0)
            {
                this.dataList.RemoveRange(deleteStartIndex, this.dataList.Count - deleteStartIndex);
            }
        }

        /// <summary>
        /// 対象のSequenceNumberと送信したSequenceNumberの差分を算出する
        /// </summary>
        private int CalculateSequenceNumberDifference(int sequenceNumber)
        {
            // Forward distance modulo 65536 from the last sent number. Example: last 65530 and
            // sequence 4 give 4 + 5 + 1 = 10; a sequence equal to the last gives 0.
            int difference = sequenceNumber - this.lastSendSequenceNumber;
            if (difference < 0)
            {
                difference = sequenceNumber + (65535 - this.lastSendSequenceNumber) + 1;
            }
            return difference;
        }

        /// <summary>
        /// 送信したSequenceNumberを基準にパケットの順序を比較する
        /// </summary>
        internal int CompareSequenceIdInGap(RTPPacket a, RTPPacket b)
        {
            // Compares raw sequence numbers with the last sent number: packets above it sort first
            // in ascending order, and packets at or below it sort after them, also in ascending
            // order. Example: with last sent 65534, [1, 65535, 0] sorts to [65535, 0, 1].
            int aDifference = a.SequenceNumber;
            int bDifference = b.SequenceNumber;

            //両方とも送信したシーケンスより大きい＝まだ送信していないシーケンス
            if (this.lastSendSequenceNumber < aDifference && this.lastSendSequenceNumber < bDifference)
            {
                return aDifference - bDifference;
            }
        
            //送信したシーケンス以下の方を後ろにする
            if (this.lastSendSequenceNumber < aDifference && this.lastSendSequenceNumber >= bDifference)
            {
                return -1;
            }
            if (this.lastSendSequenceNumber >= aDifference && this.lastSendSequenceNumber < bDifference)
            {
                return 1;
            }
            return aDifference - bDifference;
        }



    }
}
