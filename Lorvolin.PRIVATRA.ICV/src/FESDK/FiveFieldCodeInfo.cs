/*
 * Holds five parallel string slots, one state and one default per field, indexed 0 to 4. The
 * parameterless constructor fills the states with "Not Specified" and the defaults with empty
 * strings. The other constructor adopts arrays supplied by the caller. For indexes outside 0–4,
 * the getters return null and the setters do nothing, so a bad index never throws.
 */
using System;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// ５フィールドコード情報クラス(Ver23仕様)
    /// </summary>
    [Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class FiveFieldCodeInfo
    {
        string[] _fieldstate;
        string[] _fielddefault;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FiveFieldCodeInfo()
        {
            _fieldstate = new string[]{ "Not Specified", "Not Specified", "Not Specified", "Not Specified", "Not Specified"};
            _fielddefault = new string[] { "", "", "", "", "" };
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="state">FieldState.長さ5の配列</param>
        /// <param name="def">FieldDefault.長さ5の配列</param>
        public FiveFieldCodeInfo(string[] state, string[] def)
        {
            // Both arrays must be non-null and exactly five long. A four-element state array, for
            // example, throws an ArgumentException with no message.
            if (state == null || 5 != state.Length || def == null || 5 != def.Length)
            {
                throw new ArgumentException();
            }
            // The arrays are kept by reference, not copied. Later edits the caller makes show
            // here, and the Set methods write into the caller's arrays.
            this._fieldstate = state;
            _fielddefault = def;
        }
        /// <param name="idx">FieldState.インデックス</param>
        /// <returns>FieldState</returns>
        public string GetFieldState(int idx)
        {
            // A null result means either an index outside 0–4 or a null slot supplied through the
            // array constructor.
            if (0 <= idx && idx < 5) { return _fieldstate[idx]; }
            return null;
        }

        /// <param name="idx">FieldDefault.インデックス</param>
        /// <returns>FieldDefault</returns>
        public string GetFieldDefault(int idx)
        {
            if (0 <= idx && idx < 5) { return _fielddefault[idx]; }
            return null;
        }

        /// <param name="idx">FieldState.インデックス</param>
        /// <param name="val">FieldState</param>
        public void SetFieldState(int idx, string val)
        {
            if (0 <= idx && idx < 5) { _fieldstate[idx] = val; }
        }

        /// <param name="idx">FieldDefault.インデックス</param>
        /// <param name="val">FieldDefault</param>
        public void SetFieldDefault(int idx, string val)
        {
            if (0 <= idx && idx < 5) { _fielddefault[idx] = val; }
        }
    }
}
