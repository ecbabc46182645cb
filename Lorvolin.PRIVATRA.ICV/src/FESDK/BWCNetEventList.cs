/*
 * Holds a list of string arrays, which the constructor creates empty.
 */
using System.Collections.Generic;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    public class BWCNetEventList
    {
        /// <summary>
        /// Outside code cannot replace the list but can still add or remove entries.
        /// </summary>
        public List<string[]> UrlList { get; private set; }

        public BWCNetEventList()
        {
            UrlList = new List<string[]>();
        }
    }
}
