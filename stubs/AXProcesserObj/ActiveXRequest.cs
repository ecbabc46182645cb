// Stand-in for the remoting contract of the ActiveX helper processes ICVAXProcesserXml.exe and
// ICVAXProcesserSnap.exe (not in the sources). The back-end server reaches the helper's object
// at ipc://<channel>/ICVAXProcesser; each Get* call queues a job on the ActiveX control and
// returns its ticket (0 = refused), and EndProcess is polled with the ticket until the job is
// done. Here the contract is declared; the helper that implements it is not part of the build.
using System;

namespace AXProcesserObj
{
    public abstract class ActiveXRequest : MarshalByRefObject
    {
        /// <summary>Queues a snapshot (bitmap) of the video at dt; returns the ticket.</summary>
        public abstract UInt64 GetSnapshot(string avFile, string metaFile, string bmpFile, string enc, DateTime dt, TimeSpan diff, TimeZoneInfo timeZone, bool isAv3);

        /// <summary>As GetSnapshot, with the reference video of a VPU4000 recording.</summary>
        public abstract UInt64 GetSnapshotReference(string avFile, string metaFile, string bmpFile, string enc, DateTime dt, TimeSpan diff, TimeZoneInfo timeZone, bool isAv3, string avFile2);

        /// <summary>Queues reading the meta XML of the video; returns the ticket.</summary>
        public abstract UInt64 GetXML(string avFile, string metaFile);

        /// <summary>Queues reading the unique ID of the video; returns the ticket.</summary>
        public abstract UInt64 GetUniqID(string avFile);

        /// <summary>Queues reading the integrity check information of the video; returns the ticket.</summary>
        public abstract UInt64 GetIntChkInfo(string avFile);

        /// <summary>Set by the server to ask the helper process to end.</summary>
        public abstract System.Threading.EventWaitHandle EndObject { get; }

        /// <summary>True when the job of the ticket is done; result and retObj are its outcome.</summary>
        public abstract bool EndProcess(UInt64 ticket, out bool result, out object retObj);
    }
}
