/*
 * Declares four AV-file operations (snapshot, XML metadata, unique ID and integrity keys), each
 * reporting success as a bool. Two of them return their values through out parameters.
 */
using System;

namespace Lorvolin.PRIVATRA.ICV.BES.Local
{
	internal interface IBesActiveX
	{
		bool GetSnapshot(string avFile, string metaFile, string bmpFile, string encode, DateTime dt, TimeSpan diff, TimeZoneInfo timeZone, bool isAv3, bool isVPU4000, string avFile2);

		bool GetXML(string avFile, string metaFile);

		bool GetUniqID(string avFile, out string uniqID);

		bool GetIntChkInfo(string avFile, out string filename, out string key1, out string key2);
	}
}
