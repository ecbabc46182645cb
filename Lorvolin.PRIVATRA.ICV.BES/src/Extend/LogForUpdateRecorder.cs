/*
 * Forwards upload event messages, as a list or a single string, to BesOutputLog only when their
 * level does not exceed the threshold held in _level.
 */
using Microsoft.Win32;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
	class LogForUpdateRecorder
	{
		private static int _level = 5;
		public static void OutputEventLog(int level, List<string> mesRes, bool success)
		{
			// With _level at 5, level 6 returns here, while level 5 or lower is written.
			if (LogForUpdateRecorder._level < level)
			{
				return;
			}
			BesOutputLog.OutputUploadEventLog(mesRes, success);
		}
		public static void OutputEventLog(int level, string mesRes, bool success)
		{
			if (LogForUpdateRecorder._level < level)
			{
				return;
			}
			BesOutputLog.OutputUploadEventLog(mesRes, success);
		}
	}
}
