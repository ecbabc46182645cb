using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Windows.Forms;              // The import of System.Windows.Forms is added.
using System.Drawing;                    // The libraries using the drawing function are imported.
using Lorvolin.PRIVATRA.ICV.Utility;     // The Class Library in-house is imported

using System.Text.RegularExpressions;    // The libraries using the regular expression are imported.
using System.Globalization;              // The libraries using the international function are imported.

using System.Configuration;              // The libraries executable format settings file operation are imported.
using System.IO;                         // The input/output operation libraries are imported.
using System.Diagnostics;                // The libraries using the process start are imported.

namespace Lorvolin.PRIVATRA.ICV.COMMON
{
    [global::System.Reflection.Obfuscation(Exclude=false, Feature="-constants")]
    class UtilFunc
    {
        public const string EscapeSequence = "|";
        public const string Split          = ", ";

        // Wild notation and SQLite escape list
        public const string WildCardList      = "|, [, %, _";
        public const string LikeSearchWildCard= "%";
        public const string FullTextWildCard  = "*";
        public const string FullTextWildCard2 = "\"";

        #region Access value of CCA  ICV
        // Note that the relationship between the machine (TextBox) and the DB maximum length of the user information
        public const int LEN_UserFirst  = 50;
        public const int LEN_UserMiddle = 1;
        public const int LEN_UserLast   = 50;
        public const int LEN_UserEmail  = 256;
        public const int LEN_UserID     = 50;
        public const int LEN_GroupID    = 50;
        public const int LEN_UserNote   = 500;
        public const int LEN_GroupNote  = 250;
        #endregion

        public const string TMPFolderName = "ICV_FE\\CamFirm";

        // It defines the number of days in the year and the month
        private const int RETENTION_DAYS_PER_YEARS  = 365;
        private const int RETENTION_DAYS_PER_MONTHS =  30;

        // It defines the extension of the log file
        public const string EXTENSION_VPULOG = ".GZ";

        /* Trim of full-width space
         *
         *  - Remove the first and last space of the full-width space
         */
        public static string TrimAllSpace(string str)
        {
            if(string.IsNullOrEmpty(str))
            {
                return str;
            }
            return str.TrimStart(new char[] {' ', '　'}).TrimEnd(new char[] {' ', '　'});
        }

        #region Conversion of wild text and regular text
        /* Conversion of wild text and regular text
         *
         *  - Remove the '*' or '%' in the enumeration processing that you run on Transact-SQL is good.
         *  - If you search internally, add '*' or '%' in the enumeration processing that you run on Transact-SQL is good.
         */

        public static string Wild(string str, bool match, bool full)
        {
            string term = EscapeProc(str, full);

            if(full)
            {
                // For a full-text search without exact matching, the term is wrapped as
                // "\"*term*\"". The text is not escaped in this mode.
                term = (match ? "" : "\"*" ) + term + (match ? "" : "*\"" );
            }
            else
            {
                // An empty search string gets no '%' added, so it stays empty and is not turned
                // into a match-everything "%%" pattern.
                term = (match || str == string.Empty ? "" : "%") + term + (match || str == string.Empty ? "" : "%");
            }
            return term;
        }

        public static string EscapeProc(string str, bool full)
        {
            string escaped = str;
            // The list is split on ", " to give the four tokens "|", "[", "%" and "_". The escape
            // character "|" comes first, so escapes added for later tokens are not doubled again.
            string[] eseqall = WildCardList.Split(new string[] {Split}, StringSplitOptions.RemoveEmptyEntries);
            if(!full)
            {
                foreach(string esp in eseqall)
                {
                    // Each LIKE wildcard gets the escape character "|" put in front of it. For
                    // example "a%b" becomes "a|%b". The query that uses this string has to declare
                    // "|" as its ESCAPE character.
                    escaped = escaped.Replace(esp, EscapeSequence + esp);
                }
            }
            return escaped;
        }

        public static string SetText(string str, bool full)
        {
            if(full)
            {
                // Examination of the first character of a string
                if(str.StartsWith("\"*") && !str.StartsWith("|*\"") )
                {
                    str = str.Remove(0, 2);
                }
                // Examination of the last character of the string
                if(str.EndsWith("*\"") && !str.EndsWith("|\"*") )
                {
                    str = str.Remove(str.Length - 2);
                }
            }
            else
            {
                // Examination of the first character of a string
                if(str.StartsWith(UtilFunc.LikeSearchWildCard) && !str.StartsWith(EscapeSequence + UtilFunc.LikeSearchWildCard) )
                {
                    // Assuming that deleted only one '%'
                    str = str.Remove(0, 1);
                }

                // Examination of the last character of the string
                if(str.EndsWith(UtilFunc.LikeSearchWildCard) )
                {
                    int return_count = 0;
                    // Walks back from the final '%' while it stays preceded by a growing run of
                    // '|'; return_count ends as one more than the number of escapes before it. For
                    // "ab|%" it stops at 2 (one escape), so the '%' is kept; for "ab%" it stops at
                    // 1 (no escape), so the '%' is dropped.
                    for(string cmp_char = UtilFunc.LikeSearchWildCard; str.LastIndexOf(cmp_char) == str.Length - return_count - 1; cmp_char = EscapeSequence + cmp_char, return_count ++)
                    {
                    }

                    // An odd number of escape characters means the final '%' is itself escaped and
                    // is kept; an even number, including none, means it is the added wildcard and
                    // exactly one is removed.
                    if(return_count == 0 || (return_count - 1) % 2 == 0)
                    {
                        // Number of " Escape sequences (return_count - 1)" is an even number trailing '%' is deleted only one
                        str = str.Remove(str.Length - 1);
                    }
                }
            }
            return SetTextNonPrefix(str, full);
        }

        public static string SetTextNonPrefix(string str, bool full)
        {
            string unescaped = str;
            if(!full)
            {
                string[] eseqall = WildCardList.Split(new string[] {Split}, StringSplitOptions.RemoveEmptyEntries);
                foreach(string esp in eseqall)
                {
                    // This undoes EscapeProc by removing the "|" in front of each wildcard. For
                    // example "a|%b" becomes "a%b".
                    unescaped = unescaped.Replace(EscapeSequence + esp, esp);
                }
            }
            return unescaped;
        }
        #endregion

        #region Examination of the valid character
        /* Examination of the valid character
         *
         *  - Identify the valid character (there is no correspondence of the double-double quotation mark, angle brackets or control code) is good. However, including the tab, line feed, carriage return.
         *  - You will do the character conversion to space in the range that can not match the input to the non-user can be.
         * 
         * AGS-022表示文字仕様(ストレージ配信)チェック文字・除外文字 (コントロールコードは別途)
         * AGS-083/AGS-085表示文字仕様(Webビューア)チェック文字・除外文字
         * AGS-021表示文字仕様(CCA設定ソフト)チェック文字・除外文字
         */

