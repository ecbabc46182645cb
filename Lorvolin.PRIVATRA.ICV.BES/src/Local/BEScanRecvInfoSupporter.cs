/*
 * Gives consumers a single iteration interface over whichever BEScanRecvInfo queue is named by the
 * BEScanType chosen at construction. HasNext and Next dispatch to the matching static methods, and
 * any type other than VPU, BWC or FE falls back to the FrontEnd queue. Instances hold no data of
 * their own, so every supporter of the same type drains the same shared queue.
 */
using Lorvolin.PRIVATRA.ICV.BES.Extend;


namespace Lorvolin.PRIVATRA.ICV.BES.Local
{
    /**
     * スキャンパケットリストから順次 IP アドレスを通知する吐き出し機構を提供するクラス
     * @note スキャンパケットを受信したクラス側で初期化を行うこと
     */
    public class BEScanRecvInfoSupporter
    {
        /** スキャンパケットリスト取得タイプ種別 */
        protected BEScanType _type;

        /**
         * コンストラクタ
         * @param type ScanType.VPU
         */
        public BEScanRecvInfoSupporter(BEScanType type)
        {
            // The type is fixed for the lifetime of the instance.
            _type = type;
        }

        /**
         * スキャンパケットリストに次データがあるかを確認する
         * @note
         *  上位側では、スキャンパケットリストが空になった時点で、
         *  受信側で new されていた変数を解放する前提で設計すること
         * @result true(スキャンパケットリストにデータが存在する)
         * @result false(スキャンパケットリストが空になっている)
         */
        public bool HasNext()
        {
            switch (_type)
            {
                case BEScanType.VPU:
                    {
                        return BEScanRecvInfo.HasNextVPU();
                    }
                case BEScanType.BWC:
                    {
                        return BEScanRecvInfo.HasNextBWC();
                    }
                case BEScanType.FE:
                    {
                        return BEScanRecvInfo.HasNextFE();
                    }
                // Unlisted types are served from the FrontEnd queue.
                default:
                    {
                        return BEScanRecvInfo.HasNextFE();
                    }
            }
        }

        /**
         * 次のスキャンパケットを取得する
         * @return スキャンパケット
         */
        public IPAddressRange Next()
        {
            // On an empty queue this returns the default IPAddressRange, so call it after HasNext
            // returns true.
            switch (_type)
            {
                case BEScanType.VPU:
                    {
                        return BEScanRecvInfo.NextVPU();
                    }
                case BEScanType.BWC:
                    {
                        return BEScanRecvInfo.NextBWC();
                    }
                case BEScanType.FE:
                    {
                        return BEScanRecvInfo.NextFE();
                    }
                // Same fallback to the FrontEnd queue as in HasNext.
                default:
                    {
                        return BEScanRecvInfo.NextFE();
                    }
            }
        }
    }
}
