/*
 * Produces a metadata file for a stream file: the integrity checker supplies the metadata path,
 * and the ActiveX component writes XML from the stream to that path.
 */
using System;
using System.IO;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.Utility;

namespace Lorvolin.PRIVATRA.ICV.BES.Local
{
	internal class SaveMetaFile
	{
		private string meta;

		public SaveMetaFile()
		{
		}

		/// <summary>
		/// Returns the metadata path, or null when any step fails, because errors are swallowed; on
		/// an instance that succeeded before, a later failure returns the earlier path.
		/// </summary>
		public string Create(string stream)
		{
			try
			{
				ProcessMain(stream);
			}
			catch
			{
			}
			return meta;
		}

		private void ProcessMain(object param)
		{
			string streamPath = null;
			string metaPath = string.Empty;
			try
			{
				streamPath = (string)param;
				if (!File.Exists(streamPath))
				{
					throw new Exception("stream file is noting");
				}
				IIntegrityChecker integrityChecker = CreateBaseInstance.CreateIntegrityChecker();
				integrityChecker.SetInfo(streamPath);
				metaPath = integrityChecker.MetaFile;
				IBesActiveX activeX = ICVActiveX.GetActiveX();
				if (activeX == null)
				{
					throw new Exception("Cannot get IBesActiveX IF.");
				}
				if (!activeX.GetXML(streamPath, metaPath))
				{
					BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList("<RES>BERemoteClass_MngDB.ContentsListUpload.CreateMetaFile", streamPath), false);
					throw new Exception("");
				}
				meta = metaPath;
			}
			catch (Exception ex)
			{
				// Access-rule logging for both paths takes the place of rethrowing, so a failure
				// shows only as meta not being set.
				PermitChk.OutLog_AccessRules(streamPath, ex);
				PermitChk.OutLog_AccessRules(metaPath, null);
			}
		}
	}
}
