/*
 * Text block for a code and Charset, obtained from GetTextData on a Movie or a Track.
 */
using System;
using System.Runtime.InteropServices;

namespace AuthorScript.SD
{
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface TextData
    {
        enum Charset
        {
            ISO_646 = 1,
            JIS_Roman = 16,
            ISO_8859_1 = 17,
            /// <summary>
            /// Members after Shift_JIS_Kanji have no value of their own and count on from 18: ASCII
            /// is 19, SPANISH 33 and UTF8 36. Inserting or reordering them shifts every later
            /// value.
            /// </summary>
            Shift_JIS_Kanji = 18,
            // The engine's own character sets, as TextDataImpl converts them.
            ASCII, ALBANIAN, BULGARIAN, CROATIAN, DUTCH, GERMAN, GREEK, HUNGARIAN, PORTUGUESE,
            ROMAN, ROMANIAN, RUSSIAN, SERBIAN, SLOVENIAN, SPANISH, UTF16, UTF16BE, UTF8,
        }

        void Delete();
        void SetText(Byte idcd, String text);
    }
}
