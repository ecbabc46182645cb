namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// Form閉じられるときのイベントのデリゲート
    /// </summary>
	public delegate void ICVAppTermEventHandler();
}
