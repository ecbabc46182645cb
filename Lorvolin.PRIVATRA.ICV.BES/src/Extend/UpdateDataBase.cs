/*
 * Brings the database up to date by running stored SQL scripts, one per phase, chosen by the
 * PGVersion configuration value. Update runs phases 2 through 10 in ascending order, each only
 * when the version is at least that phase number, and stops at the first failure. RestoredDB runs
 * a separate phase-9 script, gated by the version read from the installed BES.exe.config.
 * UpdatePhaseDB splits a script at "--GO" markers, inserts the system ID where a query asks for
 * it, and runs the pieces on a fresh connection that it closes in finally.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Threading;
using System.Xml.Serialization;

using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using Lorvolin.PRIVATRA.ICV.Utility;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    class UpdateDataBase
    {
        /// <summary>
        /// Apply the database update scripts up to the configured program version.
        /// </summary>
        /// <param name="dbConnection">Database connection string</param>
        /// <returns>Operation success or failure</returns>
        public static bool Update(string dbConnection)
        {
            // A missing or non-numeric version skips every phase, and the method still returns
            // true.
            string versionText = BesUtil.ReadConfig("PGVersion");
            int version = 0;

            if (int.TryParse(versionText, out version))
            {
                // For example, PGVersion 5 runs phases 2, 3, 4 and 5 in that order; a failure in
                // phase 3 returns false before phase 4 runs.
                if (version >= 2
                    && !UpdatePhaseDB(dbConnection, 2, BESDK.Properties.Resources.Phase2PGDB))
                {
                    return false;
                }
                if (version >= 3
                    && !UpdatePhaseDB(dbConnection, 3, BESDK.Properties.Resources.Phase3PGDB))
                {
                    return false;
                }
                // Phase 4 runs the script resource named Phase3dot1PGDB.
                if (version >= 4
                    && !UpdatePhaseDB(dbConnection, 4, BESDK.Properties.Resources.Phase3dot1PGDB))
                {
                    return false;
                }
                if (version >= 5
                    && !UpdatePhaseDB(dbConnection, 5, BESDK.Properties.Resources.Phase5PGDB))
                {
                    return false;
                }
                if (version >= 6
                    && !UpdatePhaseDB(dbConnection, 6, BESDK.Properties.Resources.Phase6PGDB))
                {
                    return false;
                }
                if (version >= 7
                    && !UpdatePhaseDB(dbConnection, 7, BESDK.Properties.Resources.Phase7PGDB))
                {
                    return false;
                }
                if (version >= 8
                    && !UpdatePhaseDB(dbConnection, 8, BESDK.Properties.Resources.Phase8PGDB))
                {
                    return false;
                }
                if (version >= 9
                    && !UpdatePhaseDB(dbConnection, 9, BESDK.Properties.Resources.Phase9PGDB))
                {
                    return false;
                }
                if (version >= 10
                    && !UpdatePhaseDB(dbConnection, 10, BESDK.Properties.Resources.Phase10PGDB))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Apply the update script for a restored database.
        /// </summary>
        /// <param name="dbConnection">Database connection string</param>
        /// <returns>Operation success or failure</returns>
        public static bool RestoredDB(string dbConnection)
        {
            string configFile = "BES.exe.config";
            // The version is read from BES.exe.config under the install path.
            string versionText = BesUtil.ReadConfig("PGVersion",
                Path.Combine(BesUtil.GetInstallPath(), configFile));
            int version = 0;

            // Only version 9 or higher runs anything, and the result of the phase-9 restore script
            // decides the return value.
            if (int.TryParse(versionText, out version)
                && version >= 9
                && !UpdatePhaseDB(dbConnection, 9, BESDK.Properties.Resources.Phase9XPGDB))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Run the queries of one update phase.
        /// </summary>
        /// <param name="dbConnection">Database connection string</param>
        /// <param name="phase">Phase number</param>
        /// <param name="queryTxt">Query script</param>
        /// <returns>Operation success or failure</returns>
        private static bool UpdatePhaseDB(string dbConnection, int phase, string queryTxt)
        {
            string[] queryList = null;
            IDBAccess dbAccess = null;

            try
            {
                // Splitting happens before the connection is opened, so a null script throws into
                // the catch without touching the database.
                SplitQuery(queryTxt, out queryList);

                // Each phase uses its own connection, which is closed and disposed in finally.
                dbAccess = CreateBaseInstance.CreateDBAccess(false);
                if (!BesErrorUtl.IsSuccess(dbAccess.Open(dbConnection)))
                {
                    throw new Exception("DB access error");
                }
                dbAccess.Timeout = 36000;

                for (int i = 0; i < queryList.Length; ++i)
                {
                    List<SQLReadData> readData = null;
                    DBErrorInfo errorInfo = new DBErrorInfo();

                    // The system ID is inserted before the emptiness check. Empty pieces, such as
                    // the one after a trailing marker, are skipped.
                    queryList[i] = InputParameter(queryList[i]);
                    if (string.IsNullOrEmpty(queryList[i]))
                    {
                        continue;
                    }

                    // The query text is passed by ref, and the read data is not used. The first
                    // failing query stops the phase, and its error text is logged through the
                    // catch.
                    if (!BesErrorUtl.IsSuccess(dbAccess.Query(false, false, ref queryList[i], out readData, ref errorInfo)))
                    {
                        throw new Exception(errorInfo.err);
                    }
                }

                BesOutputLog.OutputBECEventLog(
                    BesOutputLog.StringFormat("<RES>BESExtendServerClass.Startup.CanUpdateProgram", phase),
                    true);
                return true;
            }
            catch (Exception ex)
            {
                BesOutputLog.OutputBECEventLog(
                    BesOutputLog.StringList("<RES>BESExtendServerClass.Startup.CannotUpdateProgram", ex.Message),
                    false);
                return false;
            }
            finally
            {
                if (dbAccess != null)
                {
                    // Runs on success and on failure, including when Open failed.
                    dbAccess.Close();
                    dbAccess.Dispose();
                    dbAccess = null;
                }
            }
        }

        /// <summary>
        /// Insert the system ID into a query that asks for it.
        /// </summary>
        /// <param name="item">Query</param>
        /// <returns>Query with the parameter set</returns>
        private static string InputParameter(string item)
        {
            if (string.IsNullOrEmpty(item))
            {
                return item;
            }

            // Queries without the marker are returned untouched, so their braces are never treated
            // as format items.
            if (item.IndexOf("--[SYSTEMID INPUT]") < 0)
            {
                return item;
            }

            // The SID value fills {0}, so any other literal brace in such a query must be doubled
            // or string.Format throws. For example, "UPDATE t SET id='{0}' --[SYSTEMID INPUT]"
            // gets the SID in place of {0}.
            return string.Format(item, BesUtil.ReadConfig("SID"));
        }

        /// <summary>
        /// Split a query script at each separator line.
        /// </summary>
        /// <param name="query">Query script</param>
        /// <param name="queryList">Split queries</param>
        protected static void SplitQuery(string query, out string[] queryList)
        {
            string separator = "--GO";
            List<string> parts = new List<string>();
            int index;

            // Splits at every occurrence of the marker, wherever it stands. For example,
            // "A--GOB--GO" gives "A", "B" and an empty last piece, and "A\n--GO\nB" gives "A\n"
            // and "\nB".
            while ((index = query.IndexOf(separator)) >= 0)
            {
                parts.Add(query.Substring(0, index));
                query = query.Substring(index + separator.Length);
            }
            parts.Add(query);

            queryList = parts.ToArray();
        }
    }
}
