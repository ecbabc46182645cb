/*
 * Holds two on/off settings for the PC viewer: whether guest login is allowed and whether user
 * information can be cleared through the viewer.
 */
using System;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// PCビューアの設定に関するクラス
    /// </summary>
    [Serializable()]
	[System.Reflection.Obfuscation(Exclude=false, Feature="-rename" )]
	public class PCSetInfo
	{
        /// <summary>
        ///  パソコンビューア経由で映像の参照と設定が行われる際のログインタイプ。 
        /// オフにするとゲスト接続できなくなり、参照権でのログオンと更新権でのログオンが要求される。
        /// </summary>
        public SwitchValue GuestLogin
        {
			set{guestLogin = value;}
			get{return guestLogin;}
		}
        /// <summary>
        /// パソコンビューア経由でユーザー情報が削除できるかどうか。 
        /// オフにするとパソコンビューアの「設定情報削除」ボタンは無効になります 
        /// </summary>
        public SwitchValue ClearUserInfo
        {
			set{clearUserInfo = value;}
			get{return clearUserInfo;}
		}
		/// <summary>
		/// Both fields start at SwitchValue's zero value until they are set.
		/// </summary>
		private SwitchValue guestLogin;
		private SwitchValue clearUserInfo;

		public PCSetInfo()
		{
		}
	}
}
