using System;

namespace Lorvolin.PRIVATRA.ICV.AVViewer.UI
{
    /// <summary>
    /// Enum of BookmarkLimit
    /// </summary>
    internal enum BookmarkLimit
    {
        /// <summary>
        /// LimitMax
        /// </summary>
        LimitMax = 2,

        /// <summary>
        /// limitMin
        /// </summary>
        limitMin = -2
    }
}
