using System;
using System.Xml;
 
namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>
	/// その他の設定情報
	/// </summary>
	
	[Serializable, System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
	public class OtherSetting
	{
		/// <summary>
		/// ストリーミング中のビデオ映像転送の無効
		/// </summary>
		public bool? strmVideoOnlyWhileRec;
		
		/// <summary>
		/// ストリーミング中の音声データ転送の無効
		/// </summary>
		public bool? strmAudioOnlyWhileRec;
		
		/// <summary>
		/// ストリーミング中の遠隔録画操作の無効
		/// </summary>
		public bool? strmRemoteRec;
		
		/// <summary>
		/// 不足アップロード返信要求タイプリスト
		/// </summary>
		/// <remarks>
		/// XML形式の文字列で保持する
		/// (例)<Info><RequestType><Name>UploadFile</Name></RequestType><RequestType><Name>GetFileInfo</Name></RequestType></Info>
		/// </remarks>		
		[System.Runtime.Serialization.OptionalField(VersionAdded=2)]
		public string publishRequestTypeList;

		/// <summary>
		/// 返信要求タイプリストを返す
		/// </summary>
		/// <returns>返信要求タイプ</returns>
		public string[] GetRequestType()
		{
			//引数のチェック
			string[] strInfoList = null;
			// Null or empty input returns null, not an empty array, so callers must check for
			// null.
			if (string.IsNullOrEmpty(publishRequestTypeList))
			{
				return strInfoList;
			}

			XmlDocument document = new XmlDocument();
			XmlNodeList requestTypeList = null;
			XmlNode requestType = null;

			// LoadXml throws XmlException on malformed text. The exception is not caught here.
			document.LoadXml(publishRequestTypeList);

			//要求情報のセレクト
			requestTypeList = document.SelectSingleNode("/Info").SelectNodes("RequestType");

			//出力
			strInfoList = new string[requestTypeList.Count];
			for (int i = 0; i < requestTypeList.Count; i++)
			{
				requestType = requestTypeList[i].SelectSingleNode("Name");
				// A RequestType without a Name child leaves a null slot, so the array keeps one
				// entry per RequestType in document order.
				if (requestType != null)
				{
					strInfoList[i] = requestType.InnerText;
				}
			}

			return strInfoList;
		}

		/// <summary>
		/// 返した結果のトラブルシューティングを行う時に必要とする文字列を出力する
		/// </summary>
		/// <returns></returns>
		public string toStringOffloadSetting()
		{
			// besDateTimeUtcNow is the raw string. Null nullable values format as empty text.
			return string.Format("offloadRuleClassifiedDefault={0}, offloadRuleUnclassifiedDefault={1}, besDateTimeUtcNow={2}"
							,offloadRuleClassifiedDefault,offloadRuleUnclassifiedDefault,besDateTimeUtcNow);
		}

		/// <summary>
		/// 分類ファイル保持保管期間停止オフロード
		/// </summary>
		[System.Runtime.Serialization.OptionalField(VersionAdded=3)]
		public int? offloadRuleClassifiedDefault;

		/// <summary>
		/// 未分類ファイル保持保管期間停止オフロード
		/// </summary>
		[System.Runtime.Serialization.OptionalField(VersionAdded=3)]
		public int? offloadRuleUnclassifiedDefault;

		/// <summary>
		/// BES起動中にキューイングしたオフロード処理を実行する最初の処理で取得したDB現在時刻
		/// </summary>
		[System.Runtime.Serialization.OptionalField(VersionAdded=3)]
		public string besDateTimeUtcNow;
		
		/// <summary>
		/// VPU mk2 LiveStreaming Bitrate
		/// </summary>
		[System.Runtime.Serialization.OptionalField(VersionAdded = 4)]
		public int? vpuMk2StreamingBitrate;

		/// <summary>
		/// VPU mk2 LiveStreaming Resolution
		/// </summary>
		[System.Runtime.Serialization.OptionalField(VersionAdded = 4)]
		public string vpuMk2StreamingResolution;

		/// <summary>
		/// VPU mk2 LiveStreaming Frame Rate
		/// </summary>
		[System.Runtime.Serialization.OptionalField(VersionAdded = 4)]
		public int? vpuMk2StreamingFramerate;

		/// <summary>
		/// VPU mk3 LiveStreaming Bitrate
		/// </summary>
		[System.Runtime.Serialization.OptionalField(VersionAdded = 4)]
		public int? vpuMk3StreamingBitrate;

		/// <summary>
		/// VPU mk3 LiveStreaming Resolution
		/// </summary>
		[System.Runtime.Serialization.OptionalField(VersionAdded = 4)]
		public string vpuMk3StreamingResolution;

		/// <summary>
		/// VPU mk3 LiveStreaming Frame Rate
		/// </summary>
		[System.Runtime.Serialization.OptionalField(VersionAdded = 4)]
		public int? vpuMk3StreamingFramerate;
		
		/// <summary>
		/// 遠隔録画停止操作を行わないかどうか
		/// </summary>
		[System.Runtime.Serialization.OptionalField(VersionAdded = 5)]
		public bool? strmRemoteRecStop = null;

		/// <summary>
		/// Streaming 画面に表示するOSD情報
		/// </summary>
		[System.Runtime.Serialization.OptionalField(VersionAdded = 5)]
		public StreamingOSDInfo strmOSDInfo;

		/// <summary>
		/// BESの識別子
		/// </summary>
		[System.Runtime.Serialization.OptionalField(VersionAdded = 6)]
		public string besIdentifer;
	}
}
