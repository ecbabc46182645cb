using System;

namespace AuthorScript.SD.MarshalUtilities
{
    /// <summary>
    /// Converts between managed strings and the engine's AS_String.
    /// </summary>
    internal static unsafe class ASString
    {
        /// <summary>
        /// Wraps a pinned, null-terminated buffer (from fixed on a string) without copying it.
        /// </summary>
        public static AS_String From(char* chars, string text)
        {
            AS_String str = new AS_String();
            str.Type = 3;
            str.Length = (uint)(text == null ? 0 : text.Length) + 1;
            str.Buffer = chars;
            return str;
        }

        public static string ToManaged(AS_String* str)
        {
            return str->Buffer == null ? String.Empty : new string(str->Buffer);
        }
    }
}