        #region <<< VPL-I-2(START) >>>
        /// <summary>
        /// Determine whether the character is valid (multibyte characters are valid only with the Japanese UI culture)
        /// </summary>
        /// <param name="c">Character to determine</param>
        /// <returns>True: Available character False: Invalid character</returns>
        public static bool IsValidCharacter(char c)
        {
            // Any character from 0x80 up is rejected unless the UI culture is exactly "ja-JP".
            // Other Japanese culture names are treated like any other culture.
            if (Thread.CurrentThread.CurrentUICulture.Name != "ja-JP" && c >= 0x80 && c <= 0xffff)
            {
                return false;
            }

            // Control code
            if ((c >= 0x00 && c <= 0x1F))
            {
                // 0x1f US; type it.
                return false;
            }

            switch (c)
            {
                case (char)0x3c:  // Angle brackets <
                    return false;
                case (char)0x3e:  // Angle brackets >
                    return false;
                case (char)0x5c:  // back slash \
                    return false;
                case (char)0x26:  // &
                    return false;
                case (char)0x2c:  // ,
                    return false;
                default:
                    break;
            }

            if (c == 0x7f)	// Control code
            {
                // 0x7f DEL; erase
                return false;
            }

            return true;
        }
        #endregion <<< VPL-I-2 (END) >>>

        /// <summary>
        /// Determine whether the character that you can use in accordance with AGS-022 spec AGS-022 to the case of the recorder and the client software
        /// </summary>
        /// <param name="c">Character to determine</param>
        /// <returns>True: Available character False: Invalid character</returns>
        public static bool IsValidCharacter_RecToApp(char c)
        {
            // half-width Japanese kana, full-width Japanese kana, full-width multiple byte
            //  -> outside of range the legal characters
            if(c >= 0x80 && c <= 0xFFFF)
            {
                return false;
            }

            // Control code and half-width space
            if (c >= 0x00 && c <= 0x20)
            {
                return false;
            }

            switch (c) {
                case (char)0x3c:  // Angle brackets <
                case (char)0x3e:  // Angle brackets >
                case (char)0x5c:  // back slash \
                case (char)0x26:  // &
                case (char)0x2c:  // ,
                    return false;
            }

            switch (c) {
                case (char)0x22:  // double quotation
                case (char)0x27:   // single quotation
                case (char)0x3a:  // colon
                case (char)0x3b:  // semicolon
                    return false;
            }

            // Control code
            if (c == 0x7f)
            {
                return false;
            }

            return true;
        }

        public static string RemoveInvalidChar_RecToApp(string aText)
        {
            string buf = String.Empty;

            for (int i = 0; i < aText.Length; i++)
            {
                if (IsValidCharacter_RecToApp(aText[i]))
                {
                    // The result is built by repeated string concatenation, so the cost grows with
                    // the square of the input length. This is acceptable only for short field
                    // values.
                    buf += aText[i].ToString();
                }
            }

            return buf;
        }

        /// <summary>
        /// Determine whether you can use the letter CCA - in accordance with the specifications of ICV AGS-021
        /// </summary>
        /// <param name="c">Character to determine</param>
        /// <returns>True: Available character False: Invalid character</returns>
        public static bool IsValidCharacter_VPUCamID(char c)
        {
            // half-width Japanese kana, full-width Japanese kana, full-width multiple byte
            //  -> outside of range the legal characters
            if (c >= 0x80 && c <= 0xFFFF)
            {
                return false;
            }

            // Control code and half-width space
            //  -> outside of range the legal characters
            if (c >= 0x00 && c <= 0x20)
            {
                return false;
            }

            // Camera IDs still allow <, > and the comma. Only the characters listed here are
            // excluded.
            switch (c)
            {
                // AGS-021 table 29 shall be made invalid characters ASCII
                case (char)0x22:  // "
                case (char)0x26:  // &
                case (char)0x3A:  // :
                case (char)0x3B:  // ;
                case (char)0x5C:  // \
                    return false;
            }

            // Control code
            if (c == 0x7F)
            {
                return false;
            }

            return true;
        }
        
        public static string RemoveInvalidChar_VPUCamID(string aText)
        {
            string buf = String.Empty;

            for (int i = 0; i < aText.Length; i++)
            {
                if (IsValidCharacter_VPUCamID(aText[i]))
                {
                    buf += aText[i].ToString();
                }
            }
            return buf;
        }

        /// <summary>
        /// Determine whether the character can be used in the CCA password, in accordance with the specification of ICV AGS-021
        /// </summary>
        /// <param name="c">Character to determine</param>
        /// <returns>True: Available character False: Invalid character</returns>
        public static bool IsValidCharacter_VPUCamPW(char c)
        {
            // half-width Japanese kana, full-width Japanese kana, full-width multiple byte
            //  -> outside of range the legal characters
            if (c >= 0x80 && c <= 0xFFFF)
            {
                return false;
            }

            // Control code and half-width space
            //  -> outside of range the legal characters
            if (c >= 0x00 && c <= 0x20)
            {
                return false;
            }

            // Double quotation and ampersand are invalid
            if (c == 0x22 || c == 0x26) // " &
            {
                return false;
            }

            // Control code
            if (c == 0x7F)
            {
                return false;
            }

            return true;
        }

        public static string RemoveInvalidChar_VPUCamPW(string aText)
        {
            string buf = String.Empty;

            for (int i = 0; i < aText.Length; i++)
            {
                if (IsValidCharacter_VPUCamPW(aText[i]))
                {
                    buf += aText[i].ToString();
                }
            }
            return buf;
        }

        /// <summary>
        /// Determine whether at least three kinds of characters (English capital letters, small letters, numbers, symbols) are contained
        /// </summary>
        /// <param name="aStr">String to determine</param>
        /// <returns>True: Three or more kinds are contained False: Fewer kinds are contained</returns>
        public static bool IsContain3KindChar(string aStr)
        {
            int count = 0;

            Regex EngUp = new Regex("[A-Z]");
            Regex EngLw = new Regex("[a-z]");
            Regex Number = new Regex("[0-9]");
            // These four ranges cover every printable ASCII symbol: !-/, :-@, [-` and {-~. A space
            // or a non-ASCII character does not count as any kind.
            Regex Symbol = new Regex(@"[!-/:-@[-`{-~]");

            if (EngUp.IsMatch(aStr))    { count++; }
            if (EngLw.IsMatch(aStr))    { count++; }
            if (Number.IsMatch(aStr))   { count++; }
            if (Symbol.IsMatch(aStr))   { count++; }

            // Any three of the four kinds are enough; not all four are needed. For example "Abc1"
            // counts 3 and passes, while "abc1" counts 2 and fails.
            return (count >= 3);
        }

