/*
 * Decides whether the user given to the constructor may perform a Permission, caching that user's
 * detail and group records inside the instance so repeated checks reuse them. The no-contents,
 * import and evidence checks each run a Prepare step first. That step fills the pattern's cache by
 * borrowing another pattern's filled cache, or else by querying the user manager and then each
 * group through the group manager. A Check step then grants access when the user's or any group's
 * permission list holds the requested Permission or ALL_PERMISSION. Other permissions read only
 * the detail passed to SetContentsIsUserPrmtDetail, so it must be set before those checks. Any
 * exception in a public check becomes false.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Base;

namespace Lorvolin.PRIVATRA.ICV.BEC.Operator {
	/// <summary>
	/// 操作権限チェッククラス
	///		★このクラスのインスタンスは、
	///		　画面や操作ごとに生成する（＝インスタンスの使い回しをしない）★
	///		権限情報を保持するので
	///		インスタンスの使い回しをすると古い情報を使いまわす可能性がある時の
	///		対応工数が大きくなるのでそうしている。
	/// </summary>
	public class PermissionChecker {

		/// <summary>
		/// Sent in every user lookup; fixed at construction, so every cached record belongs to this
		/// one user.
		/// </summary>
		private int userID;
		/// <summary>
		/// Filled only through SetContentsIsUserPrmtDetail; no query here ever populates it.
		/// </summary>
		private SaveItemsPatternContentsPermission itemsContents;
		/// <summary>
		/// These three caches are struct fields, so each starts with a null detailInfo and reports
		/// HasItem false until a Prepare method fills it.
		/// </summary>
		private SaveItemsPatternImport itemsImport;
		private SaveItemsPatternEvidence itemsEvidence;
		private SaveItemsPatternNoContents itemsNoContents;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="userID">ログインユーザーのID</param>
		public PermissionChecker(int userID) {
			this.userID = userID;
		}

		/// <summary>
		/// contents情報パターン用、
		/// ユーザやプロファイルのコンテンツに対する設定情報を
		/// 直接セットする
		/// </summary>
		/// <param name="param">設定内容</param>
		public void SetContentsIsUserPrmtDetail(ContentsDetailInfo.ContentsIsUserPrmtDetail param) {
			// Overwrites any earlier value without a null check; a null here makes contents checks
			// deny.
			itemsContents.isUserPrmtDetail = param;
		}

		/// <summary>
		/// 操作権限のチェックをして結果を返す
		/// （パターン上contents情報を必要としないパターン用）
		/// </summary>
		/// <param name="checkTarget">処理の種類</param>
		/// <param name="errorInfo">エラー情報</param>
		/// <returns></returns>
		public bool CheckUserPermissionNoContents(
			Permission checkTarget
			, out ShowErrorInfo errorInfo
		) {
			bool testResult = false;
			errorInfo = null; // 外に渡す変数は初期化結果をセットしておく
			try {
				// ユーザー情報を取得して権限チェックをする
				testResult = PreparePatternNoContents(out errorInfo);
				// The check runs only after preparation succeeds; a failed user or group query
				// returns false with errorInfo set by that query.
				if (testResult) {
					testResult = CheckPatternNoContents(checkTarget);
				}
			} catch {
				testResult = false;
			}
			return testResult;
		}

		/// <summary>
		/// 操作権限のチェックをして結果を返す
		/// </summary>
		/// <param name="checkTarget">処理の種類</param>
		/// <param name="errorInfo">エラー情報</param>
		/// <returns></returns>
		public bool CheckUserPermission(
			Permission checkTarget
			, out ShowErrorInfo errorInfo
		) {
			bool testResult = false;
			errorInfo = null; // 外に渡す変数は初期化結果をセットしておく
			try {
				// 「取り込み」
				if (Permission.CONTENTS_IMPORT == checkTarget
					|| Permission.IMPORT_CONTENTS == checkTarget
				) {
					testResult = PreparePatternImport(out errorInfo);
					if (testResult) {
						testResult = CheckPatternImport(checkTarget);
					}
				} else if (Permission.CONTENTS_EVIDENCE == checkTarget) {
					testResult = PreparePatternEvidence(out errorInfo);
					if (testResult) {
						testResult = CheckPatternEvidence();
					}
				} else if (Permission.INCIDENT_NO_REFERENCE == checkTarget) {
					// ユーザー、グループの事件No参照権限
					testResult = itemsContents.isUserPrmtDetail.caseFileNo;
				} else {
					// Every permission not matched above is judged against prmtForContents of the
					// contents detail, never against user or group lists.
					testResult = CheckPatternContentsPermission(checkTarget);
				}
			} catch {
				testResult = false;
			}
			return testResult;
		}

		/// <summary>
		/// contents情報パターンの権限チェック
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		private bool CheckPatternContentsPermission(Permission type) {
			// Without a detail set through SetContentsIsUserPrmtDetail, every contents permission
			// is denied.
			if (!itemsContents.HasItem) {
				return false;
			}
			ContentsDetailInfo.ContentsIsUserPrmtDetail detailInfo = itemsContents.isUserPrmtDetail;
			return CheckPermission(type, detailInfo.prmtForContents);
		}

		/// <summary>
		/// 共通情報のユーザー情報の準備をする。
		///		★情報の持ち方そのものは取り込みチェックと同じ★
		///		インスタンスの新規生成順がわかると、取り込み処理がおかしくなるため、
		///		事件No確認と同じパターンにした。
		/// </summary>
		/// <param name="errorInfo">エラー情報</param>
		/// <returns>成功了：true　失敗:false</returns>
		private bool PreparePatternNoContents(out ShowErrorInfo errorInfo) {
			errorInfo = null; // 外に渡す変数は初期化結果をセットしておく
			// Lookup order is own cache, then the import cache, then the evidence cache, and only
			// then a query; the assignment copies the CommonUserItems struct, but the detail
			// object and group list remain shared references.
			if (!itemsNoContents.HasItem) {
				if (itemsImport.HasItem) {
					itemsNoContents.user = itemsImport.user;
				} else if (itemsEvidence.HasItem) {
					itemsNoContents.user = itemsEvidence.user;
				} else if (!QueryToUserDetail(ref itemsNoContents.user, out errorInfo)) {
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// contentsに依存しないパターンの権限チェック
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		private bool CheckPatternNoContents(Permission type) {
			if (!itemsNoContents.HasItem) {
				return false;
			}
			// ユーザー、グループのチェック
			if (CheckPatternItemUserAndGroups(type, itemsNoContents.user)) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// 証拠化パターンの共通情報のユーザー情報の準備をする
		/// </summary>
		/// <param name="errorInfo">エラー情報</param>
		/// <returns>成功了：true　失敗:false</returns>
		private bool PreparePatternEvidence(out ShowErrorInfo errorInfo) {
			errorInfo = null; // 外に渡す変数は初期化結果をセットしておく
			// Unlike the other patterns, evidence never borrows another cache and queries on its
			// first use.
			if (!itemsEvidence.HasItem) {
				if (!QueryToUserDetail(ref itemsEvidence.user, out errorInfo)) {
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// 証拠化パターンの権限チェック
		/// [メソッドの概要]
		///		CONTENTS_EVIDENCE：65536
		/// </summary>
		/// <returns>true：成功了　false：失敗</returns>
		private bool CheckPatternEvidence() {
			if (!itemsEvidence.HasItem) {
				return false;
			}
			// 65536
			// ユーザーの場合
			// 　UserDetailInfo.permission
			if (CheckPermission(Permission.CONTENTS_EVIDENCE, itemsEvidence.user.detailInfo.permission)) {
				return true;
			}
			// 「65536」のグループのチェック
			// グループの場合
			// 　GroupDetailInfo.permission
			foreach (GroupDetailInfo group in itemsEvidence.user.groups) {
				if (CheckPermission(Permission.CONTENTS_EVIDENCE, group.permission)) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 取込パターンの共通情報のユーザー情報の準備をする
		/// </summary>
		/// <param name="errorInfo">エラー情報</param>
		/// <returns>成功了：true　失敗:false</returns>
		private bool PreparePatternImport(out ShowErrorInfo errorInfo) {
			errorInfo = null; // 外に渡す変数は初期化結果をセットしておく
			if (!itemsImport.HasItem) {
				// ★情報の持ち方そのものはcontentsに依存しないパターンと同じ★
				//   事件No確認でのインスタンスの新規生成順がわかると、取り込み処理がおかしくなるため、
				//   インスタンスの生成タイミングは事件No確認と同じにした。
				if (itemsNoContents.HasItem) {
					itemsImport.user = itemsNoContents.user;
				} else if (!QueryToUserDetail(ref itemsImport.user, out errorInfo)) {
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// 取込パターンの権限チェック
		/// </summary>
		/// <param name="type">操作権限</param>
		/// <returns>true：成功了　false：失敗</returns>
		private bool CheckPatternImport(Permission type) {
			if (!itemsImport.HasItem) {
				return false;
			}
			bool testResult = false;
			// userDetailInfo の permission をチェック
			testResult = CheckPatternItemUserAndGroups(type, itemsImport.user);
			// グループのチェック
			if (!testResult) {
				foreach (GroupDetailInfo group in itemsImport.user.groups) {
					testResult = CheckPermission(type, group.permission);
					if (testResult) {
						break;
					}
				}
			}
			return testResult;
		}

		/// <summary>
		/// パターンごとの中身が違うので
		/// ユーザーの取得とグループの取得を共通化してそれらのキャッシュを利用する
		/// </summary>
		/// <param name="type"></param>
		/// <param name="user"></param>
		/// <returns></returns>
		private bool CheckPatternItemUserAndGroups(Permission type, CommonUserItems user) {
			// user arrives as a struct copy and is only read, so nothing here changes the caches.
			if (!user.HasItem) {
				return false;
			}
			// ユーザーの場合
			// 　UserDetailInfo.permission
			if (CheckPermission(type, user.detailInfo.permission)) {
				return true;
			}
			// グループの場合
			// 　GroupDetailInfo.permission
			foreach (GroupDetailInfo group in user.groups) {
				if (CheckPermission(type, group.permission)) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// パターンごとの権限チェック処理
		/// </summary>
		/// <param name="type">操作権限</param>
		/// <param name="list">チェック対処の権限リスト</param>
		/// <returns>true：許可されている場合　false：チェック対象がない場合：false</returns>
		private bool CheckPermission(Permission type, List<Permission> list) {
			// A null list means no permissions are recorded, which counts as denial.
			if (list == null) {
				return false;
			}
			// Example: asking for CONTENTS_IMPORT against {ALL_PERMISSION} fails the first
			// Contains but passes the second, so true is returned; against {CONTENTS_EVIDENCE}
			// both fail and false is returned.
			if (!list.Contains(type)
				&& !list.Contains(Permission.ALL_PERMISSION)
			) {
				return false;
			}
			return true;
		}

		// ==========================================================
		// 共通部分
		// ==========================================================

		/// <summary>
		/// ユーザの情報（メイン情報とグループ情報）をBES層から取得して
		/// 内部で保持する
		/// </summary>
		/// <param name="commonItem">保持先</param>
		/// <param name="errorInfo">エラー情報</param>
		/// <returns>成功了：true　失敗:false</returns>
		private bool QueryToUserDetail(ref CommonUserItems commonItem, out ShowErrorInfo errorInfo) {
			// Created before the try so the finally can dispose it; a new manager is made for each
			// query and not kept.
			IUserManager manager = CreateBaseInstance.CreateUserManager(true);
			errorInfo = null;
			try {
				DBErrorInfo dbErrorInfo = null;
				// ユーザ情報取得要求
				UserGetInformation uInfo = new UserGetInformation();
				uInfo.userID = userID;
				// ユーザ情報取得
				BesErrorID retID = manager.GetUserInformation(uInfo, out commonItem.detailInfo, out dbErrorInfo);
				if (!BesErrorUtl.IsSuccess(retID)) {
					errorInfo = BECError_CTRL.CreateShowErrorInfo("ErrMsg.PermissionChecker.IUserManager.GetUserInformation", dbErrorInfo, retID, null);
					return false;
				}
				// グループ情報も保持しておく
				if (!QueryToGroupsFromUserDetail(commonItem.detailInfo, out commonItem.groups, out errorInfo)) {
					return false;
				}
			} catch (Exception) {
				errorInfo = BECError_CTRL.CreateShowErrorInfo("ErrMsg.PermissionChecker.QueryToUserDetail");
			} finally {
				// Runs on every exit, including the early false returns inside the try.
				manager.Dispose();
				manager = null;
			}
			return true;
		}

		/// <summary>
		/// 取得した ユーザのデータにある グループの情報を取得してくる。
		/// </summary>
		/// <param name="detail">取得したユーザの詳細情報</param>
		/// <param name="groups">取得したユーザの詳細</param>
		/// <param name="errorInfo">エラー情報</param>
		/// <returns>成功了：true　失敗:false</returns>
		private bool QueryToGroupsFromUserDetail(UserDetailInfo detail, out List<GroupDetailInfo> groups, out ShowErrorInfo errorInfo) {
			bool testResult = false;
			groups = null;
			errorInfo = null;
			IGroupManager manager = CreateBaseInstance.CreateGroupManager(true);
			try {
				// A detail with no group ID list fails here with errorInfo still null.
				if (detail.groups == null) {
					return false;
				}
				groups = new List<GroupDetailInfo>();
				// One query per group ID on the single shared manager; the first failure stops the
				// loop, leaving groups with only the entries fetched so far, and the caller's
				// cache receives that partial list.
				foreach (int id in detail.groups) {
					GroupDetailInfo resultDetail = null;
					if (!QueryToUsersGroups(id, ref manager, out resultDetail, out errorInfo)) {
						return false;
					}
					groups.Add(resultDetail);
				}
				testResult = true;
			} catch (Exception) {
				errorInfo = BECError_CTRL.CreateShowErrorInfo("ErrMsg.PermissionChecker.QueryToGroupsFromUserDetail");
				testResult = false;
			} finally {
				manager.Dispose();
				manager = null;
			}
			return testResult;
		}

		/// <summary>
		/// ユーザが所属しているグループの情報を取得してくる
		/// </summary>
		/// <param name="id">グループID</param>
		/// <param name="manager">IGroupManager</param>
		/// <param name="resultDetail">取得したユーザの詳細情報</param>
		/// <param name="errorInfo">エラー情報</param>
		/// <returns>成功了：true　失敗:false</returns>
		private bool QueryToUsersGroups(
			int id
			, ref IGroupManager manager
			, out GroupDetailInfo resultDetail
			, out ShowErrorInfo errorInfo
		) {
			resultDetail = null;
			errorInfo = null;
			DBErrorInfo dbError = null;
			// グループの情報を取得してくる

			// グループ情報取得要求
			GroupGetInformation groupInfo = new GroupGetInformation();
			// The request carries only the group ID; the manager fills resultDetail through out.
			groupInfo.groupID = id;
			// グループ情報取得
			BesErrorID retid = manager.GetGroupInformation(
				groupInfo
				, out resultDetail
				, out dbError
			);
			// On failure resultDetail keeps whatever the manager assigned, but the caller stops
			// before adding it.
			if (!BesErrorUtl.IsSuccess(retid)) {
				errorInfo = BECError_CTRL.CreateShowErrorInfo(
					"ErrMsg.PermissionChecker.GetGroupInformation"
					, dbError
					, retid
				);
				return false;
			}
			return true;
		}

		/// <summary>
		/// パターンごとに各自で中身を内部で保持する構造体
		/// </summary>
		private struct CommonUserItems {
			/// <summary>
			/// Only detailInfo decides HasItem; groups is not consulted.
			/// </summary>
			public UserDetailInfo detailInfo;
			public List<GroupDetailInfo> groups;
			public bool HasItem {
				get {
					if (null == detailInfo) {
						return false;
					}
					return true;
				}
			}
		}

		/// <summary>
		/// contents情報パターン内部で保持する構造体
		/// </summary>
		private struct SaveItemsPatternContentsPermission {
			/// <summary>
			/// Reference held as given by the caller; HasItem is false while it is null.
			/// </summary>
			public ContentsDetailInfo.ContentsIsUserPrmtDetail isUserPrmtDetail;
			public bool HasItem {
				get {
					if (null == isUserPrmtDetail) {
						return false;
					}
					return true;
				}
			}
		}

		/// <summary>
		/// 取込時パターン内部で保持する構造体
		/// </summary>
		private struct SaveItemsPatternImport {
			/// <summary>
			/// The import, evidence and no-contents wrappers have the same shape, which lets
			/// PreparePatternNoContents and PreparePatternImport copy one pattern's user into
			/// another.
			/// </summary>
			public CommonUserItems user;
			public bool HasItem {
				get {
					return user.HasItem;
				}
			}
		}

		/// <summary>
		/// 証拠化パターン内部で保持する構造体
		/// </summary>
		private struct SaveItemsPatternEvidence {
			public CommonUserItems user;
			public bool HasItem {
				get {
					return user.HasItem;
				}
			}
		}

		/// <summary>
		/// contentsに依存しないパターン内部で保持する構造体
		/// </summary>
		private struct SaveItemsPatternNoContents {
			public CommonUserItems user;
			public bool HasItem {
				get {
					return user.HasItem;
				}
			}
		}
	}
}
