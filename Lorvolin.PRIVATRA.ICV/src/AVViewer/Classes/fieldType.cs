namespace Lorvolin.PRIVATRA.ICV.AVViewer.Classes
{
    /// <summary>
    /// 官吏情報の付属情報の番号(OfficerInfo.GetFieldValue の 0 始まりの添字)
    /// </summary>
    public enum fieldType
    {
        /// <summary>Field4: Area</summary>
        eArea = 3,
        /// <summary>Field5: Vehicle ID</summary>
        eTag = 4,
    }
}