        // Replace the invalid characters for the regular expression string with spaces
        public static string InvalidCharacterToSpaceForRegex(string str)
        {
            try
            {
                // The characters are replaced in place, so the output always has the same length
                // as the input.
                System.Text.StringBuilder message = new System.Text.StringBuilder(str);

                for(int index = 0; index < str.Length; index ++)
                {
                    if(!IsValidCharacterForRegex(message[index]))
                    {
                        message[index] = ' ';
                    }
                }
                return message.ToString();
            }
            catch
            {
                return str;
            }
        }

        public static bool IsValidCharacterForRegex(char c)
        {
            //  Normal multibyte characters, but does not match any legal characters 
            if (Thread.CurrentThread.CurrentUICulture.Name != "ja-JP" && c >= 0x80 && c <= 0xffff)
            {
                return false;
            }

            // Control code
            if ( ( c >= 0x00 && c <= 0x1F) )	//  < 0x20 is NG of the undo% ( < 0x1f US; type it)
            { // 0x1f US; type it.
                return false;
            }

            // The regex variant rejects only the ampersand among the symbols, so <, >, \ and the
            // comma pass through.
            switch (c)
            {
                case (char)0x26: // &
                    return false;
            }

            if(c == 0x7f)// control code
            { // 0x7f DEL; erase it.
                return false;
            }

            return true;
        }
        #endregion

        /// <summary>
        /// It does the validity of the input string checking.
        /// </summary>
        /// <param name="str">strength</param>
        /// <returns>Validity</returns>
        public static bool IsValidCharacter(string str)
        {
            for(int index = 0; index < str.Length; index ++)
            {
                if(!IsValidCharacter(str[index]))
                {
                    return false;
                }
            }
            return true;
        }

        /*/
		 * The invalid characters of the input string are replaced by spaces.
        /*/
        public static string InvalidCharacterToSpace(string str)
        {
            try
            {
                System.Text.StringBuilder message = new System.Text.StringBuilder(str);

                for(int index = 0; index < str.Length; index ++)
                {
                    if(!IsValidCharacter(message[index]))
                    {
                        message[index] = ' ';
                    }
                }
                return message.ToString();
            }
            catch
            {
                return str;
            }
        }

		/*/
		 * Removal of the character does not match the specified character
        /*/
        public static string RemoveInvalidCharacter(string baseString, char[] allowChars)
        {
            // The string is walked by text element. Convert.ToChar accepts only a one-character
            // string, so a surrogate pair or a combining sequence throws, unless it is caught
            // first by the allowChars check on the left of the ||.
            TextElementEnumerator Teator = StringInfo.GetTextElementEnumerator(baseString);
            // The char array is turned into a string to allow a Contains lookup. Passing null here
            // yields an empty string, so nothing is added to the allowed set.
            string sAllowChars = new string(allowChars);

            String returnString = string.Empty;

            while (Teator.MoveNext())
            {
                if (sAllowChars.Contains(Teator.Current.ToString()) || IsValidCharacter(Convert.ToChar(Teator.Current)))
                {
                    returnString = returnString + Teator.Current;
                }
            }
            return returnString;
        }

        /// <summary>
        /// baseStringのallowCharsにない特定文字を削除する
        /// </summary>
        /// <param name="baseString">特定文字を削除したい文字列</param>
        /// <param name="allowChars">除外文字に指定しない特定文字群</param>
        /// <param name="invalidChars">除外文字に指定する特定文字群</param>
        /// <returns>処理後の文字列</returns>
        public static string RemoveInvalidCharacter(string baseString, char[] allowChars, char[] invalidChars)
        {
            TextElementEnumerator Teator = StringInfo.GetTextElementEnumerator(baseString);
            string sAllowChars = new string(allowChars);
            string sInvalidChars = new string(invalidChars);

            String returnString = string.Empty;

            while (Teator.MoveNext())
            {
                // The invalidChars check runs first, so a character that is in both invalidChars
                // and allowChars is removed.
                if (!sInvalidChars.Contains(Teator.Current.ToString()))
                {
                    if (sAllowChars.Contains(Teator.Current.ToString()) || IsValidCharacter(Convert.ToChar(Teator.Current)))
                    {
                        returnString = returnString + Teator.Current;
                    }
                }
            }
            return returnString;
        }

		/// <summary>
		/// Processing of the name by compressing it to the width that you specified for the name.
		/// </summary>
		/// <param name="str">Name to be compressed</param>
		/// <param name="ctl">The control binding this control to which it refers to determine the text width</param>
		/// <param name="sz">File name display to determine the size of the character string</param>
		/// <returns>Name that has been compressed</returns>
        public static string NameCompaction(string str, Control ctl, Size sz)
        {
			const TextFormatFlags flags = TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter;
			string sFileName = str;
			Graphics g = null;
			try
			{
				g = ctl.CreateGraphics();
			    // Characters are dropped one at a time from the end and "..." is appended, until
			    // the measured width fits sz.Width. If nothing fits, the loop ends with str empty.
			    while(0 < str.Length)
			    {
			        if(sz.Width >= TextRenderer.MeasureText(g, sFileName, ctl.Font, sz, flags).Width)
			        {
			            break;
			        }
			        str = str.Substring(0, str.Length - 1);
			        sFileName = str + "...";
			    }
			}
			catch
			{
				// A drawing failure is treated like a name that does not fit, and the method
				// returns an empty string.
				str = "";
			}
			finally
			{
				if(g != null)
				{
					g.Dispose();
					g = null;
				}
			}

			// The result is empty when the name could not be shortened to fit, and also when the
			// input was empty.
			if (string.IsNullOrEmpty(str))
			{
				sFileName = "";
			}

			return sFileName;
        }

		/// <summary>
		/// Do the DoEvents process while waiting
		/// </summary>
		/// <param name="milliseconds">Time to wait</param>
		public static void SleepWithDoEvents(int milliseconds)
		{
			System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();

			sw.Start();
			// The UI message loop keeps being pumped while waiting. Because of that, event
			// handlers, including ones that call back into this code, can run during the wait.
			while (sw.ElapsedMilliseconds < milliseconds)
			{
				System.Threading.Thread.Sleep(1);
				System.Windows.Forms.Application.DoEvents();
			}
			sw.Stop();
		}

        #region LGB - configuration file related [SystemLocalize]

