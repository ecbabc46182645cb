namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	///<summary>ビデオコンバータプロセスが終了が呼ばれたことの通知を受けるハンドラです。</summary>
	///<param name="sender">この関数を呼び出したオブジェクト</param>
	///<param name="e">ビデオコンバータプロセスの出力結果</param>
	public delegate void ConverterHandler(object sender, VideoConverterArgs e);
}
