namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// 検索履歴（BECHistorySerializerがIDごとにXMLで保存する）
    /// </summary>
    public class SearchHistory
    {
    }
}