        // 3.1.0.0
        /// <summary>
        /// Check the presence of the configuration file and the missing, and if there is a defect, and restore from the backup file.
        /// </summary>
        /// <param name="acccessfunc">Access process for the executable format settings file</param>
        /// <param name="restored">Of whether or not to restore from backup file</param>
        public static void CheckAndRestoreUserConfig(AccessUserConfigDelegate acccessfunc, out bool restored)
        {
            restored = false;

            string confpath = null;
            string bakpath = null;
            bool loadFault = false;

            try
            {
                // This is the per-user roaming-and-local configuration file. If it cannot be
                // parsed, ConfigurationErrorsException is thrown here or inside acccessfunc.
                confpath = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath; // Confirmation of the actual location of the setup file
                bakpath = Path.Combine(Path.GetDirectoryName(confpath),Path.GetFileName(confpath) + ".bak"); // Backup file name

                if (File.Exists(confpath))
                {
                    // The backup is refreshed only after acccessfunc has read the file without
                    // throwing, so a broken file never overwrites a good backup.
                    acccessfunc(confpath);

                    // [PCMIS-Req#9][PCMIS-Req#537-2] 設定ファイルバックアップ(CAM005)
                    // One said that the configuration file there is no problem, create a backup file。
                    DirFileUtil.CopyFile(confpath, bakpath, true);
                }
                else
                {
                    // [PCMIS-Req#9][PCMIS-Req#537-2] 設定ファイルバックアップ(CAM005)
                    if (File.Exists(bakpath))
                    {
                        DirFileUtil.DeleteFile(bakpath);
                    }
                }
            }
            catch(ConfigurationErrorsException expn)
            {
                if (string.IsNullOrEmpty(confpath)) // If the confpath has not yet been confirmed the confirm
                {
                    // If the path could not be worked out before the exception, the file name
                    // carried by the exception is used, so the broken file can still be replaced.
                    confpath = expn.Filename; // Confirmation of the actual location of the setup file
                    bakpath = Path.Combine(Path.GetDirectoryName(confpath),Path.GetFileName(confpath) + ".bak"); // Backup file name
                }
                loadFault = true;
            }
            catch
            {
                loadFault = true;
            }

            // Successful completion of the process
            if (!loadFault)
            {
                return;
            }

            // An error termination of the process
            restored = true;

            try
            {
                // The broken file is deleted first. If no backup exists, the application then
                // starts with default settings.
                DirFileUtil.DeleteFile(confpath);

                if (File.Exists(bakpath)) // One said that there is a backup file
                {
                    // Restore the load configuration files from the backup file
                    if (!DirFileUtil.CopyFile(bakpath, confpath, true))
                    {
                        throw new Exception("copy error."); // Abnormal end of process
                    }
                    try
                    {
                        // Retry the load configuration file
                        acccessfunc(confpath);
                    }
                    catch
                    {
                        // In the event of an error if you try to delete all you can are deleted
                        DirFileUtil.DeleteFile(confpath);
                        // If the backup fails to load as well, both files are deleted so the same
                        // bad data cannot be restored on a later start.
                        DirFileUtil.DeleteFile(bakpath);
                    }
                }
            }
            catch
            {
                // Error for this process is invalidated this.
            }
        }

        public delegate void AccessUserConfigDelegate(string configFilePath);

        #endregion

        #region LGB - Profile data re-binding.

