/*
 * Builds a fixed capability profile for one camera from its model name and answers which
 * resolution and bit-rate pairs that camera allows. The constructor compares the name against
 * several groups of literal strings. In the first group that matches, it fills a set of nested
 * flag objects covering feature support, allowed modes, allowed integer values, per-resolution
 * bit-rate lists, default stream settings and firmware file kinds. Every nested object starts with
 * all flags false, so a name that matches no group leaves each feature unsupported and Name empty.
 * ResolutionList later pairs each listed resolution with the bit-rate list stored for it.
 */
using System.Collections.Generic;
using System.Linq;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// Holds one camera's capabilities as a set of nested flag objects chosen by model name in the
    /// constructor; after construction the class itself never changes them, though each property
    /// has a public setter that swaps in a whole object.
    /// </summary>
    public class CameraAbility
    {
        /// <summary>
        /// Describes a feature whose settings are a set of integer values rather than named modes,
        /// for example the five exposure shift steps from -2 to 2 or the interval values used for
        /// the timing features.
        /// </summary>
        public class CameraParam
        {
            /// <summary>
            /// Starts false, so a feature a constructor branch never touches reads as unsupported.
            /// </summary>
            bool _support = false;
            /// <summary>
            /// Stays null until a branch assigns a value list; a supported parameter with no list
            /// still returns null here.
            /// </summary>
            int[] _funcParam;
            bool _funcLast = false;

            /// <summary>
            /// Callers are expected to check this before reading FuncParam, since the other members
            /// are only filled for supported features.
            /// </summary>
            public bool IsSupport
            {
                get { return _support; }
                set { _support = value; }
            }
            /// <summary>
            /// Returns the stored array itself, not a copy, so changing an element through this
            /// getter changes the profile for every other reader of the same object.
            /// </summary>
            public int[] FuncParam
            {
                get { return _funcParam; }
                set { _funcParam = value; }
            }
            public bool IsFuncLast
            {
                get { return _funcLast; }
                set { _funcLast = value; }
            }
        }

        /// <summary>
        /// Describes a feature switched between a fixed set of named states; each IsFunc flag says
        /// whether that one state may be requested, and IsSupport says whether the feature exists
        /// at all.
        /// </summary>
        public class CameraFunc
        {
            /// <summary>
            /// All eight flags default to false, so a branch only lists the states it allows and
            /// every unlisted state stays off.
            /// </summary>
            bool _support = false;
            bool _funcOn = false;
            bool _funcOff = false;
            bool _funcAuto = false;
            bool _funcLow = false;
            bool _funcMid = false;
            bool _funcHigh = false;
            bool _funcLast = false;

            /// <summary>
            /// A false value here makes the state flags meaningless for callers, because some
            /// branches set low and high flags on features they also mark unsupported.
            /// </summary>
            public bool IsSupport
            {
                get { return _support; }
                set { _support = value; }
            }
            public bool IsFuncOn
            {
                get { return _funcOn; }
                set { _funcOn = value; }
            }
            public bool IsFuncOff
            {
                get { return _funcOff; }
                set { _funcOff = value; }
            }
            public bool IsFuncAuto
            {
                get { return _funcAuto; }
                set { _funcAuto = value; }
            }
            public bool IsFuncLow
            {
                get { return _funcLow; }
                set { _funcLow = value; }
            }
            public bool IsFuncMid
            {
                get { return _funcMid; }
                set { _funcMid = value; }
            }
            public bool IsFuncHigh
            {
                get { return _funcHigh; }
                set { _funcHigh = value; }
            }
            public bool IsFuncLast
            {
                get { return _funcLast; }
                set { _funcLast = value; }
            }
        }

        /// <summary>
        /// Like CameraFunc but with only an off state, one numbered state and IsFuncLast; the
        /// constructor uses it solely for the Mode feature.
        /// </summary>
        public class CameraMode
        {
            /// <summary>
            /// Defaults to false so only the branch that sets all four flags exposes this feature.
            /// </summary>
            bool _support = false;
            bool _funcOff = false;
            bool _func1 = false;
            bool _funcLast = false;

            public bool IsSupport
            {
                get { return _support; }
                set { _support = value; }
            }
            public bool IsFuncOff
            {
                get { return _funcOff; }
                set { _funcOff = value; }
            }
            public bool IsFunc1
            {
                get { return _func1; }
                set { _func1 = value; }
            }
            public bool IsFuncLast
            {
                get { return _funcLast; }
                set { _funcLast = value; }
            }
        }

        /// <summary>
        /// Records whether optical zoom exists and whether each zoom direction can be driven; the
        /// constructor sets the two direction flags only where IsSupport is also set true.
        /// </summary>
        public class CameraZoom
        {
            bool _support = false;
            bool _funcTele = false;
            bool _funcWide = false;

            public bool IsSupport
            {
                get { return _support; }
                set { _support = value; }
            }
            public bool IsFuncTele
            {
                get { return _funcTele; }
                set { _funcTele = value; }
            }
            public bool IsFuncWide
            {
                get { return _funcWide; }
                set { _funcWide = value; }
            }
        }

        /// <summary>
        /// Records whether focus control exists and which of the far, near and automatic focus
        /// actions are available; branches always set the three actions together with IsSupport.
        /// </summary>
        public class CameraFocus
        {
            bool _support = false;
            bool _funcFar = false;
            bool _funcNear = false;
            bool _funcAF = false;

            public bool IsSupport
            {
                get { return _support; }
                set { _support = value; }
            }
            public bool IsFuncFar
            {
                get { return _funcFar; }
                set { _funcFar = value; }
            }
            public bool IsFuncNear
            {
                get { return _funcNear; }
                set { _funcNear = value; }
            }
            public bool IsFuncAF
            {
                get { return _funcAF; }
                set { _funcAF = value; }
            }
        }

        /// <summary>
        /// Lists the resolutions one stream may use; the order of FuncReso is the order
        /// ResolutionList emits them in, so the constructor writes the largest first.
        /// </summary>
        public class CameraResolution
        {
            bool _support = false;
            Resolution[] _reso;

            public bool IsSupport
            {
                get { return _support; }
                set { _support = value; }
            }
            /// <summary>
            /// Null until a branch assigns it; ResolutionList walks this array whenever IsSupport
            /// is true, so the two must be set together.
            /// </summary>
            public Resolution[] FuncReso
            {
                get { return _reso; }
                set { _reso = value; }
            }
        }
        /// <summary>
        /// Lists the bit rates allowed for one specific resolution; the class keeps one instance
        /// per stream and resolution rather than a table keyed by resolution.
        /// </summary>
        public class CameraBitRate
        {
            bool _support = false;
            BitRate[] _rate;

            public bool IsSupport
            {
                get { return _support; }
                set { _support = value; }
            }
            /// <summary>
            /// Like FuncReso, this is read only when IsSupport is true, and ResolutionList emits
            /// its entries in stored order, highest rate first as the constructor writes them.
            /// </summary>
            public BitRate[] FuncRate
            {
                get { return _rate; }
                set { _rate = value; }
            }
        }

        /// <summary>
        /// Immutable pair of one resolution and one bit rate, produced only by ResolutionList as a
        /// single selectable stream setting.
        /// </summary>
        public class ResolutionParam
        {
            /// <summary>
            /// Stores both values as given; there is no check that the rate is one the resolution
            /// actually allows, that filtering happens in ResolutionList.
            /// </summary>
            public ResolutionParam(Resolution reso, BitRate rate)
            {
                _reso = reso;
                _rate = rate;
            }
            Resolution _reso;
            BitRate _rate;

            public Resolution Reso { get { return _reso; } }
            public BitRate Rate { get { return _rate; } }
        }

        /// <summary>
        /// Default stream settings for the front stream and the other stream; the initial values of
        /// 640x360 at 2Mps remain only for names that match no constructor branch, since every
        /// branch overwrites all four.
        /// </summary>
        public class CameraDefParam
        {
            /// <summary>
            /// Every matching branch replaces these four initial values, so changing them here
            /// affects only unknown names.
            /// </summary>
            Resolution _frontReso = Resolution.Resolution_640x360;
            Resolution _otherReso = Resolution.Resolution_640x360;
            BitRate _frontRete = BitRate.BitRate_2Mps;
            BitRate _otherRete = BitRate.BitRate_2Mps;

            public Resolution FrontReso
            {
                get { return _frontReso; }
                set { _frontReso = value; }
            }
            public Resolution OtherReso 
            {
                get { return _otherReso; }
                set { _otherReso = value; }
            }
            public BitRate FrontRate 
            {
                get { return _frontRete; }
                set { _frontRete = value; }
            }
            public BitRate OtherRate 
            {
                get { return _otherRete; }
                set { _otherRete = value; }
            }
        }

        /// <summary>
        /// Says which firmware file kinds apply to the camera; only the first constructor branch
        /// sets either flag true, and every other branch sets both false.
        /// </summary>
        public class CameraFirmware
        {
            bool _imgFile = false;
            bool _binFile = false;

            public bool IsImgFile
            {
                get { return _imgFile; }
                set { _imgFile = value; }
            }
            public bool IsBinFile
            {
                get { return _binFile; }
                set { _binFile = value; }
            }
        }

        /// <summary>
        /// Starts empty and is written only through the Name setter, so an unknown model leaves it
        /// empty rather than storing the rejected name.
        /// </summary>
        string name = "";
        /// <summary>
        /// Each capability field is created at declaration with all flags false, so its getter
        /// returns a non-null object even when the constructor matches no model.
        /// </summary>
        CameraFunc _irMode = new CameraFunc();
        CameraMode _mode = new CameraMode();
        CameraFunc _autoZoom = new CameraFunc();

        /// <summary>
        /// Zoom and focus use their own types because their actions are directions rather than on
        /// or off states.
        /// </summary>
        CameraZoom _zoom = new CameraZoom();
        CameraFocus _focus = new CameraFocus();
        CameraFunc _frontLED = new CameraFunc();
        CameraFunc _rearLED = new CameraFunc();
        /// <summary>
        /// Holds the exposure shift value list; only the first branch supports it.
        /// </summary>
        CameraParam _aeShift = new CameraParam();
        CameraFunc _nightEye = new CameraFunc();

        /// <summary>
        /// Front stream resolution list; its bit rates live in the six _fb fields below, one per
        /// resolution that ResolutionList can map.
        /// </summary>
        CameraResolution _frontRes = new CameraResolution();
        /// <summary>
        /// One bit-rate list per front resolution; ResolutionList looks these up by matching the
        /// resolution, so a resolution listed in _frontRes whose field is unsupported yields no
        /// pairs.
        /// </summary>
        CameraBitRate _fb1920x1080 = new CameraBitRate();
        CameraBitRate _fb1280x720 = new CameraBitRate();
        CameraBitRate _fb640x360 = new CameraBitRate();
        CameraBitRate _fb320x180 = new CameraBitRate();
        CameraBitRate _fb3840x1080 = new CameraBitRate();
        CameraBitRate _fb2560x720 = new CameraBitRate();

        /// <summary>
        /// Other stream resolution list; only three bit-rate fields exist for it, so ResolutionList
        /// maps nothing above 1280x720 for this stream.
        /// </summary>
        CameraResolution _otherRes = new CameraResolution();
        CameraBitRate _ob1280x720 = new CameraBitRate();
        CameraBitRate _ob640x360 = new CameraBitRate();
        CameraBitRate _ob320x180 = new CameraBitRate();

        /// <summary>
        /// Only the second branch can turn audio on, and then only for one of its two names.
        /// </summary>
        CameraFunc _audio = new CameraFunc();

        /// <summary>
        /// Holds the two field-of-view values used by the second branch; every other branch marks
        /// it unsupported.
        /// </summary>
        CameraParam _FOV = new CameraParam();
        CameraFunc _irLevel = new CameraFunc();
        CameraParam _irTime = new CameraParam();
        /// <summary>
        /// The three automatic zoom parameters and the zoom limit are supported only for a single
        /// name in the first branch and share the same support test.
        /// </summary>
        CameraParam _autoZoomMag = new CameraParam();
        CameraParam _autoZoomEndPos = new CameraParam();
        CameraParam _autoZoomTime = new CameraParam();
        CameraParam _zoomLimit = new CameraParam();
        CameraFunc _agcLevel = new CameraFunc();
        CameraFunc _flip = new CameraFunc();
        CameraFunc _mirror = new CameraFunc();

        /// <summary>
        /// Default front and other stream settings, overwritten by every matching branch.
        /// </summary>
        CameraDefParam _defParam = new CameraDefParam();
        CameraFirmware _cameraFirmware = new CameraFirmware();

        /// <summary>
        /// Selects a capability profile by exact, case-sensitive string comparison; the first
        /// matching else-if group wins and each group writes Name plus every feature's IsSupport. A
        /// name that matches no group falls through all branches, so Name stays empty and every
        /// feature keeps its default false support.
        /// </summary>
        public CameraAbility(string name)
        {
            // First group: the branch with the widest feature set, including IR, mode, automatic
            // zoom, zoom, focus, both LEDs and exposure shift.
            if (name == "WV-VC30" || name == "WV-VC30"
                || name == "WV-VC35" || name == "WV-VC35"
                || name == "WV-VCF41P")
            {
                // Stored through the property so a matching name is kept verbatim; only matched
                // names ever reach the setter.
                Name = name;

                _irMode.IsSupport = true;
                _irMode.IsFuncOn = true;
                _irMode.IsFuncOff = true;
                _irMode.IsFuncAuto = true;
                _irMode.IsFuncLast = true;

                _mode.IsSupport = true;
                _mode.IsFuncOff = true;
                _mode.IsFunc1 = true;
                _mode.IsFuncLast = true;

                _autoZoom.IsSupport = true;

                _zoom.IsSupport = true;
                _zoom.IsFuncTele = true;
                _zoom.IsFuncWide = true;

                _focus.IsSupport = true;
                _focus.IsFuncFar = true;
                _focus.IsFuncNear = true;
                _focus.IsFuncAF = true;

                _frontLED.IsSupport = true;
                _frontLED.IsFuncOn = true;
                _frontLED.IsFuncOff = true;
                _frontLED.IsFuncLast = true;

                _rearLED.IsSupport = true;
                _rearLED.IsFuncOn = true;
                _rearLED.IsFuncOff = true;
                _rearLED.IsFuncLast = true;

                _aeShift.IsSupport = true;
                // Allowed shift steps run from -2 to 2 in order; a caller offering values outside
                // this list would be offering a setting this profile does not list.
                _aeShift.FuncParam = new int[] { -2, -1, 0, 1, 2 };
                _aeShift.IsFuncLast = true;

                _nightEye.IsSupport = false;

                _frontRes.IsSupport = true;
                // One name in this group gets the two wide front resolutions instead of the four
                // standard ones, and the bit-rate fields below follow the same split so each
                // listed resolution has a matching rate list.
                if (name == "WV-VCF41P")
                {
                    _frontRes.FuncReso = new Resolution[] {
                        Resolution.Resolution_3840x1080,
                        Resolution.Resolution_2560x720
                    };
                }
                else
                {
                    _frontRes.FuncReso = new Resolution[] {
                        Resolution.Resolution_1920x1080,
                        Resolution.Resolution_1280x720,
                        Resolution.Resolution_640x360,
                        Resolution.Resolution_320x180
                    };
                }
                // For the wide-resolution name only _fb3840x1080 and _fb2560x720 get rates, so
                // ResolutionList(0) yields 2 resolutions times 3 rates, 6 pairs, starting with
                // 3840x1080 at 14Mps.
                if (name == "WV-VCF41P")
                {
                    _fb3840x1080.IsSupport = true;
                    _fb3840x1080.FuncRate = new BitRate[] {
                        BitRate.BitRate_14Mps,
                        BitRate.BitRate_10Mps,
                        BitRate.BitRate_8Mps
                    };
                    _fb2560x720.IsSupport = true;
                    _fb2560x720.FuncRate = new BitRate[] {
                        BitRate.BitRate_8Mps,
                        BitRate.BitRate_6Mps,
                        BitRate.BitRate_4Mps
                    };
                }
                else
                {
                    // For the other names here, four resolutions with three rates each give
                    // ResolutionList(0) 12 pairs, the first being 1920x1080 at 14Mps and the last
                    // 320x180 at 0.5Mps.
                    _fb1920x1080.IsSupport = true;
                    _fb1920x1080.FuncRate = new BitRate[] {
                        BitRate.BitRate_14Mps,
                        BitRate.BitRate_10Mps,
                        BitRate.BitRate_8Mps
                    };
                    _fb1280x720.IsSupport = true;
                    _fb1280x720.FuncRate = new BitRate[] {
                        BitRate.BitRate_8Mps,
                        BitRate.BitRate_6Mps,
                        BitRate.BitRate_4Mps
                    };
                    _fb640x360.IsSupport = true;
                    _fb640x360.FuncRate = new BitRate[] {
                        BitRate.BitRate_3Mps,
                        BitRate.BitRate_2Mps,
                        BitRate.BitRate_1_5Mps
                    };
                    _fb320x180.IsSupport = true;
                    _fb320x180.FuncRate = new BitRate[] {
                        BitRate.BitRate_1Mps,
                        BitRate.BitRate_0_75Mps,
                        BitRate.BitRate_0_5Mps
                    };
                }

                // The other stream list is the same for every name in this group, so
                // ResolutionList(1) returns 3 times 3, 9 pairs.
                _otherRes.IsSupport = true;
                _otherRes.FuncReso = new Resolution[] {
                    Resolution.Resolution_1280x720,
                    Resolution.Resolution_640x360,
                    Resolution.Resolution_320x180
                };
                _ob1280x720.IsSupport = true;
                _ob1280x720.FuncRate = new BitRate[] {
                    BitRate.BitRate_8Mps,
                    BitRate.BitRate_6Mps,
                    BitRate.BitRate_4Mps
                };
                _ob640x360.IsSupport = true;
                _ob640x360.FuncRate = new BitRate[] {
                    BitRate.BitRate_3Mps,
                    BitRate.BitRate_2Mps,
                    BitRate.BitRate_1_5Mps
                };
                _ob320x180.IsSupport = true;
                _ob320x180.FuncRate = new BitRate[] {
                    BitRate.BitRate_1Mps,
                    BitRate.BitRate_0_75Mps,
                    BitRate.BitRate_0_5Mps
                };
                _audio.IsSupport = false;

                _FOV.IsSupport = false;

                // IR level, IR time, the automatic zoom parameters and the zoom limit all use this
                // same single-name test, so the remaining names in this group get these value
                // lists but with IsSupport false.
                _irLevel.IsSupport = (name == "WV-VC30" || name == "WV-VC30");
                _irLevel.IsFuncLow = true;
                _irLevel.IsFuncHigh = true;

                _irTime.IsSupport = (name == "WV-VC30" || name == "WV-VC30");
                // Allowed IR time values in stored order; other branches use a shorter list or
                // none.
                _irTime.FuncParam = new int[] { 10, 30, 60, 300 };

                _autoZoomMag.IsSupport = (name == "WV-VC30" || name == "WV-VC30");
                // Magnification and end position share one list of nine values; only end position
                // also sets IsFuncLast.
                _autoZoomMag.FuncParam = new int[] { 1, 2, 3, 4, 5, 7, 10, 15, 30 };

                _autoZoomEndPos.IsSupport = (name == "WV-VC30" || name == "WV-VC30");
                _autoZoomEndPos.FuncParam = new int[] { 1, 2, 3, 4, 5, 7, 10, 15, 30 };
                _autoZoomEndPos.IsFuncLast = true;

                _autoZoomTime.IsSupport = (name == "WV-VC30" || name == "WV-VC30");
                _autoZoomTime.FuncParam = new int[] { 3, 5, 8 };

                _zoomLimit.IsSupport = (name == "WV-VC30" || name == "WV-VC30");
                // Only two zoom limit values are listed.
                _zoomLimit.FuncParam = new int[] { 30, 360 };

                _agcLevel.IsSupport = true;
                _agcLevel.IsFuncLow = true;
                _agcLevel.IsFuncMid = true;
                _agcLevel.IsFuncHigh = true;
                _agcLevel.IsFuncOff = true;

                _flip.IsSupport = true;
                _flip.IsFuncOn = true;
                _flip.IsFuncOff = true;

                _mirror.IsSupport = false;

                // The wide-resolution name defaults the front stream to its larger resolution at
                // 8Mps, which is one of the three rates listed for 3840x1080 above; the others
                // default to 1280x720 at 6Mps.
                if (name == "WV-VCF41P")
                {
                    _defParam.FrontReso = Resolution.Resolution_3840x1080;
                    _defParam.FrontRate = BitRate.BitRate_8Mps;
                }
                else
                {
                    _defParam.FrontReso = Resolution.Resolution_1280x720;
                    _defParam.FrontRate = BitRate.BitRate_6Mps;
                }
                _defParam.OtherReso = Resolution.Resolution_1280x720;
                _defParam.OtherRate = BitRate.BitRate_6Mps;

                _cameraFirmware.IsImgFile = true;
                // Image firmware files apply to all names in this group, while binary files apply
                // only to the name that also gets the IR and zoom parameters.
                _cameraFirmware.IsBinFile = (name == "WV-VC30" || name == "WV-VC30");
            }
            else if (name == "WV-VC31" || name == "WV-VC31"
                || name == "WV-VC32" || name == "WV-VC32")
            {
                // Second group: no IR, mode, zoom, focus, LED or exposure features; it is the only
                // branch that supports field of view and one of two that support mirror.
                Name = name;

                _irMode.IsSupport = false;

                _mode.IsSupport = false;

                _autoZoom.IsSupport = false;

                _zoom.IsSupport = false;

                _focus.IsSupport = false;

                _frontLED.IsSupport = false;

                _rearLED.IsSupport = false;

                _aeShift.IsSupport = false;

                _nightEye.IsSupport = false;

                _frontRes.IsSupport = true;
                // Front and other streams share the same three resolutions here, and neither
                // 1920x1080 nor the wide resolutions are enabled.
                _frontRes.FuncReso = new Resolution[] {
                    Resolution.Resolution_1280x720,
                    Resolution.Resolution_640x360,
                    Resolution.Resolution_320x180
                };
                _fb1920x1080.IsSupport = false;
                _fb1280x720.IsSupport = true;
                _fb1280x720.FuncRate = new BitRate[] {
                    BitRate.BitRate_8Mps,
                    BitRate.BitRate_6Mps,
                    BitRate.BitRate_4Mps
                };
                _fb640x360.IsSupport = true;
                // These lists differ from the first group: 640x360 allows 4, 2 and 1Mps, and
                // 320x180 allows 2, 1 and 0.75Mps.
                _fb640x360.FuncRate = new BitRate[] {
                    BitRate.BitRate_4Mps,
                    BitRate.BitRate_2Mps,
                    BitRate.BitRate_1Mps
                };
                _fb320x180.IsSupport = true;
                _fb320x180.FuncRate = new BitRate[] {
                    BitRate.BitRate_2Mps,
                    BitRate.BitRate_1Mps,
                    BitRate.BitRate_0_75Mps
                };

                _otherRes.IsSupport = true;
                _otherRes.FuncReso = new Resolution[] {
                    Resolution.Resolution_1280x720,
                    Resolution.Resolution_640x360,
                    Resolution.Resolution_320x180
                };
                // The other stream repeats the front lists exactly, so ResolutionList(0) and
                // ResolutionList(1) both return the same 9 pairs.
                _ob1280x720.IsSupport = true;
                _ob1280x720.FuncRate = new BitRate[] {
                    BitRate.BitRate_8Mps,
                    BitRate.BitRate_6Mps,
                    BitRate.BitRate_4Mps
                };
                _ob640x360.IsSupport = true;
                _ob640x360.FuncRate = new BitRate[] {
                    BitRate.BitRate_4Mps,
                    BitRate.BitRate_2Mps,
                    BitRate.BitRate_1Mps
                };
                _ob320x180.IsSupport = true;
                _ob320x180.FuncRate = new BitRate[] {
                    BitRate.BitRate_2Mps,
                    BitRate.BitRate_1Mps,
                    BitRate.BitRate_0_75Mps
                };

                // Audio on and off states are set only for the first name in this group; the other
                // name leaves audio unsupported.
                if (name == "WV-VC31" || name == "WV-VC31")
                {
                    _audio.IsSupport = true;
                    _audio.IsFuncOn = true;
                    _audio.IsFuncOff = true;
                }
                else 
                {
                    _audio.IsSupport = false;
                }

                _FOV.IsSupport = true;
                // Field of view values are given as two integers, in the order shown.
                _FOV.FuncParam = new int[] { 150, 180 };

                _irLevel.IsSupport = false;

                _irTime.IsSupport = false;

                _autoZoomMag.IsSupport = false;

                _autoZoomEndPos.IsSupport = false;

                _autoZoomTime.IsSupport = false;

                _zoomLimit.IsSupport = false;

                _agcLevel.IsSupport = false;

                _flip.IsSupport = false;

                // Mirror is supported with on and off here while flip is unsupported, the reverse
                // of most other branches.
                _mirror.IsSupport = true;
                _mirror.IsFuncOn = true;
                _mirror.IsFuncOff = true;

                // All four defaults are 640x360 at 2Mps, and 2Mps appears in the 640x360 rate
                // lists above.
                _defParam.FrontReso = Resolution.Resolution_640x360;
                _defParam.FrontRate = BitRate.BitRate_2Mps;
                _defParam.OtherReso = Resolution.Resolution_640x360;
                _defParam.OtherRate = BitRate.BitRate_2Mps;

                _cameraFirmware.IsImgFile = true;
                _cameraFirmware.IsBinFile = false;
            }
            else if (name == "WV-SF335" || name == "WV-SF335"
                || name == "WV-SF346" || name == "WV-SF346"
                || name == "Cert HD Dome" || name == "1"
                || name == "Cert HD Compact" || name == "4")
            {
                // Third group, including the numeric aliases "1" and "4": no IR, mode or zoom;
                // focus and several rate lists depend on the exact name inside the group.
                Name = name;

                _irMode.IsSupport = false;

                _mode.IsSupport = false;

                _autoZoom.IsSupport = false;

                _zoom.IsSupport = false;

                // Focus is available only for the names tested here; the remaining names in the
                // group get no focus support.
                if (name == "WV-SF346" || name == "WV-SF346"
                    || name == "Cert HD Dome" || name == "1")
                {
                    _focus.IsSupport = true;
                    _focus.IsFuncFar = true;
                    _focus.IsFuncNear = true;
                    _focus.IsFuncAF = true;
                }
                else
                {
                    _focus.IsSupport = false;
                }

                _frontLED.IsSupport = false;

                _rearLED.IsSupport = false;

                _aeShift.IsSupport = false;

                _nightEye.IsSupport = false;

                _frontRes.IsSupport = true;
                _frontRes.FuncReso = new Resolution[] {
                    Resolution.Resolution_1280x720,
                    Resolution.Resolution_640x360,
                    Resolution.Resolution_320x180
                };
                _fb1920x1080.IsSupport = false;
                _fb1280x720.IsSupport = true;
                // Names in this test get four 1280x720 rates including 6Mps, so ResolutionList(0)
                // yields 4 + 3 + 3 = 10 pairs; the rest get three rates without 6Mps and yield 9.
                if (name == "Cert HD Dome" || name == "1"
                    || name == "Cert HD Compact" || name == "4")
                {
                    _fb1280x720.FuncRate = new BitRate[] {
                        BitRate.BitRate_8Mps,
                        BitRate.BitRate_6Mps,
                        BitRate.BitRate_4Mps,
                        BitRate.BitRate_3Mps
                    };
                }
                else
                {
                    _fb1280x720.FuncRate = new BitRate[] {
                        BitRate.BitRate_8Mps,
                        BitRate.BitRate_4Mps,
                        BitRate.BitRate_3Mps
                    };
                }
                _fb640x360.IsSupport = true;
                _fb640x360.FuncRate = new BitRate[] {
                    BitRate.BitRate_2Mps,
                    BitRate.BitRate_1_5Mps,
                    BitRate.BitRate_1Mps
                };
                _fb320x180.IsSupport = true;
                _fb320x180.FuncRate = new BitRate[] {
                    BitRate.BitRate_1_5Mps,
                    BitRate.BitRate_1Mps,
                    BitRate.BitRate_0_75Mps
                };

                _otherRes.IsSupport = true;
                _otherRes.FuncReso = new Resolution[] {
                    Resolution.Resolution_1280x720,
                    Resolution.Resolution_640x360,
                    Resolution.Resolution_320x180
                };
                _ob1280x720.IsSupport = true;
                // The other stream follows the same name split as the front stream, so both
                // streams have matching 1280x720 lists for each name.
                if (name == "Cert HD Dome" || name == "1"
                    || name == "Cert HD Compact" || name == "4")
                {
                    _ob1280x720.FuncRate = new BitRate[] {
                        BitRate.BitRate_8Mps,
                        BitRate.BitRate_6Mps,
                        BitRate.BitRate_4Mps,
                        BitRate.BitRate_3Mps
                    };
                }
                else
                {
                    _ob1280x720.FuncRate = new BitRate[] {
                        BitRate.BitRate_8Mps,
                        BitRate.BitRate_4Mps,
                        BitRate.BitRate_3Mps
                    };
                }
                _ob640x360.IsSupport = true;
                _ob640x360.FuncRate = new BitRate[] {
                    BitRate.BitRate_2Mps,
                    BitRate.BitRate_1_5Mps,
                    BitRate.BitRate_1Mps
                };
                _ob320x180.IsSupport = true;
                _ob320x180.FuncRate = new BitRate[] {
                    BitRate.BitRate_1_5Mps,
                    BitRate.BitRate_1Mps,
                    BitRate.BitRate_0_75Mps
                };
                _audio.IsSupport = false;

                _FOV.IsSupport = false;

                _irLevel.IsSupport = false;

                _irTime.IsSupport = false;

                _autoZoomMag.IsSupport = false;

                _autoZoomEndPos.IsSupport = false;

                _autoZoomTime.IsSupport = false;

                _zoomLimit.IsSupport = false;

                // Automatic gain control allows all four levels in this group, as it does in the
                // first, fourth, fifth and sixth branches.
                _agcLevel.IsSupport = true;
                _agcLevel.IsFuncLow = true;
                _agcLevel.IsFuncMid = true;
                _agcLevel.IsFuncHigh = true;
                _agcLevel.IsFuncOff = true;

                // Flip support depends on the name, matching the same subset used for the
                // four-rate 1280x720 lists.
                if (name == "Cert HD Dome" || name == "1"
                    || name == "Cert HD Compact" || name == "4")
                {
                    _flip.IsSupport = true;
                }
                else
                {
                    _flip.IsSupport = false;
                }

                _mirror.IsSupport = false;

                // Defaults are 640x360 at 1.5Mps for both streams, a rate that appears in this
                // group's 640x360 lists.
                _defParam.FrontReso = Resolution.Resolution_640x360;
                _defParam.FrontRate = BitRate.BitRate_1_5Mps;
                _defParam.OtherReso = Resolution.Resolution_640x360;
                _defParam.OtherRate = BitRate.BitRate_1_5Mps;

                // Neither firmware file kind applies to this group.
                _cameraFirmware.IsImgFile = false;
                _cameraFirmware.IsBinFile = false;
            }
            else if (name == "WV-SF549" || name == "WV-SF549"
                || name == "Cert Full HD Dome" || name == "2"
                || name == "Cert Full HD Dome2" || name == "5")
            {
                // Fourth group, including aliases "2" and "5": IR mode and focus are supported
                // along with all four front resolutions up to 1920x1080.
                Name = name;

                _irMode.IsSupport = true;
                _irMode.IsFuncOn = true;
                _irMode.IsFuncOff = true;
                _irMode.IsFuncAuto = true;
                _irMode.IsFuncLast = true;

                _mode.IsSupport = false;

                _autoZoom.IsSupport = false;

                _zoom.IsSupport = false;

                _focus.IsSupport = true;
                _focus.IsFuncFar = true;
                _focus.IsFuncNear = true;
                _focus.IsFuncAF = true;

                _frontLED.IsSupport = false;

                _rearLED.IsSupport = false;

                _aeShift.IsSupport = false;

                _nightEye.IsSupport = false;

                _frontRes.IsSupport = true;
                _frontRes.FuncReso = new Resolution[] {
                    Resolution.Resolution_1920x1080,
                    Resolution.Resolution_1280x720,
                    Resolution.Resolution_640x360,
                    Resolution.Resolution_320x180
                };
                _fb1920x1080.IsSupport = true;
                // Names in this test get only 10 and 8Mps at 1920x1080, so ResolutionList(0) gives
                // 2 + 3 + 3 + 3 = 11 pairs; the others get three rates and 12 pairs.
                if (name == "Cert Full HD Dome2" || name == "5")
                {
                    _fb1920x1080.FuncRate = new BitRate[] {
                        BitRate.BitRate_10Mps,
                        BitRate.BitRate_8Mps
                    };
                }
                else
                {
                    _fb1920x1080.FuncRate = new BitRate[] {
                        BitRate.BitRate_14Mps,
                        BitRate.BitRate_10Mps,
                        BitRate.BitRate_8Mps
                    };
                }
                _fb1280x720.IsSupport = true;
                _fb1280x720.FuncRate = new BitRate[] {
                    BitRate.BitRate_8Mps,
                    BitRate.BitRate_6Mps,
                    BitRate.BitRate_4Mps
                };
                _fb640x360.IsSupport = true;
                _fb640x360.FuncRate = new BitRate[] {
                    BitRate.BitRate_3Mps,
                    BitRate.BitRate_2Mps,
                    BitRate.BitRate_1_5Mps
                };
                _fb320x180.IsSupport = true;
                _fb320x180.FuncRate = new BitRate[] {
                    BitRate.BitRate_1Mps,
                    BitRate.BitRate_0_75Mps,
                    BitRate.BitRate_0_5Mps
                };

                // The other stream tops out at 1280x720 even though the front stream allows
                // 1920x1080.
                _otherRes.IsSupport = true;
                _otherRes.FuncReso = new Resolution[] {
                    Resolution.Resolution_1280x720,
                    Resolution.Resolution_640x360,
                    Resolution.Resolution_320x180
                };
                _ob1280x720.IsSupport = true;
                _ob1280x720.FuncRate = new BitRate[] {
                    BitRate.BitRate_8Mps,
                    BitRate.BitRate_6Mps,
                    BitRate.BitRate_4Mps
                };
                _ob640x360.IsSupport = true;
                _ob640x360.FuncRate = new BitRate[] {
                    BitRate.BitRate_3Mps,
                    BitRate.BitRate_2Mps,
                    BitRate.BitRate_1_5Mps
                };
                _ob320x180.IsSupport = true;
                _ob320x180.FuncRate = new BitRate[] {
                    BitRate.BitRate_1Mps,
                    BitRate.BitRate_0_75Mps,
                    BitRate.BitRate_0_5Mps
                };
                _audio.IsSupport = false;

                _FOV.IsSupport = false;

                // IR level and IR time share this name test, so only the names outside it report
                // them as supported.
                if (name == "Cert Full HD Dome" || name == "2"
                    || name == "Cert Full HD Dome2" || name == "5")
                {
                    _irLevel.IsSupport = false;
                }
                else
                {
                    _irLevel.IsSupport = true;
                }
                // These two flags are set for every name in the group, including those marked
                // unsupported just above, so readers should check IsSupport first.
                _irLevel.IsFuncLow = true;
                _irLevel.IsFuncHigh = true;

                if (name == "Cert Full HD Dome" || name == "2"
                    || name == "Cert Full HD Dome2" || name == "5")
                {
                    _irTime.IsSupport = false;
                }
                else 
                {
                    _irTime.IsSupport = true;
                }
                // Shorter than the first group's list: 300 is not offered here.
                _irTime.FuncParam = new int[] { 10, 30, 60 };

                _autoZoomMag.IsSupport = false;

                _autoZoomEndPos.IsSupport = false;

                _autoZoomTime.IsSupport = false;

                _zoomLimit.IsSupport = false;

                _agcLevel.IsSupport = true;
                _agcLevel.IsFuncLow = true;
                _agcLevel.IsFuncMid = true;
                _agcLevel.IsFuncHigh = true;
                _agcLevel.IsFuncOff = true;

                _flip.IsSupport = true;
                _flip.IsFuncOn = true;
                _flip.IsFuncOff = true;

                _mirror.IsSupport = false;

                // Both streams default to 1280x720 at 6Mps, which is listed in this group's
                // 1280x720 rates.
                _defParam.FrontReso = Resolution.Resolution_1280x720;
                _defParam.FrontRate = BitRate.BitRate_6Mps;
                _defParam.OtherReso = Resolution.Resolution_1280x720;
                _defParam.OtherRate = BitRate.BitRate_6Mps;

                _cameraFirmware.IsImgFile = false;
                _cameraFirmware.IsBinFile = false;
            }
            else if (name == "WV-SW115" || name == "WV-SW115")
            {
                // Fifth group, a single name: a fixed-function profile with no IR, mode, zoom or
                // focus, three resolutions per stream and no 6Mps rate at 1280x720.
                Name = name;

                _irMode.IsSupport = false;

                _mode.IsSupport = false;

                _autoZoom.IsSupport = false;

                _zoom.IsSupport = false;

                _focus.IsSupport = false;

                _frontLED.IsSupport = false;

                _rearLED.IsSupport = false;

                _aeShift.IsSupport = false;

                _nightEye.IsSupport = false;

                _frontRes.IsSupport = true;
                _frontRes.FuncReso = new Resolution[] {
                    Resolution.Resolution_1280x720,
                    Resolution.Resolution_640x360,
                    Resolution.Resolution_320x180
                };
                _fb1920x1080.IsSupport = false;
                _fb1280x720.IsSupport = true;
                // 1280x720 offers 8, 4 and 3Mps here, so ResolutionList(0) returns 9 pairs
                // beginning with 1280x720 at 8Mps.
                _fb1280x720.FuncRate = new BitRate[] {
                    BitRate.BitRate_8Mps,
                    BitRate.BitRate_4Mps,
                    BitRate.BitRate_3Mps
                };
                _fb640x360.IsSupport = true;
                _fb640x360.FuncRate = new BitRate[] {
                    BitRate.BitRate_2Mps,
                    BitRate.BitRate_1_5Mps,
                    BitRate.BitRate_1Mps
                };
                _fb320x180.IsSupport = true;
                _fb320x180.FuncRate = new BitRate[] {
                    BitRate.BitRate_1_5Mps,
                    BitRate.BitRate_1Mps,
                    BitRate.BitRate_0_75Mps
                };

                _otherRes.IsSupport = true;
                _otherRes.FuncReso = new Resolution[] {
                    Resolution.Resolution_1280x720,
                    Resolution.Resolution_640x360,
                    Resolution.Resolution_320x180
                };
                _ob1280x720.IsSupport = true;
                _ob1280x720.FuncRate = new BitRate[] {
                    BitRate.BitRate_8Mps,
                    BitRate.BitRate_4Mps,
                    BitRate.BitRate_3Mps
                };
                _ob640x360.IsSupport = true;
                _ob640x360.FuncRate = new BitRate[] {
                    BitRate.BitRate_2Mps,
                    BitRate.BitRate_1_5Mps,
                    BitRate.BitRate_1Mps
                };
                _ob320x180.IsSupport = true;
                _ob320x180.FuncRate = new BitRate[] {
                    BitRate.BitRate_1_5Mps,
                    BitRate.BitRate_1Mps,
                    BitRate.BitRate_0_75Mps
                };
                _audio.IsSupport = false;

                _FOV.IsSupport = false;

                _irLevel.IsSupport = false;

                _irTime.IsSupport = false;

                _autoZoomMag.IsSupport = false;

                _autoZoomEndPos.IsSupport = false;

                _autoZoomTime.IsSupport = false;

                _zoomLimit.IsSupport = false;

                _agcLevel.IsSupport = true;
                _agcLevel.IsFuncLow = true;
                _agcLevel.IsFuncMid = true;
                _agcLevel.IsFuncHigh = true;
                _agcLevel.IsFuncOff = true;

                _flip.IsSupport = true;
                _flip.IsFuncOn = true;
                _flip.IsFuncOff = true;

                _mirror.IsSupport = false;

                // Defaults of 640x360 at 1.5Mps for both streams match the middle entry of the
                // 640x360 lists above.
                _defParam.FrontReso = Resolution.Resolution_640x360;
                _defParam.FrontRate = BitRate.BitRate_1_5Mps;
                _defParam.OtherReso = Resolution.Resolution_640x360;
                _defParam.OtherRate = BitRate.BitRate_1_5Mps;

                _cameraFirmware.IsImgFile = false;
                _cameraFirmware.IsBinFile = false;
            }
            else if (name == "WV-SW158" || name == "WV-SW158"
                || name == "Cert Full HD Compact" || name == "3"
                || name == "Cert Full HD Compact2" || name == "6")
            {
                // Sixth group, including aliases "3" and "6": no IR, mode, zoom or focus, but full
                // HD on the front stream and both flip and mirror.
                Name = name;

                _irMode.IsSupport = false;

                _mode.IsSupport = false;

                _autoZoom.IsSupport = false;

                _zoom.IsSupport = false;

                _focus.IsSupport = false;

                _frontLED.IsSupport = false;

                _rearLED.IsSupport = false;

                _aeShift.IsSupport = false;

                _nightEye.IsSupport = false;

                _frontRes.IsSupport = true;
                _frontRes.FuncReso = new Resolution[] {
                    Resolution.Resolution_1920x1080,
                    Resolution.Resolution_1280x720,
                    Resolution.Resolution_640x360,
                    Resolution.Resolution_320x180
                };
                _fb1920x1080.IsSupport = true;
                // Only the names in this test lose 14Mps at 1920x1080, giving ResolutionList(0) 11
                // pairs instead of 12.
                if (name =="Cert Full HD Compact2" || name == "6")
                {
                    _fb1920x1080.FuncRate = new BitRate[] {
                        BitRate.BitRate_10Mps,
                        BitRate.BitRate_8Mps
                    };
                }
                else
                {
                    _fb1920x1080.FuncRate = new BitRate[] {
                        BitRate.BitRate_14Mps,
                        BitRate.BitRate_10Mps,
                        BitRate.BitRate_8Mps
                    };
                }
                _fb1280x720.IsSupport = true;
                _fb1280x720.FuncRate = new BitRate[] {
                    BitRate.BitRate_8Mps,
                    BitRate.BitRate_6Mps,
                    BitRate.BitRate_4Mps
                };
                _fb640x360.IsSupport = true;
                _fb640x360.FuncRate = new BitRate[] {
                    BitRate.BitRate_3Mps,
                    BitRate.BitRate_2Mps,
                    BitRate.BitRate_1_5Mps
                };
                _fb320x180.IsSupport = true;
                _fb320x180.FuncRate = new BitRate[] {
                    BitRate.BitRate_1Mps,
                    BitRate.BitRate_0_75Mps,
                    BitRate.BitRate_0_5Mps
                };

                _otherRes.IsSupport = true;
                _otherRes.FuncReso = new Resolution[] {
                    Resolution.Resolution_1280x720,
                    Resolution.Resolution_640x360,
                    Resolution.Resolution_320x180
                };
                _ob1280x720.IsSupport = true;
                _ob1280x720.FuncRate = new BitRate[] {
                    BitRate.BitRate_8Mps,
                    BitRate.BitRate_6Mps,
                    BitRate.BitRate_4Mps
                };
                _ob640x360.IsSupport = true;
                _ob640x360.FuncRate = new BitRate[] {
                    BitRate.BitRate_3Mps,
                    BitRate.BitRate_2Mps,
                    BitRate.BitRate_1_5Mps
                };
                _ob320x180.IsSupport = true;
                _ob320x180.FuncRate = new BitRate[] {
                    BitRate.BitRate_1Mps,
                    BitRate.BitRate_0_75Mps,
                    BitRate.BitRate_0_5Mps
                };
                _audio.IsSupport = false;

                _FOV.IsSupport = false;

                _irLevel.IsSupport = false;

                _irTime.IsSupport = false;

                _autoZoomMag.IsSupport = false;

                _autoZoomEndPos.IsSupport = false;

                _autoZoomTime.IsSupport = false;

                _zoomLimit.IsSupport = false;

                _agcLevel.IsSupport = true;
                _agcLevel.IsFuncLow = true;
                _agcLevel.IsFuncMid = true;
                _agcLevel.IsFuncHigh = true;
                _agcLevel.IsFuncOff = true;

                _flip.IsSupport = true;
                _flip.IsFuncOn = true;
                _flip.IsFuncOff = true;

                // This and the second group are the only branches that set mirror support.
                _mirror.IsSupport = true;
                _mirror.IsFuncOn = true;
                _mirror.IsFuncOff = true;

                // Both streams default to 1280x720 at 6Mps, the same as the fourth group.
                _defParam.FrontReso = Resolution.Resolution_1280x720;
                _defParam.FrontRate = BitRate.BitRate_6Mps;
                _defParam.OtherReso = Resolution.Resolution_1280x720;
                _defParam.OtherRate = BitRate.BitRate_6Mps;

                _cameraFirmware.IsImgFile = false;
                _cameraFirmware.IsBinFile = false;
            }
            else if (name == "WJ-GXE100" || name == "WJ-GXE100")
            {
                // Seventh group, a single name: zoom and focus are supported, but each stream is
                // limited to 640x360 and 320x180.
                Name = name;

                _irMode.IsSupport = false;

                _mode.IsSupport = false;

                _autoZoom.IsSupport = false;

                _zoom.IsSupport = true;
                _zoom.IsFuncTele = true;
                _zoom.IsFuncWide = true;

                _focus.IsSupport = true;
                _focus.IsFuncFar = true;
                _focus.IsFuncNear = true;
                _focus.IsFuncAF = true;

                _frontLED.IsSupport = false;

                _rearLED.IsSupport = false;

                _aeShift.IsSupport = false;

                _nightEye.IsSupport = false;

                _frontRes.IsSupport = true;
                // With only two resolutions listed, ResolutionList returns 2 times 3, 6 pairs for
                // each stream, starting with 640x360 at 2Mps.
                _frontRes.FuncReso = new Resolution[] {
                    Resolution.Resolution_640x360,
                    Resolution.Resolution_320x180
                };
                // The 1920x1080 and 1280x720 rate fields are marked unsupported to match the
                // shorter resolution lists.
                _fb1920x1080.IsSupport = false;
                _fb1280x720.IsSupport = false;
                _fb640x360.IsSupport = true;
                _fb640x360.FuncRate = new BitRate[] {
                    BitRate.BitRate_2Mps,
                    BitRate.BitRate_1_5Mps,
                    BitRate.BitRate_1Mps
                };
                _fb320x180.IsSupport = true;
                _fb320x180.FuncRate = new BitRate[] {
                    BitRate.BitRate_1_5Mps,
                    BitRate.BitRate_1Mps,
                    BitRate.BitRate_0_75Mps
                };

                _otherRes.IsSupport = true;
                _otherRes.FuncReso = new Resolution[] {
                    Resolution.Resolution_640x360,
                    Resolution.Resolution_320x180
                };
                // Disabled here because 1280x720 is absent from this group's other stream
                // resolution list.
                _ob1280x720.IsSupport = false;
                _ob640x360.IsSupport = true;
                _ob640x360.FuncRate = new BitRate[] {
                    BitRate.BitRate_2Mps,
                    BitRate.BitRate_1_5Mps,
                    BitRate.BitRate_1Mps
                };
                _ob320x180.IsSupport = true;
                _ob320x180.FuncRate = new BitRate[] {
                    BitRate.BitRate_1_5Mps,
                    BitRate.BitRate_1Mps,
                    BitRate.BitRate_0_75Mps
                };
                _audio.IsSupport = false;

                _FOV.IsSupport = false;

                _irLevel.IsSupport = false;

                _irTime.IsSupport = false;

                _autoZoomMag.IsSupport = false;

                _autoZoomEndPos.IsSupport = false;

                _autoZoomTime.IsSupport = false;

                _zoomLimit.IsSupport = false;

                _agcLevel.IsSupport = false;

                _flip.IsSupport = false;

                _mirror.IsSupport = false;

                // Defaults of 640x360 at 1.5Mps are within the 640x360 lists above.
                _defParam.FrontReso = Resolution.Resolution_640x360;
                _defParam.FrontRate = BitRate.BitRate_1_5Mps;
                _defParam.OtherReso = Resolution.Resolution_640x360;
                _defParam.OtherRate = BitRate.BitRate_1_5Mps;

                _cameraFirmware.IsImgFile = false;
                _cameraFirmware.IsBinFile = false;
            }
        }

        /// <summary>
        /// Empty for any name the constructor did not match, which makes an empty Name a sign that
        /// every feature is unsupported.
        /// </summary>
        public string Name
        {
            get { return name; }
            // Null is stored as an empty string, so this getter never returns null; the capability
            // setters below store whatever object they are given, null included.
            set { name = (value == null) ? "" : value; }
        }

        /// <summary>
        /// Each capability property returns the live nested object, so setting a flag on the
        /// returned object changes this profile directly.
        /// </summary>
        public CameraFunc IrMode
        {
            get { return _irMode; }
            set { _irMode = value; }
        }
        public CameraMode Mode
        {
            get { return _mode; }
            set { _mode = value; }
        }
        public CameraFunc AutoZoom
        {
            get { return _autoZoom; }
            set { _autoZoom = value; }
        }

        public CameraZoom Zoom
        {
            get { return _zoom; }
            set { _zoom = value; }
        }
        public CameraFocus Focus
        {
            get { return _focus; }
            set { _focus = value; }
        }
        public CameraFunc FrontLED
        {
            get { return _frontLED; }
            set { _frontLED = value; }
        }
        public CameraFunc RearLED
        {
            get { return _rearLED; }
            set { _rearLED = value; }
        }
        public CameraParam AEShift
        {
            get { return _aeShift; }
            set { _aeShift = value; }
        }
        public CameraFunc NightEye
        {
            get { return _nightEye; }
            set { _nightEye = value; }
        }

        /// <summary>
        /// ResolutionList reads the front stream through this property and the Fb properties, so a
        /// replaced object here is what it walks.
        /// </summary>
        public CameraResolution FrontRes
        {
            get { return _frontRes; }
            set { _frontRes = value; }
        }
        /// <summary>
        /// The front bit-rate properties map one to one onto the six resolutions ResolutionList
        /// recognises for the front stream.
        /// </summary>
        public CameraBitRate Fb1920x1080
        {
            get { return _fb1920x1080; }
            set { _fb1920x1080 = value; }
        }
        public CameraBitRate Fb1280x720
        {
            get { return _fb1280x720; }
            set { _fb1280x720 = value; }
        }
        public CameraBitRate Fb640x360
        {
            get { return _fb640x360; }
            set { _fb640x360 = value; }
        }
        public CameraBitRate Fb320x180
        {
            get { return _fb320x180; }
            set { _fb320x180 = value; }
        }
        public CameraBitRate Fb3840x1080
        {
            get { return _fb3840x1080; }
            set { _fb3840x1080 = value; }
        }
        public CameraBitRate Fb2560x720
        {
            get { return _fb2560x720; }
            set { _fb2560x720 = value; }
        }

        /// <summary>
        /// ResolutionList reads the other stream through this property and the three Ob properties;
        /// there is no other stream field for 1920x1080 or the wide resolutions.
        /// </summary>
        public CameraResolution OtherRes
        {
            get { return _otherRes; }
            set { _otherRes = value; }
        }
        public CameraBitRate Ob1280x720
        {
            get { return _ob1280x720; }
            set { _ob1280x720 = value; }
        }
        public CameraBitRate Ob640x360
        {
            get { return _ob640x360; }
            set { _ob640x360 = value; }
        }
        public CameraBitRate Ob320x180
        {
            get { return _ob320x180; }
            set { _ob320x180 = value; }
        }

        public CameraFunc Audio
        {
            get { return _audio; }
            set { _audio = value; }
        }

        public CameraParam FOV
        {
            get { return _FOV; }
            set { _FOV = value; }
        }
        public CameraFunc IrLevel
        {
            get { return _irLevel; }
            set { _irLevel = value; }
        }
        public CameraParam IrTime
        {
            get { return _irTime; }
            set { _irTime = value; }
        }
        public CameraParam AutoZoomMag
        {
            get { return _autoZoomMag; }
            set { _autoZoomMag = value; }
        }
        public CameraParam AutoZoomEndPos
        {
            get { return _autoZoomEndPos; }
            set { _autoZoomEndPos = value; }
        }
        public CameraParam AutoZoomTime
        {
            get { return _autoZoomTime; }
            set { _autoZoomTime = value; }
        }
        public CameraParam ZoomLimit
        {
            get { return _zoomLimit; }
            set { _zoomLimit = value; }
        }
        public CameraFunc AgcLevel
        {
            get { return _agcLevel; }
            set { _agcLevel = value; }
        }
        public CameraFunc Flip
        {
            get { return _flip; }
            set { _flip = value; }
        }
        public CameraFunc Mirror
        {
            get { return _mirror; }
            set { _mirror = value; }
        }

        /// <summary>
        /// Default settings are independent of ResolutionList, which does not check that a default
        /// pair appears in its output.
        /// </summary>
        public CameraDefParam DefParam
        {
            get { return _defParam; }
            set { _defParam = value; }
        }

        /// <summary>
        /// Reports which firmware file kinds apply; every branch sets both flags explicitly.
        /// </summary>
        public CameraFirmware Firmware
        {
            get { return _cameraFirmware; }
            set { _cameraFirmware = value; }
        }

        /// <summary>
        /// Returns every allowed resolution and bit-rate pair for one stream, type 0 for the front
        /// stream and 1 for the other stream, in resolution-list order with each resolution's rates
        /// in stored order. Any other type returns null, and so does a stream with no pairs, so
        /// callers must handle null rather than an empty array.
        /// </summary>
        public ResolutionParam[] ResolutionList(int type)
        {
            // One resolution holder and six rate slots; CB1, CB5 and CB6 stay null for the other
            // stream so its resolutions at those sizes cannot produce pairs.
            CameraResolution CR = null;
            CameraBitRate CB1 = null;
            CameraBitRate CB2 = null;
            CameraBitRate CB3 = null;
            CameraBitRate CB4 = null;
            CameraBitRate CB5 = null;
            CameraBitRate CB6 = null;

            // Collects pairs before converting, so the method can report an empty result as null.
            List<ResolutionParam> list = new List<ResolutionParam>();

            // Binds the slots to one stream's properties; for the front stream all six rate fields
            // are used.
            if (type == 0)
            {
                CR = FrontRes;
                CB1 = Fb1920x1080;
                CB2 = Fb1280x720;
                CB3 = Fb640x360;
                CB4 = Fb320x180;
                CB5 = Fb3840x1080;
                CB6 = Fb2560x720;
            }
            else if (type == 1)
            {
                CR = OtherRes;
                // The other stream has no 1920x1080 rate field, so CB1 stays null and any
                // 1920x1080 entry in OtherRes is silently skipped.
                CB1 = null;
                CB2 = Ob1280x720;
                CB3 = Ob640x360;
                CB4 = Ob320x180;
            }
            else 
            {
                // Any type other than 0 or 1, such as 2 or -1, is rejected here before any
                // property is read.
                return null;
            }

            // An unsupported resolution holder yields no pairs and thus a null return, which is
            // what an unknown model name produces; when IsSupport is true, FuncReso must not be
            // null or the foreach throws.
            if (CR.IsSupport)
            {
                // Each resolution picks its rate list by exact enum match; a resolution with no
                // rate slot in this stream leaves rates null and adds nothing.
                foreach (Resolution reso in CR.FuncReso)
                {
                    BitRate[] rates = null;

                    // Example: front stream of a 1920x1080-capable profile reaches here first,
                    // takes CB1's three rates, and adds three pairs before moving to 1280x720.
                    if (reso == Resolution.Resolution_1920x1080)
                    {
                        // Both a null slot and an unsupported rate field leave rates null, so the
                        // resolution is skipped rather than paired with nothing.
                        if (CB1 != null && CB1.IsSupport)
                            rates = CB1.FuncRate;
                    }
                    else if (reso == Resolution.Resolution_1280x720)
                    {
                        if (CB2 != null && CB2.IsSupport)
                            rates = CB2.FuncRate;
                    }
                    else if (reso == Resolution.Resolution_640x360)
                    {
                        if (CB3 != null && CB3.IsSupport)
                            rates = CB3.FuncRate;
                    }
                    else if (reso == Resolution.Resolution_320x180)
                    {
                        if (CB4 != null && CB4.IsSupport)
                            rates = CB4.FuncRate;
                    }
					else if (reso == Resolution.Resolution_3840x1080)
                    {
                        if (CB5 != null && CB5.IsSupport)
                            rates = CB5.FuncRate;
                    }
					else if (reso == Resolution.Resolution_2560x720)
                    {
                        if (CB6 != null && CB6.IsSupport)
                            rates = CB6.FuncRate;
                    }
                    else 
                    {
                        // A resolution this method does not know is skipped outright, so adding a
                        // new resolution to a constructor list also needs a branch here.
                        continue;
                    }

                    // A supported rate field with a null FuncRate also lands here with rates null
                    // and contributes no pairs.
                    if (rates != null)
                    {
                        foreach (BitRate rate in rates)
                        {
                            // One ResolutionParam per rate, so a resolution with three rates adds
                            // three entries in the same order as its FuncRate array.
                            list.Add(new ResolutionParam(reso, rate));
                        }
                    }
                }
            }

            // A non-empty result is returned as a new array, so callers may change it without
            // affecting this profile.
            if (list.Count > 0)
                return list.ToArray();

            // Reached when no resolution yielded any rate, for example an unknown model or a
            // stream whose rate fields are all unsupported.
            return null;
        }
    }
}
