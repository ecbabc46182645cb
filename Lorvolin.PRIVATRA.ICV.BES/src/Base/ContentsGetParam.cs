/*
 * Serializable request in which reqInfo holds a ParamKind and a bool, and optInfo holds an
 * optional system id; the constructor creates both parts.
 */
namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    using System;
    using System.Reflection;

    [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
    public class ContentsGetParam
    {
        public ContentsGetParamReq reqInfo = new ContentsGetParamReq();
        public ContentsGetParamOpt optInfo = new ContentsGetParamOpt();

        [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
        public class ContentsGetParamOpt
        {
            public short? sysID;
        }

        [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
        public class ContentsGetParamReq
        {
            public ContentsGetParam.ParamKind kind;
            public bool data;
        }

        /// <summary>
        /// Apart from Nothing, None and All, each member is a distinct power of two, so kinds can
        /// be combined with | and tested with &amp;; no member has the value 1024.
        /// </summary>
        public enum ParamKind
        {
            Nothing = 0,
            Officer1Name = 1,
            Officer2Name = 2,
            Field1 = 4,
            Field2 = 8,
            Field3 = 16,
            Field4 = 32,
            Field5 = 64,
            ClassifyTag = 128,
            CaseFileNumber = 256,
            GPIO = 512,
            GPIOAndEv = 2048,
            Source = 4096,
            /// <summary>Camera settings</summary>
            CameraParam = 8192,
            /// <summary>Camera settings with the display mode settings</summary>
            ScreenParam = 16384,
            /// <summary>
            /// 5119 is 1 + 2 + ... + 512 (1023) plus 4096, so All covers Officer1Name through GPIO,
            /// plus Source, but not GPIOAndEv, CameraParam or ScreenParam.
            /// </summary>
            All = 5119,
            None = Nothing
        }
    }
}
