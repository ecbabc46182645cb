/*
 * Groups the initial values for camera selection, backlight, IR, per-channel audio recording,
 * camera LED, AE shift, microphone source, audio recording, LPR mode and through-out. The
 * constructor allocates the audio-recording array; every property then passes its field through
 * unchanged.
 */
using System;
using System.Xml.Serialization;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// 初期設定を持つクラス
    /// </summary>
    [Serializable]
    [Obfuscation(Feature = "-rename", Exclude = (false))]
    public class DefaultInfo
    {
        private InitCameraSelection cameraSelection;
        private InitSwitchValue backlight;
        private InitIROption irMode;
        /// <summary>
        /// The only array-valued setting and the only field the constructor creates; the other
        /// fields start at their types' defaults.
        /// </summary>
        private InitSwitchValue[] audioRec;
        private InitSwitchValue cameraLED;
        private InitAEShift aeShift;
		private InitAudioInputSource audioSelection;
		private InitSwitchValue audio2Record;
		private InitLPRMode lpr;
		private InitThroughOut throughOut;
        public DefaultInfo()
        {
            // Creates four slots, each holding the default of InitSwitchValue. The count of four
            // holds only until the AudioRec setter replaces the array with one of another length
            // or with null.
            audioRec = new InitSwitchValue[4];
        }

        public InitCameraSelection CameraSelection
        {
            get { return cameraSelection; }
            set { cameraSelection = value; }
        }

        public InitSwitchValue Backlight
        {
            get { return backlight; }
            set { backlight = value; }
        }

        public InitIROption IR
        {
            get { return irMode; }
            set { irMode = value; }
        }

        public InitSwitchValue[] AudioRec
        {
            // Returns the stored array itself, so writing an element through the getter changes
            // this object's setting.
            get { return audioRec; }
            // Stores the caller's array itself, so later changes the caller makes to that array
            // show through AudioRec.
            set { audioRec = value; }
        }

        public InitSwitchValue CameraLED
        {
            get { return cameraLED; }
            set { cameraLED = value; }
        }

        public InitAEShift AEShift
        {
            get { return aeShift; }
            set { aeShift = value; }
        }

        /// <summary>
        /// 初期値-マイク設定
        /// </summary>
        public InitAudioInputSource AudioSelection
        {
            get { return audioSelection; }
            set { audioSelection = value; }
        }

        /// <summary>
        /// 初期値-オーディオ記録
        /// </summary>
        public InitSwitchValue Audio2Record
        {
            get { return audio2Record; }
            set { audio2Record = value; }
        }

        /// <summary>
        /// 初期値-LPR発信
        /// </summary>
        public InitLPRMode LPRMode
        {
            get { return lpr; }
            set { lpr = value; }
        }

        /// <summary>
        /// 初期値-指向
        /// </summary>
        public InitThroughOut ThroughOut
        {
            get { return throughOut; }
            set { throughOut = value; }
        }
    }
}
