namespace Lorvolin.PRIVATRA.ICV.BES.Local
{
	/// <summary>
	/// 動画データの格納位置
	/// </summary>
	public enum VideoPosition 
	{
		AddtoLib	= 1,
		Trash		= 2,	//ゴミ箱
		Invalid		= 3,	//不正
		Archive		= 4,	//アーカイブ
		DataBase	= 5,	//DataBaseのみ存在(物理的に存在しない)
		File		= 6,	//ファイルのみ存在(DataBase上にレコードが存在しない)
	}
}
