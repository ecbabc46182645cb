namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>コンテンツのイベント種別（基本判定）</summary>
	public enum ContentsEventKind
	{
		/// <summary>
		/// ヌル
		/// </summary>
		Nothing = 0,
		/// <summary>
		/// スナップショット／自動生成イベント
		/// </summary>
		Snapshot = 1,
		/// <summary>
		/// ユーザー入力
		/// </summary>
		UserInput = 99
	}
}
