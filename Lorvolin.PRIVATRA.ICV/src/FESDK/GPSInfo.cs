/*
 * Holds GPS settings: the time allowed for collecting a position, the antenna connection state and
 * the geodetic system. All three properties store values unchanged, and CollectionTime is a plain
 * int with no range check.
 */
using System;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
	[Serializable]
	[Obfuscation(Feature = "-rename", Exclude = (false))]
	public class GPSInfo
    {
        private int collectionTime;
        private ConnectState connectState;
        private GeodeticSystem geodeticSystem;

		/// <summary>
		/// <para>コメント収集時間に設定した時間以内に</para>
		/// <para>緯度経度を受信出来ない場合は</para>
		/// <para>コメント収集をあきらめて</para>
		/// <para>コメント入力画面に戻ります。</para>
		/// </summary>
		public int CollectionTime
		{
			get { return collectionTime; }
			set { collectionTime = value; }
		}

		/// <summary>
		/// GPSアンテナ接続状態
		/// </summary>
		public ConnectState Connect
		{
			get { return connectState; }
			set { connectState = value; }
		}

		/// <summary>
		/// GPS測地系設定
		/// </summary>
		public GeodeticSystem Geodetic
		{
			get { return geodeticSystem; }
			set { geodeticSystem = value; }
		}
	}
}
