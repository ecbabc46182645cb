/*
 * Builds each device command as a string array that starts with "PIRequest" and a command name,
 * sends it through SendRequest, and maps the first element of the reply, a status string, to a
 * ResultCode. A null or empty reply from SendRequest is reported as Timeout. "200" means success
 * once any expected fields are present; other codes become Error or a failure specific to the
 * command. Get commands copy the fields after the status, and for lists a count in the second
 * element, into out values after checking the reply is long enough. SD formatting and recording
 * deletion skip this path and go straight to the connection's GetInCarVideoX.
 */
using System;
using System.Threading;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.SDK;
using Lorvolin.PRIVATRA.ICV.Encryptions;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
	/// <summary>
	/// class RequestBWC.<br/>
	/// Supports the execution of commands using the BWC.
	/// </summary>
	public class RequestBWC : IDisposable
	{
		//****************************************************************************
		// Members
		//****************************************************************************
		protected IBWCNet bwcNet = null;
		protected ICVLoggingForFE log = null;
		/// <summary>
		/// FESDK is only the default; the constructor overwrites it. BWSDFormat and VSDeleteRecData
		/// pass this value with their direct requests.
		/// </summary>
		protected ClientType client = ClientType.FESDK;

		//****************************************************************************
		// Methods
		//****************************************************************************
		#region constructor/destructor
		/// <summary>
		/// constructor
		/// </summary>
		public RequestBWC(IBWCNet net, ClientType clientType)
		{
			// The connection is stored as given, and every request method dereferences it. Dispose
			// is empty, so the connection is neither closed nor released by this class.
			this.bwcNet = net;
			this.client = clientType;
			this.log = FECommon.GetLogging();
		}

		//----------------------------------------------------------------------
		// Dispose Methods
		//----------------------------------------------------------------------
		/// <summary>
		/// Dispose Method
		/// </summary>
		public void Dispose()
		{
		}
		#endregion

		//----------------------------------------------------------------------
		// BWC関連メソッド（直通側）
		//----------------------------------------------------------------------
		#region BWC関連メソッド（直通側）
		public ResultCode BWAuthOfficerId(string officerId, string officerPw)
		{
			// 認証用のハッシュ値の生成
			string hashValue = BWCLoginUtil.CreateHash(officerId, officerPw);
			// The hash of the ID and password is sent instead of the raw credentials. An empty
			// hash ends the call with Error before anything is sent.
			if (string.IsNullOrEmpty(hashValue))
			{
				return (ResultCode.Error);
			}

			// 認証要求の為の乱数生成
			string UUID = BWCLoginUtil.CreateUUID(hashValue);
			// The UUID is derived from the hash and travels as the fourth request element.
			if (string.IsNullOrEmpty(UUID))
			{
				return (ResultCode.Error);
			}

			// 認証リクエストを送信
			string[] request = new string[]{"PIRequest", 
											  "BWAuthOfficerId",
											  hashValue,
											  UUID};

			// The request is ["PIRequest", "BWAuthOfficerId", hash, UUID], and element 0 of the
			// reply is the status code.
			string[] response = this.bwcNet.SendRequest(request);
			if (response == null || response.Length == 0)
			{
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return (ResultCode.Timeout);
			}

			switch (response[0])
			{
				// 取得成功
				case "200":
					return (ResultCode.Success);

				// エラー
				case "400":
				// Both 400 and 460 become FailedAuthentication rather than Error, which lets
				// callers tell a rejected login apart from other failures.
				case "460":
					ICVApplication.AppLogger.Error(response[0]);
					return (ResultCode.FailedAuthentication);
	
				// Any other status, including unknown codes, is logged and returned as Error.
				default:
					ICVApplication.AppLogger.Error(response[0]);
					return (ResultCode.Error);
			}
		}

		/// <summary>
		/// Follows the same flow and status mapping as BWAuthOfficerId, with the admin command
		/// name.
		/// </summary>
		public ResultCode BWAuthAdminId(string adminId, string adminPw)
		{
			// 認証用のハッシュ値の生成
			string hashValue = BWCLoginUtil.CreateHash(adminId, adminPw);
			if (string.IsNullOrEmpty(hashValue))
			{
				return (ResultCode.Error);
			}

			// AppSetMapで使用するUUIDを生成
			string UUID = BWCLoginUtil.CreateUUID(hashValue);
			if (string.IsNullOrEmpty(UUID))
			{
				return (ResultCode.Error);
			}

			// 認証リクエストを送信
			string[] request = new string[]{"PIRequest", 
											  "BWAuthAdminId",
											  hashValue,
											  UUID};

			string[] response = bwcNet.SendRequest(request);
			if (response == null || response.Length == 0)
			{
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return (ResultCode.Timeout);
			}

			switch (response[0])
			{
				// 取得成功
				case "200":
					return (ResultCode.Success);

				// エラー
				case "400":
				case "460":
					ICVApplication.AppLogger.Error(response[0]);
					return (ResultCode.FailedAuthentication);

				default:
					ICVApplication.AppLogger.Error(response[0]);
					return (ResultCode.Error);
			}
		}

		public ResultCode BWGetCardInfo(out string[] cardInfo)
		{
			// Set to null first, so every failure path leaves the out value null.
			cardInfo = null;

			// カードの情報要求
			string[] request = new string[]{"PIRequest", 
											  "BWGetCardInfo"};

			string[] response = bwcNet.SendRequest(request);
			if (response == null || response.Length == 0)
			{
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return (ResultCode.Timeout);
			}

			switch (response[0])
			{
				// 取得成功
				case "200":
					// A reply needs eight elements: the status plus seven card fields. A shorter
					// "200" reply is returned as Error rather than read past its end.
					if (response.Length < 8)
					{
						ICVApplication.AppLogger.Error(response[0]);
						return (ResultCode.Error);
					}
					// Fields are copied in reply order, so cardInfo[i] is response[i+1], and any
					// elements after the eighth are ignored.
					cardInfo = new string[7];
					cardInfo[0] = response[1];
					cardInfo[1] = response[2];
					cardInfo[2] = response[3];
					cardInfo[3] = response[4];
					cardInfo[4] = response[5];
					cardInfo[5] = response[6];
					cardInfo[6] = response[7];

					return (ResultCode.Success);

				// エラー
				case "400":
					ICVApplication.AppLogger.Error(response[0]);
					return (ResultCode.Error);

				default:
					ICVApplication.AppLogger.Error(response[0]);
					return (ResultCode.Error);
			}
		}

		public ResultCode BWGetBatteryInfo(out string[] batteryInfo)
		{
			batteryInfo = null;

			// 電池情報の要求
			string[] request = new string[]{"PIRequest", 
											  "BWGetBatteryInfo"};

			string[] response = bwcNet.SendRequest(request);
			if (response == null || response.Length == 0)
			{
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return (ResultCode.Timeout);
			}

			switch (response[0])
			{
				// 取得成功
				case "200":
					// At least three elements are needed: the status plus two fields. For example,
					// ["200","a","b"] gives batteryInfo = ["a","b"].
					if (response.Length < 3)
					{
						ICVApplication.AppLogger.Error(response[0]);
						return (ResultCode.Error);
					}
					batteryInfo = new string[2];
					batteryInfo[0] = response[1];
					batteryInfo[1] = response[2];

					return (ResultCode.Success);

				// エラー
				case "400":
					ICVApplication.AppLogger.Error(response[0]);
					return (ResultCode.Error);

				default:
					ICVApplication.AppLogger.Error(response[0]);
					return (ResultCode.Error);
			}
		}

		public ResultCode BWGetHardInfo(out string[] hardInfo)
		{
			hardInfo = null;

			// ハードウェア情報の要求
			string[] request = new string[]{"PIRequest", 
											  "BWGetHardInfo"};

			string[] response = bwcNet.SendRequest(request);
			if (response == null || response.Length == 0)
			{
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return (ResultCode.Timeout);
			}

			switch (response[0])
			{
				// 取得成功
				case "200":
					// Six elements are needed: the status plus five hardware fields, copied as
					// hardInfo[i] = response[i+1].
					if (response.Length < 6)
					{
						ICVApplication.AppLogger.Error(response[0]);
						return (ResultCode.Error);
					}
					hardInfo = new string[5];
					hardInfo[0] = response[1];
					hardInfo[1] = response[2];
					hardInfo[2] = response[3];
					hardInfo[3] = response[4];
					hardInfo[4] = response[5];

					return (ResultCode.Success);

				// エラー
				case "400":
					ICVApplication.AppLogger.Error(response[0]);
					return (ResultCode.Error);

				default:
					ICVApplication.AppLogger.Error(response[0]);
					return (ResultCode.Error);
			}
		}

		public ResultCode BWGetEventListCount(out int eventListCnt)
		{
			eventListCnt = 0;

			// イベント数の要求
			string[] request = new string[]{"PIRequest", 
											  "BWGetEventListCount"};

			string[] response = bwcNet.SendRequest(request);
			if (response == null || response.Length == 0)
			{
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return (ResultCode.Timeout);
			}

			switch (response[0])
			{
				// 取得成功
				case "200":
					// The count must be present and parse as an int. For example, ["200","12"]
					// yields 12. The reset guarantees 0 on every error return.
					if (response.Length < 2 || !int.TryParse(response[1], out eventListCnt))
					{
						eventListCnt = 0;
						ICVApplication.AppLogger.Error(response[0]);
						return (ResultCode.Error);
					}
					return (ResultCode.Success);

				// エラー
				case "400":
				// 450 is handled like 400 and any unknown code: it is logged and returns Error.
				case "450":
					ICVApplication.AppLogger.Error(response[0]);
					return (ResultCode.Error);

				default:
					ICVApplication.AppLogger.Error(response[0]);
					return (ResultCode.Error);
			}
		}

		public ResultCode BWGetEventList(
			string eventPath, string getListNum,
			out int eventCnt, out string[] eventList)
		{
			eventCnt = 0;
			eventList = null;

			// イベント情報の要求
			string[] request = new string[]{"PIRequest", 
											  "BWGetEventList",
											  eventPath,
											  getListNum};

			// The event path and the number of entries wanted are sent as strings, unchanged.
			string[] response = bwcNet.SendRequest(request);
			if (response == null || response.Length == 0)
			{
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return (ResultCode.Timeout);
			}

			switch (response[0])
			{
				// 取得成功
				case "200":
					// The count must lie between 0 and the number of elements after it, so the
					// copy loop cannot run past the reply. For example, ["200","2","e1","e2"] has
					// Length 4, and 2 ≤ 4-2 passes; a count of 3 would be rejected.
					if (response.Length < 2 || !int.TryParse(response[1], out eventCnt) ||
						eventCnt < 0 || eventCnt > response.Length - 2)
					{
						eventCnt = 0;
						ICVApplication.AppLogger.Error(response[0]);
						return (ResultCode.Error);
					}
					eventList = new string[eventCnt];
					for (int i = 0; i < eventCnt; i++)
					{
						// Entries start at index 2, after the status and the count. Trailing
						// elements beyond eventCnt are ignored.
						eventList[i] = response[i+2];
					}
					return (ResultCode.Success);

				// エラー
				case "400":
				case "450":
					ICVApplication.AppLogger.Error(response[0]);
					return (ResultCode.Error);

				default:
					ICVApplication.AppLogger.Error(response[0]);
					return (ResultCode.Error);
			}
		}

		public ResultCode BWGetBookmark_Classify(
			string eventPath, string bookmarkIndex, string getListNum,
			out int classifyCnt, out string[] classifyList)
		{
			classifyCnt = 0;
			classifyList = null;

			// イベント情報の要求
			string[] request = new string[]{"PIRequest", 
											  "BWGetBookmark",
											  "1",		// 分類情報のみを要求
											  eventPath,
											  bookmarkIndex,
											  getListNum};

			// Mode "1" asks for classification data. The same BWGetBookmark command serves modes
			// "2" and "3" in the next two methods.
			string[] response = bwcNet.SendRequest(request);
			if (response == null || response.Length == 0)
			{
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return (ResultCode.Timeout);
			}

			switch (response[0])
			{
				// 取得成功
				case "200":
					// Each classification takes three elements, so the count is capped at
					// (Length-2)/3 using integer division. For example, Length 8 leaves 6
					// elements, which allows at most 2 entries, so a count of 3 is rejected.
					if (response.Length < 2 || !int.TryParse(response[1], out classifyCnt) ||
						classifyCnt < 0 || classifyCnt > (response.Length - 2) / 3)
					{
						classifyCnt = 0;
						ICVApplication.AppLogger.Error(response[0]);
						return (ResultCode.Error);
					}
					// The output is a flat array of count*3 strings. Entry i fills indexes 3i to
					// 3i+2 from reply indexes 3i+2 to 3i+4.
					classifyList = new string[classifyCnt * 3];
					for (int i = 0; i < classifyCnt; i++)
					{
						classifyList[(i * 3) + 0] = response[(i * 3) + 2];
						classifyList[(i * 3) + 1] = response[(i * 3) + 3];
						classifyList[(i * 3) + 2] = response[(i * 3) + 4];
					}
					return (ResultCode.Success);

				// エラー
				case "400":
				case "450":
					ICVApplication.AppLogger.Error(response[0]);
					return (ResultCode.Error);

				default:
					ICVApplication.AppLogger.Error(response[0]);
					return (ResultCode.Error);
			}
		}

		public ResultCode BWGetBookmark_Bookmark(
			string eventPath, string bookmarkIndex, string getListNum,
			out int bookmarkCnt, out string[] bookmarkList)
		{
			bookmarkCnt = 0;
			bookmarkList = null;

			// イベント情報の要求
			string[] request = new string[]{"PIRequest", 
											  "BWGetBookmark",
											  "2",		// ブックマイル情報のみを要求
											  eventPath,
											  bookmarkIndex,
											  getListNum};

			string[] response = bwcNet.SendRequest(request);
			if (response == null || response.Length == 0)
			{
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return (ResultCode.Timeout);
			}

			switch (response[0])
			{
				// 取得成功
				case "200":
					// Bookmarks are pairs, so the cap is (Length-2)/2. For example, Length 7
					// leaves 5 elements, integer division allows 2 pairs, and the odd trailing
					// element is ignored.
					if (response.Length < 2 || !int.TryParse(response[1], out bookmarkCnt) ||
						bookmarkCnt < 0 || bookmarkCnt > (response.Length - 2) / 2)
					{
						bookmarkCnt = 0;
						ICVApplication.AppLogger.Error(response[0]);
						return (ResultCode.Error);
					}
					// Bookmark i is stored at bookmarkList[2i] and [2i+1], copied from
					// response[2i+2] and [2i+3].
					bookmarkList = new string[bookmarkCnt * 2];
					for (int i = 0; i < bookmarkCnt; i++)
					{
						bookmarkList[(i * 2) + 0] = response[(i * 2) + 2];
						bookmarkList[(i * 2) + 1] = response[(i * 2) + 3];
					}
					return (ResultCode.Success);

				// エラー
				case "400":
				case "450":
					ICVApplication.AppLogger.Error(response[0]);
					return (ResultCode.Error);

				default:
					ICVApplication.AppLogger.Error(response[0]);
					return (ResultCode.Error);
			}
		}

		public ResultCode BWGetBookmark_CaseFileNumber(
			string eventPath, string bookmarkIndex, string getListNum,
			out int caseFileNumCnt, out string[] caseFileNumList)
		{
			caseFileNumCnt = 0;
			caseFileNumList = null;

			// イベント情報の要求
			string[] request = new string[]{"PIRequest", 
											  "BWGetBookmark",
											  "3",		// 事件番号情報のみを要求
											  eventPath,
											  bookmarkIndex,
											  getListNum};

			string[] response = bwcNet.SendRequest(request);
			if (response == null || response.Length == 0)
			{
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return (ResultCode.Timeout);
			}

			switch (response[0])
			{
				// 取得成功
				case "200":
					// Mode "3" replies are also pairs and are checked and copied the same way as
					// bookmarks.
					if (response.Length < 2 || !int.TryParse(response[1], out caseFileNumCnt) ||
						caseFileNumCnt < 0 || caseFileNumCnt > (response.Length - 2) / 2)
					{
						caseFileNumCnt = 0;
						ICVApplication.AppLogger.Error(response[0]);
						return (ResultCode.Error);
					}
					caseFileNumList = new string[caseFileNumCnt * 2];
					for (int i = 0; i < caseFileNumCnt; i++)
					{
						caseFileNumList[(i * 2) + 0] = response[(i * 2) + 2];
						caseFileNumList[(i * 2) + 1] = response[(i * 2) + 3];
					}
					return (ResultCode.Success);

				// エラー
				case "400":
				case "450":
					ICVApplication.AppLogger.Error(response[0]);
					return (ResultCode.Error);

				default:
					ICVApplication.AppLogger.Error(response[0]);
					return (ResultCode.Error);
			}
		}

		public ResultCode BWEditBookmark_Classify(
			string eventPath, string classifyDate, string classifyInfo, string classifyMemo)
		{
			// 編集要求
			string[] request = new string[]{"PIRequest", 
											  "BWEditBookmark",
											  "1",		// 分類情報
											  eventPath,
											  classifyDate,
											  classifyInfo,
											  classifyMemo};

			// The request is ["PIRequest","BWEditBookmark","1", path, date, info, memo], with the
			// values passed through without validation.
			string[] response = bwcNet.SendRequest(request);
			if (response == null || response.Length == 0)
			{
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return (ResultCode.Timeout);
			}

			switch (response[0])
			{
				// 編集完了
				case "200":
					return (ResultCode.Success);

				// エラー
				case "402":
					ICVApplication.AppLogger.Error(response[0]);
					return (ResultCode.NotBookmarkOperationForAlreadyClassify);

				// These listed codes behave exactly like default; only 402 gets a separate result.
				case "400":
				case "401":
				case "450":
				default:
					ICVApplication.AppLogger.Error(response[0]);
					return (ResultCode.FailedCreateBookmarkClassify);
			}
		}

		public ResultCode BWEditBookmark_Bookmark(
			string eventPath, string bookmarkDate, string bookmarkMemo)
		{
			// 追加要求
			string[] request = new string[]{"PIRequest", 
											  "BWEditBookmark",
											  "2",		// ブックマーク情報
											  eventPath,
											  bookmarkDate,
											  bookmarkMemo};

			string[] response = bwcNet.SendRequest(request);
			if (response == null || response.Length == 0)
			{
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return (ResultCode.Timeout);
			}

			switch (response[0])
			{
				// 編集完了
				case "200":
					return (ResultCode.Success);

				// エラー
				case "402":
					ICVApplication.AppLogger.Error(response[0]);
					return (ResultCode.NotBookmarkOperationForAlreadyBookmark);

				case "400":
				case "401":
				case "450":
				default:
					ICVApplication.AppLogger.Error(response[0]);
					// All failures other than 402 share FailedCreateBookmarkClassify with the
					// classification edit.
					return (ResultCode.FailedCreateBookmarkClassify);
			}
		}

		public ResultCode BWEditBookmark_CaseFileNumber(
			string eventPath, string caseFileInfoId, string caseFileData)
		{

			// 編集要求
			string[] request = new string[]{"PIRequest", 
											  "BWEditBookmark",
											  "3",		// 事件番号情報
											  eventPath,
											  caseFileInfoId,
											  caseFileData};

			string[] response = bwcNet.SendRequest(request);
			if (response == null || response.Length == 0)
			{
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return (ResultCode.Timeout);
			}

			switch (response[0])
			{
				// 編集完了
				case "200":
					return (ResultCode.Success);

				// Unlike the other edits, 402 has no separate result here: every status other than
				// 200 becomes FailedCreateUserInfo.
				case "400":
				case "401":
				case "402":
				case "450":
				default:
					ICVApplication.AppLogger.Error(response[0]);
					return (ResultCode.FailedCreateUserInfo);
			}
		}

		public ResultCode BWEditBookmark_Snapshot(
			string eventPath, string snapshotDate,
			string snapshotMsec, string snapshotMemo)
		{
			// 追加要求
			string[] request = new string[]{"PIRequest", 
											  "BWEditBookmark",
											  "4",		// スナップショット情報
											  eventPath,
											  snapshotDate,
											  snapshotMsec,
											  snapshotMemo};

			// Mode "4" sends the milliseconds as a separate element, after the date and before the
			// memo.
			string[] response = bwcNet.SendRequest(request);
			if (response == null || response.Length == 0)
			{
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return (ResultCode.Timeout);
			}

			switch (response[0])
			{
				// 編集完了
				case "200":
					return (ResultCode.Success);

				// エラー
				case "402":
					ICVApplication.AppLogger.Error(response[0]);
					return (ResultCode.NotSnapshotOperationForAlreadySnapshot);

				// Apart from 402, which means NotSnapshotOperationForAlreadySnapshot, every
				// failure status returns FailedCreateSnapshot.
				case "400":
				case "401":
				case "450":
				default:
					ICVApplication.AppLogger.Error(response[0]);
					return (ResultCode.FailedCreateSnapshot);
			}
		}

		public ResultCode BWSetOfficerInfo(
			string officerID, string password, 
			string firstName, string middleName, string lastName)
		{
			// ログインに使用される警察官IDの暗号化
			string loginOfficerID = null;
			// Only the officer ID and the password pass through EncodeAesTextBWCMk4; the three
			// name fields are sent as given.
			AesEncryption2.EncodeAesTextBWCMk4(officerID, out loginOfficerID);

			// ログインに使用されるIDのパスワードの暗号化
			string loginPassword = null;
			AesEncryption2.EncodeAesTextBWCMk4(password, out loginPassword);

			// ログインに係る情報怯の送信
			string[] request = new string[]{"PIRequest", 
											  "BWSetSetting",
											  "Login",
											  "Officer",
											  loginOfficerID,	// 警察官ID
											  loginPassword,	// 警察官ID用パスワード
											  firstName,		// 姓(氏)
											  middleName,		// 名
											  lastName			// 姓(名)
											  };

			// The request order is PIRequest, BWSetSetting, Login, Officer, then the encoded ID,
			// the encoded password and the three names.
			string[] response = bwcNet.SendRequest(request);
			if (response == null || response.Length == 0)
			{
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return (ResultCode.Timeout);
			}

			switch (response[0])
			{
				// 取得成功
				case "200":
					return (ResultCode.Success);

				case "401":
				case "402":
				case "400":
				case "450":
				default:
					ICVApplication.AppLogger.Error(response[0]);
					return (ResultCode.Error);
			}
		}

		public ResultCode BWSetFieldInfo(
			string field1, string field2, string field3, string field4, string field5)
		{
			// フィールド情報の送信
			string[] request = new string[]{"PIRequest", 
											  "BWSetSetting",
											  "Login",
											  "Field",
											  field1,		// フィールド1
											  field2,		// フィールド2
											  field3,		// フィールド3
											  field4,		// フィールド4
											  field5		// フィールド5
											  };

			// This is the same Login setting command with "Field" and five values sent unchanged;
			// every status other than 200 is Error.
			string[] response = bwcNet.SendRequest(request);
			if (response == null || response.Length == 0)
			{
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return (ResultCode.Timeout);
			}

			switch (response[0])
			{
				// 取得成功
				case "200":
					return (ResultCode.Success);

				case "401":
				case "402":
				case "400":
				case "450":
				default:
					ICVApplication.AppLogger.Error(response[0]);
					return (ResultCode.Error);
			}
		}

		public ResultCode BWGetSetting_LoginOfficer(out string[] loginOfficerInfo)
		{
			loginOfficerInfo = null;

			// ログイン情報の警察官情報の要求
			string[] request = new string[]{"PIRequest", 
											  "BWGetSetting",
											  "Login",
											  "Officer"
											  };

			string[] response = bwcNet.SendRequest(request);
			if (response == null || response.Length == 0)
			{
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return (ResultCode.Timeout);
			}

			switch (response[0])
			{
				// 取得成功
				case "200":
					// A "200" reply with fewer than five elements is treated as Success, with four
					// empty strings instead of an error.
					if (response.Length < 5)
					{
						loginOfficerInfo = new string[]{"", "", "", ""};
						return (ResultCode.Success);
					}
					// The switch is left through this break only for a full reply; every other
					// path has already returned.
					break;

				case "450":
				case "400":
				default:
					ICVApplication.AppLogger.Error(response[0]);
					return (ResultCode.Error);
			}

			// Element 1 is decoded with the same AES routine that BWSetOfficerInfo uses to encode.
			// Elements 2 to 4 are copied unchanged, and anything after element 4 is ignored.
			loginOfficerInfo = new string[4];
			AesEncryption2.DecodeAesTextBWCMk4(response[1], out loginOfficerInfo[0]);
			loginOfficerInfo[1] = response[2];	// firstname
			loginOfficerInfo[2] = response[3];	// middlename
			loginOfficerInfo[3] = response[4];	// lastname

			return (ResultCode.Success);
		}

		public ResultCode BWGetSetting_LoginField()
		{
			// ログイン情報のフィールド情報の要求
			string[] request = new string[]{"PIRequest", 
											  "BWGetSetting",
											  "Login",
											  "Field"
											  };

			string[] response = bwcNet.SendRequest(request);
			if (response == null || response.Length == 0)
			{
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return (ResultCode.Timeout);
			}

			switch (response[0])
			{
				// 取得成功
				case "200":
					// Only the status is reported; no field values from the reply are returned to
					// the caller.
					return (ResultCode.Success);

				case "450":
				case "400":
				default:
					ICVApplication.AppLogger.Error(response[0]);
					return (ResultCode.Error);
			}
		}

		/// <summary>
		/// BWCにモード変更要求を行う
		/// </summary>
		public ResultCode UISetModeFE_UPLOAD()
		{
			return	(UISetModeFE("PC_UPLOAD"));
		}

		public ResultCode UISetModeFE_ADMIN()
		{
			return	(UISetModeFE("PC_ADMIN"));
		}

		/// <summary>
		/// The request is ["PIRequest","UISetModeFE", mode]. 200 gives Success and every other
		/// status gives Error; the two public wrappers differ only in the mode string.
		/// </summary>
		private ResultCode UISetModeFE(string aMode)
		{
			// モード変更要求
			string[] request = new string[]{"PIRequest",
											  "UISetModeFE",
											  aMode};

			string[] response = bwcNet.SendRequest(request);
			if (response == null || response.Length == 0)
			{
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return (ResultCode.Timeout);
			}

			switch (response[0])
			{
				// 取得成功
				case "200":
					return (ResultCode.Success);

				case "400":
				case "450":
				default:
					ICVApplication.AppLogger.Error(response[0]);
					return (ResultCode.Error);
			}
		}

        public ResultCode BWSDFormat(bool boForce)
        {
            // The call goes straight to GetInCarVideoX with the stored client type, and its
            // ResultCode is returned unchanged, with no reply parsing here.
            return  (this.bwcNet.GetInCarVideoX.BWCRequest_BWSDFormat(this.client, boForce));
         }

        public ResultCode VSDeleteRecData(string aEventID)
        {
            // The event ID string is forwarded directly, together with the client type, and the
            // result is passed back as is.
            return (this.bwcNet.GetInCarVideoX.BWCRequest_VSDeleteRecData(this.client, aEventID));
        }
		#endregion
	}
}