        // 2.0.0.0
        // [PCMIS-Req#369_2-1_2-2] RE_Profile旧data載(OSI002)
        // 2.0.0.0.1
        // Fixed the update process of RE_Profile旧data load(OSI002)
        // --- 2.0.0.0
        /// <summary>
        /// Setting file update
        /// </summary>
        public static void UpdateDataBinding(string idName)
        {
            // The installed executable for the Admin, Client or FrontEnd variant is chosen by a
            // substring of idName. Any other name uses the running executable.
            string basePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Lorvolin\\ICV");
            string appExePath = null;
            string appExeFile = null;
            string pathCheckExpression = null;
            string newPath = null;

            try
            {
                if (idName.Contains("Admin"))
                {
                    basePath = Path.Combine(basePath, "BEA");
                    appExeFile = "BEA.exe";
                    appExePath = Path.Combine(basePath, appExeFile);
                }
                else if (idName.Contains("Client"))
                {
                    basePath = Path.Combine(basePath, "BEC");
                    appExeFile = "BEC.exe";
                    appExePath = Path.Combine(basePath, appExeFile);
                }
                else if (idName.Contains("FrontEnd"))
                {
                    basePath = Path.Combine(basePath, "FE");
                    appExeFile = "ICV_FE.exe";
                    appExePath = Path.Combine(basePath, appExeFile);
                }
                else
                {
                    appExePath = Application.ExecutablePath;
                    basePath = Path.GetDirectoryName(appExePath);
                    appExeFile = Path.GetFileName(appExePath);
                }

                // Check the file version of the executable file.
                FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(appExePath);
                // Check the location of the setup file and get the root directory of the setting file.
                DirectoryInfo rootInfo = new DirectoryInfo(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath).Parent.Parent.Parent;
                if (!rootInfo.Exists)
                {
                    rootInfo.Create();
                }

                // Migration of the specified setting file.
                if (Path.GetFileName(rootInfo.FullName) != "Lorvolin_Corporation")
                {
                    DirectoryInfo pCorp = new DirectoryInfo(Path.Combine(rootInfo.Parent.FullName, "Lorvolin_Corporation"));
                    if (Directory.Exists(pCorp.FullName))
                    {
                        foreach (DirectoryInfo diTarget in pCorp.GetDirectories("*" + appExeFile + "*", SearchOption.TopDirectoryOnly))
                        {
                            DirFileUtil.CopyDirectory(diTarget.FullName, Path.Combine(rootInfo.FullName, diTarget.Name));
                        }
                    }
                }

                if (Path.GetFileName(rootInfo.FullName) != "Lorvolin_System_Networks")
                {
                    DirectoryInfo pSys = new DirectoryInfo(Path.Combine(rootInfo.Parent.FullName, "Lorvolin_System_Networks"));
                    if (Directory.Exists(pSys.FullName))
                    {
                        foreach (DirectoryInfo diTarget in pSys.GetDirectories("*" + appExeFile + "*", SearchOption.TopDirectoryOnly))
                        {
                            DirFileUtil.CopyDirectory(diTarget.FullName, Path.Combine(rootInfo.FullName, diTarget.Name));
                        }
                    }
                }

                if (Path.GetFileName(rootInfo.FullName) != "Lorvolin")
                {
                    DirectoryInfo pNorm = new DirectoryInfo(Path.Combine(rootInfo.Parent.FullName, "Lorvolin"));
                    if (Directory.Exists(pNorm.FullName))
                    {
                        foreach (DirectoryInfo diTarget in pNorm.GetDirectories("*" + appExeFile + "*", SearchOption.TopDirectoryOnly))
                        {
                            DirFileUtil.CopyDirectory(diTarget.FullName, Path.Combine(rootInfo.FullName, diTarget.Name));
                        }
                    }
                }

                // Remove the setting file nests.
                foreach (string strCurrentDir in Directory.GetDirectories(rootInfo.FullName))
                {
                    // Compare by the executable file name, not by the full path.
                    if (strCurrentDir.IndexOf(appExeFile + "_Url_", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        try
                        {
                            pathCheckExpression = strCurrentDir;

                            foreach (string strEachDir in Directory.GetDirectories(pathCheckExpression))
                            {
                                string dirName = Path.GetFileName(strEachDir).Replace(".","");
                                int nVer = 0;
                                string totalFilepath =  Path.Combine(strEachDir, "user.config");

                                if (int.TryParse(dirName, out nVer)
                                    && (File.Exists(totalFilepath)))    
                                {
                                    if (newPath == null)
                                    {
                                        // only one sub folder(ver X) exits.
                                        newPath = strEachDir;
                                    }
                                    else
                                    {
                                        // multiple sub folders(ver X) exit.
                                        // Update to the latest settings file by up date of target file.
                                        string newPath_e =  Path.Combine(newPath, "user.config");
                                        // When there are several version folders, the one whose
                                        // user.config was written most recently is kept.
                                        if (File.GetLastWriteTime(totalFilepath) > File.GetLastWriteTime(newPath_e))
                                        {
                                            newPath = strEachDir;
                                        }
                                    }
                                }
                            }

                            if (newPath == null)
                            {
                                // Setting file does not exist lack "\ Assembly version \ user.config" and "\ Assembly version"
                                return;
                            }

                            // Setting file rewrite
                            string newVerPath = Path.Combine(Path.GetDirectoryName(newPath), fvi.ProductVersion);

                            if (Directory.Exists(newVerPath) == false)
                            {
                                // The newest settings folder is renamed to the current product
                                // version, so that version picks them up. If a folder for that
                                // version already exists, it is left alone.
                                Directory.Move(newPath, newVerPath);
                            }

                        }
                        catch
                        {
                            ;
                        }
                    }

                    // newPath is reset so the next _Url_ folder chooses its own newest version.
                    newPath = null;
                }
            }
            catch
            {
                return;
            }
        }

        #endregion

        #region LGB

        public static void SetOSTimeZoneInfo(out string longAreaName, out string shortAreaName, out string timeDifference)
        {
            TimeZoneInfo tz = TimeZoneInfo.Local;

            longAreaName = string.Empty;
            shortAreaName = string.Empty;
            timeDifference = string.Empty;
            bool bDynamicTimeFlag = false;
            bool bDSTFlag = false;

            // The sign is reversed in POSIX TZ style. UTC+09:00 gives "STD-09:00:00".
            if (tz.BaseUtcOffset.TotalDays >= 0)
            {
                timeDifference = string.Format("STD-{0:00}:{1:00}:{2:00}", tz.BaseUtcOffset.Hours, tz.BaseUtcOffset.Minutes, tz.BaseUtcOffset.Seconds);
            }
            else
            {
                timeDifference = string.Format("STD+{0:00}:{1:00}:{2:00}", Math.Abs(tz.BaseUtcOffset.Hours), Math.Abs(tz.BaseUtcOffset.Minutes), Math.Abs(tz.BaseUtcOffset.Seconds));
            }

            var adjustmentRules = tz.GetAdjustmentRules();
            if ( (tz.SupportsDaylightSavingTime == true) && (adjustmentRules.Length != 0) )
            {
                DateTime now = DateTime.UtcNow;
                foreach (var adjustmentRule in adjustmentRules)
                {
                    // Only an adjustment rule that covers the current UTC moment is used.
                    if (now < adjustmentRule.DateStart) continue;
                    if (now > adjustmentRule.DateEnd) continue;

                    // A fixed-date rule cannot be written in the M-month.week.day form, so no DST
                    // part is added. The zone name then gets no STD/DST suffix.
                    if (adjustmentRule.DaylightTransitionStart.IsFixedDateRule == true)
                    {
                        break;
                    }

                    var daylightDifference = tz.BaseUtcOffset + adjustmentRule.DaylightDelta;
                    if (daylightDifference.TotalDays >= 0)
                    {
                        timeDifference += string.Format("DST-{0:00}:{1:00}:{2:00}", daylightDifference.Hours, daylightDifference.Minutes, daylightDifference.Seconds);
                    }
                    else
                    {
                        timeDifference += string.Format("DST+{0:00}:{1:00}:{2:00}", Math.Abs(daylightDifference.Hours), Math.Abs(daylightDifference.Minutes), Math.Abs(daylightDifference.Seconds));
                    }

                    // This appends "_Mmm.w.d/hh:mm:ss" for the start and then the end of daylight
                    // time. For example, a change in March, week 2, Sunday at 02:00 gives
                    // "_M03.2.0/02:00:00".
                    timeDifference += string.Format("_M{0:00}.{1}.{2}/{3:00}:{4:00}:{5:00}",
                        adjustmentRule.DaylightTransitionStart.Month,
                        adjustmentRule.DaylightTransitionStart.Week,
                        (int)adjustmentRule.DaylightTransitionStart.DayOfWeek,
                        adjustmentRule.DaylightTransitionStart.TimeOfDay.Hour,
                        adjustmentRule.DaylightTransitionStart.TimeOfDay.Minute,
                        adjustmentRule.DaylightTransitionStart.TimeOfDay.Second);
                    timeDifference += string.Format("_M{0:00}.{1}.{2}/{3:00}:{4:00}:{5:00}",
                        adjustmentRule.DaylightTransitionEnd.Month,
                        adjustmentRule.DaylightTransitionEnd.Week,
                        (int)adjustmentRule.DaylightTransitionEnd.DayOfWeek,
                        adjustmentRule.DaylightTransitionEnd.TimeOfDay.Hour,
                        adjustmentRule.DaylightTransitionEnd.TimeOfDay.Minute,
                        adjustmentRule.DaylightTransitionEnd.TimeOfDay.Second);

                    bDynamicTimeFlag = true;
                    bDSTFlag = true;

                    break;
                }
            }
            else
            {
                // Check whether a specific time region with dynamic daylight saving time / standard time change off
                bDynamicTimeFlag = TimeZoneInfoEx.GetDynamicDaylightTimeDisabled();
            }
            
            int start = tz.DisplayName.IndexOf('(');
            int end = tz.DisplayName.IndexOf(')');
            if (0 <= start && start < end)
            {
                // Area shortened name
                shortAreaName = tz.DisplayName.Substring(start + 1, end - start - 1);

                // Summer time considered area abbreviation
                if (bDynamicTimeFlag == true)
                {
                    // bDSTFlag is true only when a DST rule was applied, so " STD" is added only
                    // when dynamic DST is disabled and no rule applied.
                    shortAreaName = shortAreaName + (bDSTFlag==true ? " DST" : " STD");
                }
                
                // Area long name
                longAreaName = "(" + shortAreaName + ")" + tz.DisplayName.Substring(end + 1) + " ";
                // If the display name contains non-ASCII or reserved characters, only the short
                // name in brackets is kept.
                if (IsCorrectCharacter(tz.DisplayName) == false)
                {
                    longAreaName = "(" + shortAreaName + ") ";
                }
            }

        }

        /// <summary>
        /// Whether the input character string from the past has it been confirmed that the desired characters contained
        /// </summary>
        /// <param name="str">strength</param>
        /// <returns>Validity</returns>
        public static bool IsCorrectCharacter(string str)
        {
            for (int index = 0; index < str.Length; index++)
            {
                if (!IsCorrectCharacter(str[index]))
                {
                    return false;
                }
            }
            return true;
        }

        public static bool IsCorrectCharacter(char c)
        {
            // Multibyte characters do not match any legal characters
            if (c >= 0x80 && c <= 0xffff)
            {
                return false;
            }


            // Control code
            if ( (c >= 0x00 && c <= 0x1F) || c == 0x7f)	//  < 0x20 is NG of the undo% ( < 0x1f US; type it)
            { // 0x1f US; type it.
                return false;
            }

            switch (c)
            {
                case (char)0x3c:  // Angle brackets <
                    return false;
                case (char)0x3e:  // Angle brackets >
                    return false;
                case (char)0x5c:  // back slash \
                    return false;
                case (char)0x26:  // &
                    return false;
                case (char)0x2c:  // ,
                    return false;
                default:
                    break;
            }
            return true;
        }

        #region AGS-021 (CCA setting software) Invalid character
        public static string RemoveIncorrectCharacterForVpu(string baseString)
        {
            return RemoveIncorrectCharacterForVpu(baseString, null);
        }
        public static string RemoveIncorrectCharacterForVpu(string baseString, char[] allowChars)
        {
            TextElementEnumerator te = StringInfo.GetTextElementEnumerator(baseString);
            String returnString = string.Empty;
            // This is reached with allowChars null from the one-argument overload. new
            // string(null) gives an empty string, so only IsCorrectCharacter decides.
            string sAllowChars = new string(allowChars);

            while (te.MoveNext())
            {
                if (sAllowChars.Contains(te.Current.ToString()) || IsCorrectCharacter(Convert.ToChar(te.Current)))
                {
                    returnString = returnString + te.Current;
                }
            }
            return returnString;
        }


        /// <summary>
        /// This will convert the improper characters.
        /// </summary>
        /// <param name="str">Conversion object character</param>
        public static string IncorrectCharacterForVpuToSpace(string str)
        {
            TextElementEnumerator Teator = StringInfo.GetTextElementEnumerator(str);

            string ret = string.Empty;

            while (Teator.MoveNext())
            {
                // Every rejected text element becomes exactly one space.
                ret = ret + (IsCorrectCharacter(Convert.ToChar(Teator.Current))? Teator.Current : " ");
            }
            return ret;
        }


        /// <summary>
        /// Operation of the camera, a string processing of the transfer to the VPU
        /// </summary>
        /// <param name="str">Conversion object character</param>
        /// <param name="maxLength">To limit the maximum length</param>
        public static string IncorrectCharacterForVpu(string str, int maxLength)
        {
            // Processing of the string length check
            if (str.Length > maxLength)
            {
                str = str.Substring(0, maxLength);
            }

            // This will convert the string strings that can not be used in the camera (input is limited to a TextBox event.)
            if (!IsValidCharacter(str))
            {
                str = IncorrectCharacterForVpuToSpace(str);
            }
            return str;
        }

        /// <summary>
        /// This processing determines the validity of the key you pressed.
        /// </summary>
        /// <param name="keyChar">Character to determine</param>
        /// <param name="isAllowCopyPaste">Whether you want to allow the copy and paste</param>
        /// <returns>True: Valid character / False: Invalid character</returns>
        public static bool IsValidKeyPressForVpu(char keyChar, bool isAllowCopyPaste)
        {
            return IsValidKeyPressForVpu(keyChar, isAllowCopyPaste, null);
        }
        public static bool IsValidKeyPressForVpu(char keyChar, bool isAllowCopyPaste, char[] allowChars)
        {
            if (isAllowCopyPaste)
            {
                // Allow the operation of the copy and paste
                switch (keyChar)
                {
                    // These are the control characters that Ctrl+C, Ctrl+V, Ctrl+X and Ctrl+Z
                    // produce in a KeyPress event.
                    case '\u0003': //COPY(^C)
                    case '\u0016': //PAST(^V)
                    case '\u0018': //CUT(^X)
                    case '\u001A': //UNDO(^Z)
                        return true;
                }
            }

            // Allow the operation of characters BackSpace and Return
            if (keyChar == (char)(int)Keys.Back || keyChar == (char)(int)Keys.Return)
            {
                return true;
            }
            // Allow the special characters.
            string sAllowChars = new string(allowChars);
            if (sAllowChars.Contains(keyChar.ToString()))
            {
                return true;
            }

            // Determine the normality characters.
            if (IsCorrectCharacter(keyChar))
            {
                return true;
            }
            return false;
        }
        #endregion

        public static bool GetCameraFirmVersion(string FilePath, out string FileVersion)
        {
            FileVersion = "";

            // File name -> check only the characters supported CS-M enclosure (without exception handling)
            string filename  = Path.GetFileName(FilePath);
            // The 255 limit applies to the full path, not only to the file name.
            if (FilePath.Length > 255)
            {
                return false;
            }

            foreach(char c in filename)
            {
                // Only ASCII letters, digits, '_' and '.' are accepted in the file name.
                if ( !(  ('A' <= c && c <= 'Z') || ('a' <= c && c <= 'z') || ('0' <= c && c <= '9') || c == '_' || c == '.'   ) )
                {
                    return false;
                }
            }

            //ファイル拡張子確認
            string extension = Path.GetExtension(FilePath);
            if (extension != ".img" && extension != ".bin")
            {
                return false;
            }

            // Data split
            string[] splittedName = filename.Split('_');
            // Exactly one underscore is required, in the form model_version.ext.
            if (splittedName.Length != 2)
            {
                return false;
            }

            // Model Name check
            if (splittedName[0].Length > 10)
            {
                return false;
            }

            // Data split
            string[] versionSplitted = splittedName[1].Split('.');

            //Version number (number) check
            int nCount = 0;
            // The leading digits must number 1 to 6. Counting stops at the first character that is
            // not a digit.
            foreach (char c in versionSplitted[0])
            {
                if ('0' > c || c > '9')
                {
                    break;
                }
                nCount++;
            }
            if (nCount < 1 || nCount > 6)
            {
                return false;
            }

            //Version number (alphabet) check
            int eCount = 0;
            // Letters are counted anywhere in the segment, not only right after the digits.
            foreach (char c in versionSplitted[0])
            {
                if (('A' <= c && c <= 'Z') || ('a' <= c && c <= 'z'))
                {
                    eCount++;
                }
            }
            if (eCount > 2)
            {
                return false;
            }

            //Version number (number) check
            int fCount = 0;
            // This counts up to two digits that follow the leading digits and letters.
            for (int i = nCount + eCount; i < versionSplitted[0].Length; i++)
            {
                char c = versionSplitted[0].ToCharArray(i, 1)[0];
                if ('0' > c || c > '9')
                {
                    break;
                }
                fCount++;
            }
            if (fCount > 2)
            {
                return false;
            }

            // Create the version string from the leading number
            String pno  = versionSplitted[0].Substring(0, nCount);

            // The leading digits are turned into a version string. For example "1" gives "1.00",
            // "12" gives "1.20" and "1234" gives "1.234".
            switch (pno.Length)
            {
                case 1:
                    pno   += ".00";
                    break;
                case 2:
                    pno = pno.Substring(0, 1) + "." + pno.Substring(1, 1) + "0";
                    break;
                default:
                    pno = pno.Substring(0, 1) + "." + pno.Substring(1, pno.Length - 1);
                    break;
            }

            FileVersion = pno;            

            return true;
        }

        public static bool RenameCameraFirm(string ModelName, string FilePathBefore, out string FilePathAfter)
        {
            FilePathAfter = "";

            if (ModelName.Contains("-"))
            {
                // Only the text after the last '-' is kept. For example "AB-C100" gives "c100"
                // after lowercasing.
                string[] spl = ModelName.Split('-');
                ModelName = spl[spl.Length-1];
            }

            ModelName = ModelName.ToLower();

            // File name -> check only the characters supported CS-M enclosure (without exception handling)
            string filename = Path.GetFileName(FilePathBefore);

            // Data split
            string[] splittedName = filename.Split('_');
            if (splittedName.Length != 2)
            {
                return false;
            }

            // New file name
            String newname = ModelName;
            newname += "_";
            newname += splittedName[1];

            //New file path
            String newpath = Path.GetDirectoryName(FilePathBefore);
            newpath += "\\";
            newpath += newname;

            if (newpath.Length > 255)
            {
                return false;
            }

            FilePathAfter = newpath;

            // Delete an existing file with the new name unless it is the file to be renamed
            if (File.Exists(FilePathAfter) && FilePathBefore.ToLower() != FilePathAfter.ToLower())
            {
                File.Delete(FilePathAfter);
            }
            
            //File name change
            File.Move(FilePathBefore,FilePathAfter);            

            return true;
        }

        public static string GetCameraFirmFolderPath()
        {
            string path = Path.GetTempPath();
            
            path += TMPFolderName;
            if (!Directory.Exists(path))    // Creation of a folder
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }

        // Check the version of the VPU
        // [PCMIS-Req#178_2-1][OSC023]
        public static bool checkVPUVersion(string vpuVer, int firstVer, int secondVer, int thirdVer)
        {
            if (string.IsNullOrEmpty(vpuVer))
                return false;

            string[] splittedString = vpuVer.Split(new char[] { '.' });
            int ver = 0;

            if (splittedString.Length < 1)
            {
                return false;
            }
            // A part that is not a number parses as 0.
            int.TryParse(splittedString[0], out ver);
            if (ver > firstVer)
            {
                return true;
            }
            else if (ver < firstVer)
            {
                return false;
            }

            // Missing lower parts count as 0. For example "5" meets 5.0.0 but does not meet 5.6.0.
            if (splittedString.Length < 2)
            {
                if (secondVer > 0 || thirdVer > 0)
                {
                    return false;
                }
                return true;
            }
            int.TryParse(splittedString[1], out ver);
            if (ver > secondVer)
            {
                return true;
            }
            else if (ver < secondVer)
            {
                return false;
            }

            if (splittedString.Length < 3)
            {
                if (thirdVer > 0)
                {
                    return false;
                }
                return true;
            }
            // The third part must be equal to or greater than the third part asked for.
            int.TryParse(splittedString[2], out ver);
            if (ver < thirdVer)
            {
                return false;
            }

            return true;
        }

        // Compare the version of string character
        public static int checkVersionStr(string ver1st, string ver2nd, char separator)
        {
            if (string.IsNullOrEmpty(ver1st) && string.IsNullOrEmpty(ver2nd))
            {
                return 0;
            }
            // An empty or null version counts as lower than any version that is not empty.
            if (string.IsNullOrEmpty(ver2nd))
            {
                return 1;
            }
            if (string.IsNullOrEmpty(ver1st))
            {
                return -1;
            }

            string[] ver1Strs = ver1st.Split(new char[] { separator });
            string[] ver2Strs = ver2nd.Split(new char[] { separator });

            // The shorter version is padded with zeros. For example "1.2" compared with "1.2.0"
            // returns 0.
            int maxLen = (ver1Strs.Length > ver2Strs.Length) ? ver1Strs.Length : ver2Strs.Length;
            for (int i = 0; i < maxLen; i++)
            {
                int val1 = 0;
                int val2 = 0;

                if (ver1Strs.Length > i && ver1Strs[i].Length > 0)
                {
                    int.TryParse(ver1Strs[i], out val1);
                }
                if (ver2Strs.Length > i && ver2Strs[i].Length > 0)
                {
                    int.TryParse(ver2Strs[i], out val2);
                }

                if (val1 > val2)
                {
                    return 1;
                }
                if (val1 < val2)
                {
                    return -1;
                }
            }

            return 0;
        }
        public static int checkVersionStr(string ver1st, string ver2nd)
        {
            return checkVersionStr(ver1st, ver2nd, '.'); 
        }

        #region Check the version of the VPU [PCMIS-Req#178_2-1][OSC023]

        // Calculate the retention days
        public static int ConvertToRetentionDays(int years, int months, int days)
        {
            // A fixed 365-day year and 30-day month are used. For example 1 year, 2 months and 3
            // days gives 365 + 60 + 3 = 428.
            return (years * RETENTION_DAYS_PER_YEARS) + (months * RETENTION_DAYS_PER_MONTHS) + days;
        }

        // The calculation of the retention years / months / days
        public static void ConvertToRetentionYMD(int retentionDays, out int years, out int months, out int days)
        {
            // This reverses ConvertToRetentionDays. For example 428 gives 1 year, 2 months and 3
            // days.
            years  = retentionDays / RETENTION_DAYS_PER_YEARS;
            months =(retentionDays - (years * RETENTION_DAYS_PER_YEARS)) / RETENTION_DAYS_PER_MONTHS;
            days   =(retentionDays - (years * RETENTION_DAYS_PER_YEARS) - (months * RETENTION_DAYS_PER_MONTHS));
        }

        // Change the log file extension file
        public static bool addGzExtensionForVPULog(string targetDir, string targetFile)
        {
            try
            {
                if (string.IsNullOrEmpty(targetDir) && string.IsNullOrEmpty(targetFile))
                    throw new Exception("Parameter error.");

                // Get the log file
                string[] files;
                if (!string.IsNullOrEmpty(targetFile))
                {
                    files = new string[] { targetFile };
                }
                else
                {
                    files = Directory.GetFiles(targetDir, "SV-*-*.log", SearchOption.AllDirectories);
                }

                foreach (string file in files)
                {
                    // The name must be SV-<8 alphanumerics>-<14 digits>, with an optional _n
                    // suffix, then one character and "LOG" in upper case. The search pattern
                    // ignores case, but this match does not.
                    if (!Regex.IsMatch(Path.GetFileName(file), "^SV-([0-9a-zA-Z]{8})-(\\d{14})(_\\d+)?.LOG$"))
                        continue;

                    // ".GZ" is appended to the existing name, so "x.LOG" becomes "x.LOG.GZ".
                    string path = file + UtilFunc.EXTENSION_VPULOG;
                    if (File.Exists(path))
                    {
                        // There is a file having the same name of the destination file
                        if (!string.IsNullOrEmpty(targetFile))
                        {
                            // For one named file, an existing .GZ with the same name is replaced.
                            // During a folder scan, the new file gets a name that does not clash
                            // instead.
                            if (!DirFileUtil.DeleteFile(path))
                            {
                                throw new Exception("Failed to delete the log file.");
                            }
                            // Since the file to specify the path to delete the file delete the process. Change the extension by the overwrite.
                            File.Move(file, path);
                        }
                        else
                        {
                            Exception ex = null;
                            if (!DirFileUtil.RenameDuplicateFile(file, path, 1, out ex))
                                throw ex;
                        }
                    }
                    else
                    {
                        File.Move(file, path);
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        // Version of checking VPU (AES setting support)
        public static bool checkVPUAesEncryptVersion(string vpuVer)
        {
            if (string.IsNullOrEmpty(vpuVer))
                return false;

            string[] splittedString = vpuVer.Split(new char[] { '.' });

            // Major versions 5 and 4 each have their own minimum. Any other major version is
            // treated as unsupported. int.Parse throws if the first part is not numeric.
            if (int.Parse(splittedString[0]) == 5)
            {
                return checkVPUVersion(vpuVer, 5, 6, 0);
            }
            if (int.Parse(splittedString[0]) == 4)
            {
                return checkVPUVersion(vpuVer, 4, 8, 303);
            }

            return false;
        }

        // Version of checking FE (AES setting support)
        public static bool checkFEAesEncryptVersion(string feVer)
        {
            if (string.IsNullOrEmpty(feVer))
                return false;

            // The minimum FE version is 2.8.21.23.
            return checkVersion(feVer, 2, 8, 21, 23);
        }

        // Numeric version check of letters
        public static bool checkVersion(string ver, int firstVer, int secondVer, int thirdVer, int fourthVer)
        {
            if (string.IsNullOrEmpty(ver))
                return false;

            string[] splittedString = ver.Split(new char[] { '.' });
            int ret = 0;

            if (splittedString.Length < 1)
            {
                return false;
            }
            int.TryParse(splittedString[0], out ret);
            if (ret > firstVer)
            {
                return true;
            }
            else if (ret < firstVer)
            {
                return false;
            }

            if (splittedString.Length < 2)
            {
                if (secondVer > 0 || thirdVer > 0)
                {
                    return false;
                }
                return true;
            }
            int.TryParse(splittedString[1], out ret);
            if (ret > secondVer)
            {
                return true;
            }
            else if (ret < secondVer)
            {
                return false;
            }

            if (splittedString.Length < 3)
            {
                if (thirdVer > 0)
                {
                    return false;
                }
                return true;
            }
            int.TryParse(splittedString[2], out ret);
            // A part greater than the one asked for settles the comparison here, so the fourth
            // part is checked only when the third part is equal.
            if (ret > thirdVer)
            {
                return true;
            }
            else if (ret < thirdVer)
            {
                return false;
            }

            if (splittedString.Length < 4)
            {
                if (fourthVer > 0)
                {
                    return false;
                }
                return true;
            }
            int.TryParse(splittedString[3], out ret);
            if (ret < fourthVer)
            {
                return false;
            }

            return true;
        }

        // Version of checking VPU (CTB setting support)
        public static bool checkVPUCTBConfigSupportVersion(string vpuVer)
        {
            if (string.IsNullOrEmpty(vpuVer))
                return false;

            string[] splittedString = vpuVer.Split(new char[] { '.' });

            if (int.Parse(splittedString[0]) == 5)
            {
                return checkVPUVersion(vpuVer, 5, 12, 1);
            }
            if (int.Parse(splittedString[0]) == 4)
            {
                return checkVPUVersion(vpuVer, 4, 9, 1);
            }

            return false;
        }

        // Version of checking FE (CTB setting support)
        public static bool checkFECTBConfigSupportVersion(string feVer)
        {
            if (string.IsNullOrEmpty(feVer))
                return false;

            return checkVersion(feVer, 2, 9, 30, 23);
        }


        // Version of checking VPU (CTB setting support in case of alarm recording stop)
        public static bool checkVPUCTBRecStopConfigSupportVersion(string vpuVer)
        {
            if (string.IsNullOrEmpty(vpuVer))
                return false;

            string[] splittedString = vpuVer.Split(new char[] { '.' });

            if (int.Parse(splittedString[0]) == 5)
            {
                return checkVPUVersion(vpuVer, 5, 13, 1);
            }

            return false;
        }


        #endregion

        #endregion
    }
}
