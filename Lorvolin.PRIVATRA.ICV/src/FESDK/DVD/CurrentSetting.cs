/*
 * Holds one set of user choices as public mutable fields: an OSD position, video and audio
 * toggles, a verify-after-burn flag, a drive string, and lists of OSD data, files, selected
 * indices and events.
 */
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.BES.Base;

namespace Lorvolin.PRIVATRA.ICV.FESDK.DVD
{
   public class CurrentSetting
    {
       public OSDPosition position;
       public bool video1;
       public bool video2;
       public bool audio1;
       public bool audio2;
       public bool audio3;
       public bool audio4;
       public bool video3;
       public bool video4;
       public bool video5;
       public bool checkVerifyAfterBurn;
       public bool camAudio2;
       public bool camAudio3;
       public bool camAudio4;
       public bool camAudio5;
       /// <summary>
       /// Each list starts empty and not null, so callers can add items without a null check. The
       /// bool fields start false and drive starts as "".
       /// </summary>
       public List<OSDDataInfo> osddatalist = new List<OSDDataInfo>();
       public List<string> filelist = new List<string>();
       public string drive = "";
       public List<int> selectIndexList = new List<int>();
       public List<EventData> eventDataList = new List<EventData>();
    }
}
