namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// How a list of search conditions joins the others (ListType of the search XML that
    /// BaseManager builds for the search procedures).
    /// </summary>
    internal enum SearchListType : byte
    {
        /// <summary>AND list</summary>
        AndSearch = 0,
        /// <summary>OR list (UserManager reads ListType 1 back as an OR list)</summary>
        OrSearch = 1,
    }
}
