/*
 * Defines the serializable value types exchanged for streaming: requests to open, close and keep
 * alive a stream, command requests with their per-command payloads, results, and notifications
 * with their payloads. Each outer struct wraps one nested Parameter in a public config field set
 * by its constructor. Command, result and notify Parameters carry a type plus an untyped cmdParam
 * holding one of the boxed payload structs, which the reader casts back. Fields added after the
 * first layout are marked OptionalField with a version number, so data lacking them still
 * deserializes and the fields get defaults.
 */
using System;
using System.Runtime.Serialization;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    /// <summary>
    /// Request for opening a stream; all settings sit in the nested Parameter, which the
    /// constructor copies into config.
    /// </summary>
    [Serializable,
     Obfuscation(
       Exclude = false, 
       Feature = "-rename")]
    struct OpenStreaming
    {
        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct Parameter
        {
            /// <summary>
            /// Separate port numbers for commands, audio data and video data. metaDataPort joins
            /// them only from version 2 and reads as 0 when the data lacks it.
            /// </summary>
            public int cmdPort;
            public int audioDataPort;
            public int videoDataPort;
            public string host;
            public bool vpu;
            public int userID ;
            public string userNumber;
            public string machineName;
            /// <summary>
            /// Nullable, so a request can omit hardware info; readers need a HasValue check before
            /// using Value, as the officer log constructor does.
            /// </summary>
            public HardwareInfo? hdIndo;
            public object obj;
            /// <summary>
            /// OptionalField lets data serialized without this field still deserialize; recVersion
            /// then stays null.
            /// </summary>
            [OptionalField(VersionAdded = 2)]
            public string recVersion;
            [OptionalField(VersionAdded = 2)]
            public int metaDataPort;
            /// <summary>
            /// The version 3 stream settings fall back to each enum's zero value when the data
            /// lacks them, because this struct sets no defaults during deserialization.
            /// </summary>
            [OptionalField(VersionAdded = 3)]
            public StrmBitrate bitrate;
            [OptionalField(VersionAdded = 3)]
            public StrmFramerate framerate;
            [OptionalField(VersionAdded = 3)]
            public StrmResolution resolution;
        }

        /// <summary>
        /// This is a public field rather than a property, so code holding the wrapper in a variable
        /// can change config's members in place; through a property it would only change a copy.
        /// </summary>
        public Parameter config;
        
        /// <summary>
        /// Copies param by value, so later changes to the caller's Parameter do not reach config,
        /// though objects referenced by fields such as obj are shared.
        /// </summary>
        public OpenStreaming(Parameter param)
        {
            config = param;
        }
        
    }
    
    /// <summary>
    /// Request for closing a stream. Its Parameter repeats the identity fields of the open request
    /// without ports or stream settings, and it has no OptionalField members.
    /// </summary>
    [Serializable,
     Obfuscation(
       Exclude = false, 
       Feature = "-rename")]
    struct CloseStreaming
    {
        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct Parameter
        {
            /// <summary>
            /// None of these fields is optional, so a field added later without OptionalField would
            /// make data lacking it fail to deserialize.
            /// </summary>
            public string host;
            public bool vpu;
            public int userID;
            public string userNumber;
            public string machineName;
            public HardwareInfo? hdIndo;
            public object obj;
        }

        /// <summary>
        /// Same public-field layout as OpenStreaming.config, so members can be set in place.
        /// </summary>
        public Parameter config;
        
        public CloseStreaming(Parameter param)
        {
            config = param;
        }
        
    }

    /// <summary>
    /// Result messages. The nested Parameter pairs a command type and an int result with a cmdParam
    /// payload, and ParamOpen is a payload struct carrying keep-alive, reconnect and stream
    /// settings.
    /// </summary>
    [Serializable,
     Obfuscation(
       Exclude = false, 
       Feature = "-rename")]
    struct StreamingResult
    {
        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamOpen
        {
            /// <summary>
            /// These four fields belong to the first layout, so every serialized ParamOpen carries
            /// them.
            /// </summary>
            public string ipAddress;
            public int keepAlive;
            public int keepAliveTimeOut;
            public bool reconnect;
            /// <summary>
            /// Version 2 fields missing from older data come back as false for the flags, null for
            /// the XML strings and the zero value for strmVideoChannel.
            /// </summary>
            [OptionalField(VersionAdded = 2)]
            public bool strmVideoOnlyWhileRec;
            [OptionalField(VersionAdded = 2)]
            public bool strmAudioOnlyWhileRec;
            [OptionalField(VersionAdded = 2)]
            public bool strmAllowRemoteRec;
            /// <summary>
            /// The settings travel as XML text inside strings; this struct does not parse them.
            /// </summary>
            [OptionalField(VersionAdded = 2)]
            public string strmLoginInfoXML;
            [OptionalField(VersionAdded = 2)]
            public string strmStreamSettingsXML;
            [OptionalField(VersionAdded = 2)]
            public string strmTriggerSettingsXML;
            [OptionalField(VersionAdded = 2)]
            public string strmSpeedTriggerSettingsXML;
            [OptionalField(VersionAdded = 2)]
            public string strmTimeSettingsXML;
            [OptionalField(VersionAdded = 2)]
            public string strmDeviceInformationXML;
            [OptionalField(VersionAdded = 2)]
            public StrmVideoChannel strmVideoChannel;
            /// <summary>
            /// This hook runs before any field values are read from the data. The three flags start
            /// true and keep that value only when the incoming data lacks them; data that has them
            /// overwrites them with its own values.
            /// </summary>
            [OnDeserializing]
            void SetParamOpenDefault(StreamingContext sc) 
            { 
                this.cameraIROperation = true;
                this.nightEye = true;
                this.superDynamic = true;
            }
            /// <summary>
            /// Without the hook above, these version 3 flags would read as false from older data.
            /// For example, a version 2 ParamOpen arrives with all three true, while
            /// strmParamInitViewData stays null.
            /// </summary>
            [OptionalField(VersionAdded = 3)]
            public System.Boolean cameraIROperation;
            [OptionalField(VersionAdded = 3)]
            public System.Boolean nightEye;
            [OptionalField(VersionAdded = 3)]
            public System.Boolean superDynamic;
            /// <summary>
            /// An untyped object array, so the runtime type of each element must itself be
            /// serializable for the struct to serialize.
            /// </summary>
            [OptionalField(VersionAdded = 3)]
            public System.Object[] strmParamInitViewData;
            /// <summary>
            /// Version 4 flag; data from versions 1 to 3 yields false, because the hook above does
            /// not set it.
            /// </summary>
            [OptionalField(VersionAdded = 4)]
            public bool strmAllowRemoteRecStop;
            /// <summary>
            /// Version 5 array; older data leaves it null, so readers must check for null before
            /// indexing.
            /// </summary>
            [OptionalField(VersionAdded = 5)]
            public string[] cameraModel;
            /// <summary>
            /// obj comes after the versioned fields in the source, but serialization matches fields
            /// by name, so its position has no effect on older data.
            /// </summary>
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct Parameter
        {
            /// <summary>
            /// type names the command this result belongs to, result holds an int code, and
            /// cmdParam holds the boxed payload struct that a reader casts back.
            /// </summary>
            public StreamingCmndType type;
            public object cmdParam;
            public int result;
            public string host;
            public HardwareInfo? hdIndo;
            public object obj;
        }

        public Parameter config;
        
        /// <summary>
        /// Copies param by value; the boxed payload in cmdParam remains shared with the caller's
        /// copy because it is a reference.
        /// </summary>
        public StreamingResult(Parameter param)
        {
            config = param;
        }
    }
    
    /// <summary>
    /// Keep-alive message carrying host, command port, vpu flag and optional hardware info, with no
    /// OptionalField members.
    /// </summary>
    [Serializable,
     Obfuscation(
       Exclude = false, 
       Feature = "-rename")]
    struct StreamingKeepAlive
    {
        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct Parameter
        {
            public string host;
            public int cmdPort;
            public bool vpu;
            public HardwareInfo? hdIndo;
            public object obj;
        }
        
        public Parameter config;
        
        /// <summary>
        /// Copies param by value into config.
        /// </summary>
        public StreamingKeepAlive(Parameter param)
        {
            config = param;
        }
    }

    /// <summary>
    /// Command requests, with one payload struct per command, stored boxed in Parameter.cmdParam
    /// and tagged by Parameter.type.
    /// </summary>
    [Serializable,
     Obfuscation(
       Exclude = false, 
       Feature = "-rename")]
    struct StreamingCommand
    {
        /// <summary>
        /// Payload structs are value types, so boxing one into cmdParam copies it; edits made to
        /// the local struct afterwards are not sent.
        /// </summary>
        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamAutoFocus
        {
            /// <summary>
            /// channel selects a StrmVideoChannel; each focus and zoom payload carries one.
            /// </summary>
            public StrmVideoChannel channel;
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamAutoZoom
        {
            public StrmVideoChannel channel;
            public object obj;
        }

        /// <summary>
        /// Focus steps take an int time, while the zoom payloads further down take a float time.
        /// </summary>
        [Serializable,
         Obfuscation(
            Exclude = false, 
             Feature = "-rename")]
        public struct ParamFarFocus
        {
            public StrmVideoChannel channel;
            public int time;
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamFocusStop
        {
            public StrmVideoChannel channel;
            public object obj;
        }

        /// <summary>
        /// Payloads holding only obj carry no command arguments. Most Get requests look like this,
        /// apart from those naming a channel or a streaming id.
        /// </summary>
        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamGetAudioMute
        {
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamGetAudioSelect
        {
            public object obj;
        }

        /// <summary>
        /// This struct, ParamGetBacklight and ParamGetIR add a StrmVideoChannel, and
        /// ParamGetImageEnhance adds a StrmStreamingID; they are the only Get payloads with
        /// arguments.
        /// </summary>
        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamGetAutoExposure
        {
            public StrmVideoChannel channel;
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamGetBacklight
        {
            public StrmVideoChannel channel;
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamGetBitrate
        {
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamGetCamConnectState
        {
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamGetCameraMode
        {
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamGetCameraSelect
        {
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamGetEnableAudioChannel
        {
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamGetEnableChannel
        {
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamGetFrameRate
        {
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamGetGPI
        {
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamGetGPIConfig
        {
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamGetGPSConfig
        {
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamGetIR
        {
            public StrmVideoChannel channel;
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamGetImageEnhance
        {
            /// <summary>
            /// Unlike the channel-based Get requests, this one selects by StrmStreamingID.
            /// </summary>
            public StrmStreamingID id;
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamGetOfficerInfo
        {
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamGetOperationUser
        {
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamGetRadarGun
        {
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamGetRadarGunConfig
        {
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamGetRecordingChannel
        {
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamGetResolution
        {
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamGetSpeedUnit
        {
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamGetStreamingConfig
        {
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamGetStreamingEnableAudio
        {
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamGetStreamingEnableCam
        {
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamGetTargetLocale
        {
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamGetTargetStatus
        {
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamNearFocus
        {
            /// <summary>
            /// Near focus mirrors ParamFarFocus field for field.
            /// </summary>
            public StrmVideoChannel channel;
            public int time;
            public object obj;
        }

        /// <summary>
        /// Set payloads pair a value with its target. The value types match the notify payloads,
        /// for example StrmAEShift in both ParamSetAutoExposure and
        /// StreamingNotify.ParamAutoExposure.
        /// </summary>
        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamSetAudioSelect
        {
            public StrmAudioChannel channel;
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamSetAutoExposure
        {
            public StrmVideoChannel channel;
            public StrmAEShift shift;
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamSetBacklight
        {
            /// <summary>
            /// sw is a plain bool, matching the sw field of StreamingNotify.ParamBacklight.
            /// </summary>
            public StrmVideoChannel channel;
            public bool sw;
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamSetBitrate
        {
            /// <summary>
            /// Bitrate, frame rate and resolution are set with the same enums used by
            /// OpenStreaming.Parameter's version 3 fields.
            /// </summary>
            public StrmBitrate rate;
            public object obj;
        }

        /// <summary>
        /// ParamSetCameraMode carries no mode value, unlike StreamingNotify.ParamCameraMode with
        /// its int mode.
        /// </summary>
        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamSetCameraMode
        {
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamSetCameraSelect
        {
            /// <summary>
            /// Camera select sends one channel; the notify form ParamCameraSelect adds a main flag.
            /// </summary>
            public StrmVideoChannel channel;
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamSetFrameRate
        {
            public StrmFramerate rate;
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamSetIR
        {
            public StrmVideoChannel channel;
            /// <summary>
            /// IR takes a StrmIROption, the same type ParamIR reports back in notifications.
            /// </summary>
            public StrmIROption option;
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamSetImageEnhance
        {
            /// <summary>
            /// Image enhance is addressed by a StrmStreamingID instead of a video channel, the same
            /// pairing used in its Get payload and its notify payload.
            /// </summary>
            public StrmStreamingID id;
            public StrmIEShift ieshift;
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamSetResolution
        {
            public StrmResolution rslt;
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamStartRec
        {
            /// <summary>
            /// ParamStartRec names a channel, while ParamStopRec carries no argument.
            /// </summary>
            public StrmVideoChannel channel;
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamStopRec
        {
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamZoomIn
        {
            public StrmVideoChannel channel;
            public float time;
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamZoomOut
        {
            public StrmVideoChannel channel;
            public float time;
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamZoomStop
        {
            public StrmVideoChannel channel;
            public object obj;
        }

        /// <summary>
        /// Command wrapper. userID, userNumber and machineName were added in version 2, so commands
        /// from older senders deserialize with 0 and nulls in those fields.
        /// </summary>
        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct Parameter
        {
            public StreamingCmndType type;
            /// <summary>
            /// cmdParam holds the boxed payload for the command named by type.
            /// </summary>
            public object cmdParam;
            public string host;
            public bool vpu;
            public HardwareInfo? hdIndo;
            public object obj;
            [OptionalField(VersionAdded = 2)]
            public int userID;
            [OptionalField(VersionAdded = 2)]
            public string userNumber;
            [OptionalField(VersionAdded = 2)]
            public string machineName;
        }

        public Parameter config;
        
        /// <summary>
        /// Copies param by value, like the other wrappers.
        /// </summary>
        public StreamingCommand(Parameter param)
        {
            config = param;
        }
    }
    
    /// <summary>
    /// Notifications, made of per-item payload structs plus a Parameter that adds a result code and
    /// cmdRequester to the command fields. OfficerInfoForStreamingLog reads the ParamOfficerInfo
    /// form.
    /// </summary>
    [Serializable,
     Obfuscation(
       Exclude = false, 
       Feature = "-rename")]
    struct StreamingNotify
    {
        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamAudioMute
        {
            /// <summary>
            /// Arrays are references, so copying this struct shares them; both arrays can be null
            /// if a sender leaves them unset.
            /// </summary>
            public bool[] audioMute;
            public bool[] camAudioMute;
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamAudioSelect
        {
            public StrmAudioChannel channel;
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamAutoExposure
        {
            public StrmAEShift shift;
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamBacklight
        {
            public bool sw;
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamBitrate
        {
            public StrmBitrate rate;
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamCamConnectState
        {
            public bool[] connectState;
            /// <summary>
            /// Added in version 2, so data from an older sender leaves cameraModel null; the
            /// StreamingResult.ParamOpen field of the same name arrived only in version 5.
            /// </summary>
            [OptionalField(VersionAdded = 2)]
            public string[] cameraModel;
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamCameraMode
        {
            /// <summary>
            /// mode is a bare int, not an enum.
            /// </summary>
            public int mode;
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamCameraSelect
        {
            public StrmVideoChannel channel;
            public bool main;
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamEnableAudioChannel
        {
            /// <summary>
            /// chlist lists channels as an array; ParamEnableChannel also names a main channel,
            /// while ParamEnableAudioChannel does not.
            /// </summary>
            public StrmAudioChannel[] chlist;
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamEnableChannel
        {
            public StrmVideoChannel[] chlist;
            public StrmVideoChannel main;
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamFailedStartRec
        {
            /// <summary>
            /// The failure notices for starting and stopping recording carry no data beyond obj.
            /// </summary>
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamFailedStopRec
        {
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamFramerate
        {
            public StrmFramerate rate;
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamGPI
        {
            /// <summary>
            /// port is a bool array, and ParamGPIConfig pairs an enable flag with a string name
            /// list; neither struct checks lengths.
            /// </summary>
            public bool[] port;
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamGPIConfig
        {
            public bool enable;
            public string[] namelist;
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamGPS
        {
            /// <summary>
            /// Position and speed travel as strings, so readers parse them themselves.
            /// </summary>
            public string lat;
            public string lng;
            public string speed;
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamGPSConfig
        {
            public bool enable;
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamIR
        {
            public StrmIROption option;
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamImageEnhance
        {
            public StrmStreamingID id;
            public StrmIEShift ieshift;
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamOfficerInfo
        {
            /// <summary>
            /// OfficerInfoForStreamingLog reads officerlist[0], officerlist[1] and fieldValue[0] to
            /// [4], so senders must fill at least two officers and five values; fieldName is not
            /// read there.
            /// </summary>
            public StrmOfficerInfo[] officerlist;
            public string[] fieldName;
            public string[] fieldValue;
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamOperationUser
        {
            public string ipaddress;
            public int usrid;
            public string usrNum;
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamRadarGun
        {
            /// <summary>
            /// Radar values, like GPS values, are strings.
            /// </summary>
            public string own;
            public string target;
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamRadarGunConfig
        {
            public bool enable;
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamRecordingChannel
        {
            public bool[] camStatus;
            public bool[] camAudioStatus;
            public bool[] audioStatus;
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamRequestClose
        {
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamResolution
        {
            public StrmResolution rslt;
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamSpeedUnit
        {
            public StrmSpdUnit unit;
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamStreamingConfig
        {
            public bool camOnlyWhileRec;
            public bool audioOnlyWhileRec;
            public bool remoteRecording;
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamTargetLocale
        {
            /// <summary>
            /// Locale names and timeDifference are strings, with no format enforced here.
            /// </summary>
            public string shortAreaName;
            public string longAreaName;
            public string timeDifference;
            public object obj;
        }

        [Serializable,
         Obfuscation(
            Exclude = false, 
            Feature = "-rename")]
        public struct ParamTargetStatus
        {
            public StrmTargetStatus status;
            public object obj;
        }
        /// <summary>
        /// Notify wrapper: the command Parameter fields plus an int result and a cmdRequester
        /// string, with no OptionalField members. OfficerInfoForStreamingLog unboxes this struct
        /// from an object and casts its cmdParam.
        /// </summary>
        [Serializable,
        Obfuscation(
            Exclude = false,
            Feature = "-rename")]
        public struct Parameter
        {
            public StreamingCmndType type;
            public object cmdParam;
            public int result;
            public string cmdRequester;
            public string host;
            public bool vpu;
            /// <summary>
            /// hdIndo is nullable here, as in every Parameter struct, so readers check HasValue.
            /// </summary>
            public HardwareInfo? hdIndo;
            public object obj;
        }

        public Parameter config;
        
        /// <summary>
        /// Copies param by value into config.
        /// </summary>
        public StreamingNotify(Parameter param)
        {
            config = param;
        }
    }
}
