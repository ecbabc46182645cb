namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// How a list of search conditions joins the others (ListType of the search XML that
    /// BaseManager builds for the search procedures).
    /// </summary>
    internal enum SearchListType : byte
    {
        /// <summary>OR list</summary>
        OrSearch = 0,
        /// <summary>AND list</summary>
        AndSearch = 1,
    }
}
