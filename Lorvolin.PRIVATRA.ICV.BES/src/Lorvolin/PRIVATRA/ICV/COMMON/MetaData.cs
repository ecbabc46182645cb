/*
 * Plain data holders for recording metadata live here. There are timed vehicle readings
 * (MetaVOPInfo, kept in a key-sorted list), per-file recording settings (MetaFileInfo) that group
 * stream, channel, GPIO, officer and preset data, officer identity records, and dash-filled GPS
 * and radar display values. Most types pair a public field with a property over the same storage,
 * so a write through either is seen by the other, and they do no validation. The real logic is in
 * OfficerNameInfo's null-to-empty setters and FullName, OfficerNameList's equality and
 * case-insensitive lookup, and OfficerInfo's five-slot field arrays, copy constructor and
 * member-wise Equals.
 */
namespace Lorvolin.PRIVATRA.ICV.COMMON
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Collections.Generic;
    using Lorvolin.PRIVATRA.ICV.Authentication;

    /// <summary>
    /// Holds one sample of timed readings: GPIO status, GPS position, speeds, a sync time and a
    /// channel number. Every member is nullable, so a missing reading is stored as null rather than
    /// as a sentinel value.
    /// </summary>
    public class MetaVOPInfo
    {
        /// <summary>
        /// Nothing here ties idx to the key under which an instance is stored in MetaVOPInfoList,
        /// so code that adds samples must keep the two in step itself.
        /// </summary>
        public int?      idx          ;
        public DateTime? timeStamp    ;
        public string    gpioStatus   ;
        /// <summary>
        /// Coordinates and altitude are kept as strings exactly as supplied; no parsing, unit
        /// handling or range check happens in this class.
        /// </summary>
        public string    gpsLatitude  ;
        public string    gpsLongitude ;
        public string    gpsAltitude  ;
        public decimal?  gpsOwnSpd    ;
        public DateTime? gpsTimeStamp ;
        public decimal?  radTargetSpd ;
        public decimal?  radOwnSpd    ;
        public decimal?  speedMtr     ;
        public DateTime? timeSync     ;
        public int?      vCH          ;

        public int? Index
        {
            set { idx = value; }
            get { return idx;  }
        }

        public DateTime? TimeStamp
        {
            set { timeStamp = value; }
            get { return timeStamp;  }
        }

        public string GPIOStatus
        {
            set { gpioStatus = value; }
            get { return gpioStatus;  }
        }

        public string GPSLatitude
        {
            set { gpsLatitude = value; }
            get { return gpsLatitude;  }
        }

        public string GPSLongitude
        {
            set { gpsLongitude = value; }
            get { return gpsLongitude;  }
        }

        public string GPSAltitude
        {
            set { gpsAltitude = value; }
            get { return gpsAltitude;  }
        }

        public decimal? GPSOwnSpd
        {
            set { gpsOwnSpd = value; }
            get { return gpsOwnSpd;  }
        }

        public DateTime? GPSTimeStamp
        {
            set { gpsTimeStamp = value; }
            get { return gpsTimeStamp;  }
        }

        public decimal? RadarTargetSpeed
        {
            set { radTargetSpd = value; }
            get { return radTargetSpd;  }
        }

        public decimal? RadarOwnSpeed
        {
            set { radOwnSpd = value; }
            get { return radOwnSpd;  }
        }

        public decimal? SpeedMeter
        {
            set { speedMtr = value; }
            get { return speedMtr;  }
        }

        public DateTime? TimeSync
        {
            set { timeSync = value; }
            get { return timeSync;  }
        }

        public int? ChangeVideoChannel
        {
            set { vCH = value; }
            get { return vCH;  }
        }

        /// <summary>
        /// Arguments are assigned strictly by position. Three DateTime? and four decimal?
        /// parameters sit side by side, so swapping two of them still compiles and silently stores
        /// values in the wrong fields.
        /// </summary>
        public MetaVOPInfo( int?      idx,
                            DateTime? timeStamp,
                            string    gpioStatus,
                            string    gpsLatitude,
                            string    gpsLongitude,
                            string    gpsAltitude,
                            decimal?  gpsOwnSpd,
                            DateTime? gpsTimeStamp,
                            decimal?  radTargetSpd,
                            decimal?  radOwnSpd,
                            decimal?  speedMtr,
                            DateTime? timeSync,
                            int?      vCH )
        {
            this.idx          = idx;
            this.timeStamp    = timeStamp;
            this.gpioStatus   = gpioStatus;
            this.gpsLatitude  = gpsLatitude;
            this.gpsLongitude = gpsLongitude;
            this.gpsAltitude  = gpsAltitude;
            this.gpsOwnSpd    = gpsOwnSpd;
            this.gpsTimeStamp = gpsTimeStamp;
            this.radTargetSpd = radTargetSpd;
            this.radOwnSpd    = radOwnSpd;
            this.speedMtr     = speedMtr;
            this.timeSync     = timeSync;
            this.vCH          = vCH;
        }
    }

    /// <summary>
    /// Because this is a SortedList, enumeration returns samples in ascending key order. Add with a
    /// key already present throws ArgumentException, while assigning through the indexer replaces
    /// the stored sample.
    /// </summary>
    public class MetaVOPInfoList : SortedList<int, MetaVOPInfo>
    {

    }

    /// <summary>
    /// Describes one recording file: its name and the neighbouring file names, start and end times,
    /// rate, streams, video and audio channels, GPIO, officer, radar and on-screen display
    /// settings. Every reference-type member starts as null, so readers must check before using
    /// nested lists or the officer.
    /// </summary>
    [Obfuscation(Feature = "-constants", Exclude = false)]
    public class MetaFileInfo
    {
        public string  fileName    ;
        public bool?   recmodeInterval   ;
        public bool?   recmodeLoop       ;
        public string  prevFName         ;
        public string  nextFName         ;
        public string  recEvent          ;
        public string  stopEvent         ;
        public string  timeZone          ;
        public string  timeZone2         ;
        public string  gmt               ;
        public DateTime? preStart        ;
        public DateTime? recStart        ;
        public DateTime? recEnd          ;
        public int?    recDR             ;
        /// <summary>
        /// The setter accepts any string; the recRate constants below are not enforced, and
        /// comparisons with them using == are exact and case-sensitive.
        /// </summary>
        public string  recRate           ;
        public StreamInfoList streamInfo;
        public ChannelInfoList vChInfo   ;
        public ChannelInfoList aChInfo   ;
        public int?    ch                ;
        public string  shiftStart        ;
        public string  shiftEnd          ;
        public string  shiftPattern      ;
        /// <summary>
        /// Assigning an OfficerInfo stores the same instance, so later edits through either holder
        /// are shared; the OfficerInfo copy constructor gives a separate object.
        /// </summary>
        public OfficerInfo officer       ;
        public string  vehicleID         ;
        public string  area              ;
        public string  unitName          ;
        public string  agency            ;
        public GPIOInfoList gpio         ;
        /// <summary>
        /// Radar speeds are decimals here, while RadarGun keeps its values as display strings;
        /// nothing converts between the two.
        /// </summary>
        public decimal? radTargetSpd     ;
        public decimal? radOwnSpd        ;
        public string  radUnit           ;
        public string  radOwnSelect      ;
        public string  gs                ;
        public string  cameraID          ;
        public bool?   cardReplace       ;
        public bool?   osdSW             ;
        public bool?   osdGPIO           ;
        public bool?   osdDate           ;
        public string  osdPos            ;
        /// <summary>
        /// These are const, so their values are compiled into every assembly that uses them;
        /// changing a value needs those assemblies rebuilt as well.
        /// </summary>
        public const string recRate512K  = "512K";
        public const string recRate750K  = "750K";
        public const string recRate1M    = "1M";
        public const string recRateF1M   = "F-1M";
        public const string recRateF1_5M = "F-1.5M";
        public const string recRateF2M   = "F-2M";

        public string FileName
        {
            set { fileName = value;     }
            get { return fileName;      }
        }

        public bool? RecModeInterval
        {
            set { recmodeInterval = value;      }
            get { return recmodeInterval;       }
        }

        public bool? RecModeLoop
        {
            set { recmodeLoop = value;      }
            get { return recmodeLoop;       }
        }

        public string PrevFileName
        {
            set { prevFName = value;        }
            get { return prevFName;            }
        }

        public string NextFileName
        {
            set { nextFName = value;        }
            get { return nextFName;            }
        }

        public string RecEvent
        {
            set { recEvent = value;         }
            get { return recEvent;             }
        }

        public string StopEvent
        {
            set { stopEvent = value;         }
            get { return stopEvent;             }
        }

        public string TimeZone
        {
            set { timeZone = value;         }
            get { return timeZone;             }
        }

        public string TimeZone2
        {
            set { timeZone2 = value;         }
            get { return timeZone2;             }
        }

        public string GMT
        {
            set { gmt = value;         }
            get { return gmt;             }
        }

        public DateTime? PreStart
        {
            set { preStart = value;         }
            get { return preStart;          }
        }

        public DateTime? RecStart
        {
            set { recStart = value;         }
            get { return recStart;          }
        }

        public DateTime? RecEnd
        {
            set { recEnd = value;           }
            get { return recEnd;            }
        }

        public int? RecDR
        {
            set { recDR = value;            }
            get { return recDR;             }
        }

        public string RecRate
        {
            set { recRate = value;          }
            get { return recRate;           }
        }

        public StreamInfoList StreamList
        {
            set { streamInfo = value;       }
            get { return streamInfo;        }
        }

        public ChannelInfoList VideoCHInfoList
        {
            set { vChInfo = value;          }
            get { return vChInfo;           }
        }

        public ChannelInfoList AudioCHlInfoList
        {
            set { aChInfo = value;          }
            get { return aChInfo;           }
        }

        public int? Channel
        {
            set { ch = value;               }
            get { return ch;                }
        }

        public string ShiftStart
        {
            set { shiftStart = value;         }
            get { return shiftStart;             }
        }

        public string ShiftEnd
        {
            set { shiftEnd = value;         }
            get { return shiftEnd;             }
        }

        public string ShiftPattern
        {
            set { shiftPattern = value;          }
            get { return shiftPattern;           }
        }

        public OfficerInfo OfficersInfo
        {
            set { officer = value;        }
            get { return officer;         }
        }

        public string VehicleID
        {
            set { vehicleID = value;          }
            get { return vehicleID;           }
        }

        public string Area
        {
            set { area = value;             }
            get { return area;              }
        }

        public string UnitName
        {
            set { unitName = value;         }
            get { return unitName;          }
        }

        public string Agency
        {
            set { agency = value;           }
            get { return agency;            }
        }

        public GPIOInfoList GPIOList
        {
            set { gpio = value;             }
            get { return gpio;              }
        }

        public decimal? RadTargetSpd
        {
            set { radTargetSpd = value;      }
            get { return radTargetSpd;       }
        }

        public decimal? RadOwnSpd
        {
            set { radOwnSpd = value;         }
            get { return radOwnSpd;          }
        }

        public string RadUnit
        {
            set { radUnit = value;         }
            get { return radUnit;          }
        }

        public string RadOwnSelect
        {
            set { radOwnSelect = value; }
            get { return radOwnSelect; }
        }

        public string GS
        {
            set { gs = value;                }
            get { return gs;                 }
        }

        /// <summary>
        /// Despite the property name, this holds a bool?, not a time value.
        /// </summary>
        public bool? CardReplacementTime
        {
            set { cardReplace = value;       }
            get { return cardReplace;        }
        }

        public bool? OsdSW
        {
            set { osdSW = value;    }
            get { return osdSW; }
        }

        public bool? OsdGPIO
        {
            set { osdGPIO = value;    }
            get { return osdGPIO; }
        }

        public bool? OsdDate
        {
            set { osdDate = value;    }
            get { return osdDate; }
        }

        public string OsdPos
        {
            set { osdPos = value;    }
            get { return osdPos; }
        }

        public string CameraID
        {
            set { cameraID = value; }
            get { return cameraID; }
        }

        /// <summary>
        /// Unlike the other members of this class, this field is private and can only be reached
        /// through VPresetList.
        /// </summary>
        VPresetInfoList vPresetInfo;
        public VPresetInfoList VPresetList
        {
            set { vPresetInfo = value; }
            get { return vPresetInfo; }
        }

    }

    /// <summary>
    /// Holds the settings of one stream: input count, input and output numbers, rate, and on-screen
    /// display flags and layout.
    /// </summary>
    public class StreamInfo
    {
        public int? id          ;
        public string type       ;
        public int? numinputs   ;
        public string style      ;
        public int? inNo        ;
        public int? outNo       ;
        public string recRate    ;
        public bool? osdSW       ;
        public bool? osdGPIO     ;
        public bool? osdDate     ;
        public bool? osdSrcArea  ;
        public string osdPos     ;
        public string osdStyle   ;

        public int? ID
        {
            set   { id = value; }
            get   { return id;  }
        }

        public string Type
        {
            set   { type = value; }
            get   { return type;  }
        }

        public int? Numinputs
        {
            set   { numinputs = value; }
            get   { return numinputs;  }
        }

        public string Style
        {
            set   { style = value; }
            get   { return style;  }
        }

        public int? InNo
        {
            set   { inNo = value; }
            get   { return inNo;  }
        }

        public int? OutNo
        {
            set   { outNo = value; }
            get   { return outNo;  }
        }

        public string RecRate
        {
            set   { recRate = value; }
            get   { return recRate;  }
        }

        public bool? OsdSwitch
        {
            set   { osdSW = value; }
            get   { return osdSW;  }
        }

        public bool? OsdGPIO
        {
            set   { osdGPIO = value; }
            get   { return osdGPIO;  }
        }

        public bool? OsdDate
        {
            set   { osdDate = value; }
            get   { return osdDate;  }
        }

        public bool? OsdSrcArea
        {
            set   { osdSrcArea = value; }
            get   { return osdSrcArea;  }
        }

        public string OsdPos
        {
            set   { osdPos = value; }
            get   { return osdPos;  }
        }

        public string OsdStyle
        {
            set   { osdStyle = value; }
            get   { return osdStyle;  }
        }

        /// <summary>
        /// The constructor does not set osdHour, recResolution or videoEncoding, so each stays null
        /// until its property is assigned.
        /// </summary>
        string osdHour;
        public string OsdHour
        {
            set { osdHour = value; }
            get { return osdHour; }
        }

        String recResolution;
        public String RecResolution
        {
            set { recResolution = value; }
            get { return recResolution; }
        }

        string videoEncoding;
        public string VideoEncoding
        {
            set { videoEncoding = value; }
            get { return videoEncoding; }
        }

        /// <summary>
        /// The parameter osdSw is stored in the field osdSW; all thirteen values are taken by
        /// position in the same order as the fields.
        /// </summary>
        public StreamInfo( int?   id        ,
                           string type       ,
                           int?   numinputs   ,
                           string style      ,
                           int?   inNo        ,
                           int?   outNo       ,
                           string recRate    ,
                           bool?  osdSw       ,
                           bool?  osdGPIO     ,
                           bool?  osdDate     ,
                           bool?  osdSrcArea ,
                           string osdPos     ,
                           string osdStyle )
        {
            this.id         = id;
            this.type       = type;
            this.numinputs  = numinputs;
            this.style      = style;
            this.inNo       = inNo;
            this.outNo      = outNo;
            this.recRate    = recRate;
            this.osdSW      = osdSw;
            this.osdGPIO    = osdGPIO;
            this.osdDate    = osdDate;
            this.osdSrcArea = osdSrcArea;
            this.osdPos     = osdPos;
            this.osdStyle   = osdStyle;
        }
    }

    public class StreamInfoList : List<StreamInfo>
    {
        /// <summary>
        /// Scans the list in order and returns the first stream whose ID equals id. An empty list
        /// or no match returns null. ID is int?, so a stream with a null ID never matches. Example:
        /// with IDs [null, 2, 2] and id 2, the element at index 1 is returned.
        /// </summary>
        public StreamInfo GetStreamInfo(int id)
        {
            foreach (StreamInfo si in this)
            {
                if (si.ID == id)
                {
                    return si;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Holds one audio or video channel entry: a number, a switch string and a display name.
    /// </summary>
    public class ChannelInfo
    {
        public int    no;
        public string sw;
        public string name;

        public int No
        {
            set { no = value; }
            get { return no; }
        }

        public string ChSwitch
        {
            set { sw = value; }
            get { return sw; }
        }

        public string Name
        {
            set { name = value; }
            get { return name; }
        }

        public ChannelInfo(int no, string sw, string name)
        {
            this.no = no;
            this.sw = sw;
            this.name = name;
        }
    }

    /// <summary>
    /// The list key and ChannelInfo.No are separate values, and nothing here keeps them equal. Keys
    /// must be unique; Add with an existing key throws.
    /// </summary>
    public class ChannelInfoList : SortedList<int, ChannelInfo>
    {

    }

    /// <summary>
    /// Describes one GPIO input assignment: its number, event, name, on/off switch, printable text
    /// and action.
    /// </summary>
    public class GPIOInfo
    {
        public int    asnNo;
        public string asnEV;
        public string name;
        public bool   sw;
        public string printable;
        private string action;

        public int No
        {
            set { asnNo = value; }
            get { return asnNo; }
        }

        public string Event
        {
            set { asnEV = value; }
            get { return asnEV; }
        }

        public string Name
        {
            set { name = value; }
            get { return name; }
        }

        public bool Switch
        {
            set { sw = value; }
            get { return sw; }
        }

        public string Printable
        {
            set { printable = value; }
            get { return printable; }
        }

        public string Action
        {
            set { action = value; }
            get { return action; }
        }

        /// <summary>
        /// speedtriggerid is not set by the constructor, so it stays 0 until this property or the
        /// field is assigned.
        /// </summary>
        public int SpeedTriggerId
        {
            set { speedtriggerid = value; }
            get { return speedtriggerid; }
        }

        public int speedtriggerid;

        public GPIOInfo( int    asnNo,
                         string asnEV,
                         string name,
                         bool   sw,
                         string printable,
                         string action )
        {
            this.asnNo = asnNo;
            this.asnEV = asnEV;
            this.name = name;
            this.sw = sw;
            this.printable = printable;
            this.action=action;
        }
    }

    /// <summary>
    /// Adds three list-wide flags to the keyed GPIOInfo entries. The flags start false and sit
    /// outside the entries, so Clear and Remove leave them unchanged.
    /// </summary>
    public class GPIOInfoList : SortedList<int, GPIOInfo>
    {
        public bool portSW;
        public bool triggersw;
        public bool speedtriggersw;

        public bool Switch
        {
            set { portSW = value; }
            get { return portSW;  }
        }

        public bool TriggerSwitch
        {
            set { triggersw = value; }
            get { return triggersw; }
        }

        public bool SpeedTriggerSwitch
        {
            set { speedtriggersw = value; }
            get { return speedtriggersw; }
        }
    }

    /// <summary>
    /// Fields start as dash placeholders, so an unset reading shows dashes rather than null. The
    /// setters do not guard against null, so assigning null replaces the placeholder with null.
    /// </summary>
    public class GPS
    {
        string latitude  = "--.-----";
        string longitude = "---.-----";
        string speed     = "---";

        public string Latitude
        {
            set { latitude = value; }
            get { return latitude;  }
        }

        public string Longitude
        {
            set { longitude = value; }
            get { return longitude;  }
        }

        public string Speed
        {
            set { speed = value; }
            get { return speed;  }
        }
    }

    /// <summary>
    /// Same placeholder scheme as GPS: both values read "---" until set, and null is stored if null
    /// is assigned.
    /// </summary>
    public class RadarGun
    {
        string own    = "---";
        string target = "---";

        public string Own
        {
            set { own = value; }
            get { return own;  }
        }

        public string Target
        {
            set { target = value; }
            get { return target;  }
        }
    }

    /// <summary>
    /// Holds one officer's number, ID, names and password. The length constants give the
    /// alternative limits named by their suffixes, but this class enforces none of them: every
    /// setter accepts strings of any length.
    /// </summary>
    [Obfuscation(Feature = "-rename", Exclude = false)]
    [Obfuscation(Feature = "-constants", Exclude = false)]
    public class OfficerNameInfo
    {
      
        public const int FirstName_Max_Length  = 50;
        public const int MiddleName_Max_Length = 1;
        public const int LastName_Max_Length   = 50;
        public const int ID_Max_Length         = 50;
        public const int Password_Max_Length   = 256;
        public const int Password_Max_Length_VPU = 12;
        public const int FirstName_Max_Length_V12 = 10;
        public const int LastName_Max_Length_V12 = 12;
        public const int ID_Max_Length_V12 = 8;

        /// <summary>
        /// The ID and name setters turn null into "", so Id, FirstName, MiddleName and LastName are
        /// never null. Password has no such guard and may be null.
        /// </summary>
        private int    no;
        private string firstName  = "";
        private string middleName = "";
        private string lastName   = "";
        private string id         = "";
        private string password   = "";
        /// <summary>
        /// Starts true, and no constructor changes it. OfficerNameList.Equals does not compare it.
        /// </summary>
        private bool isPasswordFieldExist = true;

        public OfficerNameInfo()
        {

        }

        public OfficerNameInfo(int no)
        {
            No = no;
        }

        /// <summary>
        /// Sets Password to null, whereas the parameterless constructor leaves it "".
        /// OfficerNameList.Equals compares passwords with ==, so two otherwise identical officers
        /// built these two ways do not match.
        /// </summary>
        public OfficerNameInfo(int no, string id, string first, string middle, string last)
        {
            No = no;
            Id = id;
            FirstName = first;
            MiddleName = middle;
            LastName = last;
            Password = null;
        }

        /// <summary>
        /// The chained five-argument constructor runs first and sets the ID, names and password; No
        /// is assigned afterwards.
        /// </summary>
        public OfficerNameInfo(int no, string id, string first, string middle, string last, string pw) : this(id, first, middle, last, pw)
        {
            No = no;
        }

        /// <summary>
        /// No is not set here, so it keeps its default of 0.
        /// </summary>
        public OfficerNameInfo(string id, string first, string middle, string last, string pw)
        {
            Id = id;
            FirstName = first;
            MiddleName = middle;
            LastName = last;
            Password = pw;
        }

        public int No
        {
            set { no = value;                     }
        	get { return no;                      }
        }

        public string Id
        {
            set { id = value == null ? "" : value;}
        	get { return id;                      }
        }

        /// <summary>
        /// Only the ID is checked. Since the Id setter stores null as "", this is true when no ID
        /// was given, whatever the names hold.
        /// </summary>
        public bool IsEmpty()
        {
            return String.IsNullOrEmpty(id);
        }

        public string FirstName
        {
            set { firstName = value == null ? "" : value; }
        	get { return firstName;                       }
        }

        public string MiddleName
        {
            set { middleName = value == null ? "" : value; }
        	get { return middleName;                       }
        }

        public string LastName
        {
            set { lastName = value == null ? "" : value; }
        	get { return lastName;                       }
        }

        /// <summary>
        /// Joins first name, a space, the middle name plus a space only when it is non-empty, then
        /// the last name. Example: "Ann", "", "Lee" gives "Ann Lee", and "Ann", "B", "Lee" gives
        /// "Ann B Lee". An empty first name leaves a leading space: " Lee".
        /// </summary>
        public string FullName
        {
            get
            {
                string full = firstName + " ";
                if (!String.IsNullOrEmpty(middleName))
                {
                    full += middleName + " ";
                }
                full += lastName;
                return full;
            }
        }

        public string Password
        {
            set { password = value;                    }
        	get { return password;                     }
        }

        public bool IsPasswordFieldExist
        {
            set { isPasswordFieldExist = value; }
            get { return isPasswordFieldExist; }
        }

    }

    [Obfuscation(Feature = "-rename", Exclude = false)]
    [Obfuscation(Feature = "-constants", Exclude = false)]
    public class OfficerNameList : List<OfficerNameInfo>
    {
        public OfficerNameList()
        {

        }

        /// <summary>
        /// Copies only the references. The new list holds the same OfficerNameInfo objects, so
        /// editing an officer through one list changes it in both. A null argument throws
        /// ArgumentNullException from List&lt;T&gt;.
        /// </summary>
        public OfficerNameList(OfficerNameList collection) : base(collection)
        {

        }

        /// <summary>
        /// Returns false for null or for a different count. Otherwise every officer in this list
        /// must have an entry in info with equal No, Id, names and Password, using case-sensitive
        /// ==. Order is ignored: [A, B] equals [B, A]. Each element runs a linear Exists scan, so
        /// the cost grows with the square of the count. This overloads Equals and does not override
        /// object.Equals.
        /// </summary>
        public bool Equals(OfficerNameList info)
        {
            if (info == null)
            {
                return false;
            }
            if (this.Count != info.Count)
            {
                return false;
            }
            foreach (OfficerNameInfo officer in this)
            {
                if (info.Exists(item => item.No == officer.No
                                        && item.Id == officer.Id
                                        && item.FirstName == officer.FirstName
                                        && item.MiddleName == officer.MiddleName
                                        && item.LastName == officer.LastName
                                        && item.Password == officer.Password))
                {
                    continue;
                }
                return false;
            }
            return true;
        }
        /// <summary>
        /// Neither maximum is checked by Add, by the constructors or by any other member of this
        /// list.
        /// </summary>
        public const int Officer_Max_Number = 1000;   //警察官最大数(ＩＣＶでは1000)
        public const int Officer_Max_Number_V25 = 40000;  //警察官最大数(VPUでは40000)

        /// <summary>
        /// Returns the first officer whose Id equals id under ordinal, case-insensitive comparison,
        /// so "ab12" finds "AB12". Stored IDs are never null, so a null id matches nothing. When
        /// there is no match, null is returned.
        /// </summary>
        public OfficerNameInfo GetOfficerNameInfo(string id)
        {
            foreach (OfficerNameInfo officer in this)
            {
                if (String.Compare(officer.Id, id, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return officer;
                }
            }
            return null;
        }

    }

    /// <summary>
    /// Groups an officer record: a time stamp, shift start and end, five name/value field slots, an
    /// optional list of officer names, and front-end and server authentication settings.
    /// </summary>
    [Obfuscation(Feature = "-rename", Exclude = false)]
    public class OfficerInfo
    {
        private DateTime? ts;
        private DateTime? shiftStart = null;
        private DateTime? shiftEnd   = null;
        /// <summary>
        /// Both arrays always have five slots, because no code here replaces them. FieldNameNum and
        /// FieldValueNum therefore return 5, and valid slot indexes are 0 to 4.
        /// </summary>
        string[] fieldNames = new string[5];
        string[] fieldValues = new string[5];
        private OfficerNameList nameList = null;
        /// <summary>
        /// These are public fields: they start as fresh instances but can be set to null, and
        /// Equals handles either side being null.
        /// </summary>
        public IoTAuthInfoCFG FrontEndAuth = new IoTAuthInfoCFG();
        public IoTAuthInfoCFG ServerAuth = new IoTAuthInfoCFG();

        public DateTime? TimeStamp
        {
            set { ts = value;                     }
            get { return ts;                      }
        }

        public int FieldNameNum
        {
            get { return (fieldNames != null) ? fieldNames.Length : 0; }
        }

        public int FieldValueNum
        {
            get { return (fieldValues != null) ? fieldValues.Length : 0; }
        }

        /// <summary>
        /// Fills every slot with "" so the getters never return null; the setters keep this by
        /// storing null as "".
        /// </summary>
        public OfficerInfo()
        {
            for (int idx = 0; idx < fieldNames.Length; idx++)
            {
                fieldNames[idx] = "";
            }
            for (int idx = 0; idx < fieldValues.Length; idx++)
            {
                fieldValues[idx] = "";
            }
        }

        /// <summary>
        /// The field initializers have already run, so the arrays and both auth objects exist
        /// before copying starts. ts is not copied, so the copy's TimeStamp is null. If info is
        /// null, the thrown exception is caught, the slots are reset to "", and the shifts and name
        /// list stay null.
        /// </summary>
        public OfficerInfo(OfficerInfo info)
        {
            try
            {
                if (info == null)
                {
                    throw new Exception("No object.");
                }
                int idx;
                for (idx = 0; idx < fieldNames.Length; idx++)
                {
                    fieldNames[idx] = info.GetFieldName(idx);
                }
                for (idx = 0; idx < fieldValues.Length; idx++)
                {
                    fieldValues[idx] = info.GetFieldValue(idx);
                }
                shiftStart = (info.ShiftStart == null) ? null : info.ShiftStart;
                shiftEnd = (info.ShiftEnd == null) ? null : info.ShiftEnd;
                if (info.NameList != null)
                {
                    // Creates a new list, but the OfficerNameInfo elements are shared with the
                    // source through OfficerNameList's copy constructor.
                    nameList = new OfficerNameList(info.NameList);
                }
                else
                {
                    nameList = null;
                }
                // Both auth objects are shared by reference with the source, not duplicated.
                FrontEndAuth = info.FrontEndAuth;
                ServerAuth = info.ServerAuth;
            }
            catch
            {
                // Only the slot arrays are reset here; any shift or name list values assigned
                // before the exception remain in place.
                for (int idx = 0; idx < fieldNames.Length; idx++)
                {
                    fieldNames[idx] = "";
                }
                for (int idx = 0; idx < fieldValues.Length; idx++)
                {
                    fieldValues[idx] = "";
                }
            }
        }

        /// <summary>
        /// Compares the time stamp, all five name and value slots in order, the shift times, the
        /// name list and both auth settings, returning false at the first difference. info must not
        /// be null: reading info.ts would throw NullReferenceException.
        /// </summary>
        public bool Equals(OfficerInfo info)
        {
            if (ts != info.ts)
            {
                return false;
            }
            for (int idx = 0; idx < fieldNames.Length; idx++)
            {
                if (fieldNames[idx] != info.fieldNames[idx])
                {
                    return false;
                }
            }
            for (int idx = 0; idx < fieldValues.Length; idx++)
            {
                if (fieldValues[idx] != info.fieldValues[idx])
                {
                    return false;
                }
            }
            if (shiftStart != info.shiftStart)
            {
                return false;
            }
            if (shiftEnd != info.shiftEnd)
            {
                return false;
            }
            // Both lists null counts as equal. A null list here against a non-null one is unequal,
            // and the reverse case falls to OfficerNameList.Equals, which returns false for null.
            if (nameList == null && info.nameList != null)
            {
                return false;
            }
            if (nameList != null && !nameList.Equals(info.nameList))
            {
                return false;
            }
            // Both null counts as equal and exactly one null as unequal. When both are present,
            // the strings from GetAuthID and GetAuthPW are compared with case-sensitive ==.
            if (FrontEndAuth == null && info.FrontEndAuth != null)
            {
                return false;
            }
            else if (FrontEndAuth != null && info.FrontEndAuth == null)
            {
                return false;
            }
            else if (FrontEndAuth != null && info.FrontEndAuth != null)
            {
                string frontEndAuthID = FrontEndAuth.GetAuthID();
                string frontEndAuthPW = FrontEndAuth.GetAuthPW();
                string frontEndAuthID2 = info.FrontEndAuth.GetAuthID();
                string frontEndAuthPW2 = info.FrontEndAuth.GetAuthPW();
                if (frontEndAuthID != frontEndAuthID2)
                {
                    return false;
                }
                if (frontEndAuthPW != frontEndAuthPW2)
                {
                    return false;
                }
            }
            // Follows the same null rules and ID and password comparison as the front-end block
            // above.
            if (ServerAuth == null && info.ServerAuth != null)
            {
                return false;
            }
            else if (ServerAuth != null && info.ServerAuth == null)
            {
                return false;
            }
            else if (ServerAuth != null && info.ServerAuth != null)
            {
                string ServerAuthID = ServerAuth.GetAuthID();
                string ServerAuthPW = ServerAuth.GetAuthPW();
                string ServerAuthID2 = info.ServerAuth.GetAuthID();
                string ServerAuthPW2 = info.ServerAuth.GetAuthPW();
                if (ServerAuthID != ServerAuthID2)
                {
                    return false;
                }
                if (ServerAuthPW != ServerAuthPW2)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Out-of-range indexes return "" instead of throwing. Example: GetFieldName(4) returns the
        /// last slot, while GetFieldName(5) or GetFieldName(-1) returns "".
        /// </summary>
        public string GetFieldName(int n)
        {
            if (n < 0 || n >= fieldNames.Length)
            {
                return "";
            }
            return fieldNames[n];
        }

        /// <summary>
        /// Returns false and changes nothing when n is outside 0 to 4; otherwise it stores the
        /// name, with null turned into "", and returns true.
        /// </summary>
        public bool SetFieldName(int n, string name)
        {
            if (n < 0 || n >= fieldNames.Length)
            {
                return false;
            }
            fieldNames[n] = (name == null) ? "" : name;
            return true;
        }

        /// <summary>
        /// Same bounds rule as GetFieldName: any index outside 0 to 4 yields "".
        /// </summary>
        public string GetFieldValue(int n)
        {
            if (n < 0 || n >= fieldValues.Length)
            {
                return "";
            }
            return fieldValues[n];
        }

        /// <summary>
        /// Same bounds and null handling as SetFieldName, applied to the value slots.
        /// </summary>
        public bool SetFieldValue(int n, string val)
        {
            if (n < 0 || n >= fieldValues.Length)
            {
                return false;
            }
            fieldValues[n] = (val == null) ? "" : val;
            return true;
        }

        public DateTime? ShiftStart
        {
            set { shiftStart = value;         }
            get { return shiftStart;             }
        }

        public DateTime? ShiftEnd
        {
            set { shiftEnd = value;         }
            get { return shiftEnd;             }
        }

        /// <summary>
        /// The setter stores the given list reference without copying it, unlike the copy
        /// constructor, which builds a new list.
        /// </summary>
        public OfficerNameList NameList
        {
            set { nameList = value;         }
            get { return nameList;          }
        }
    }

    /// <summary>
    /// Holds recording event, timing, mode and rate settings behind private fields. Event names and
    /// rate start null, and the nullable members start without a value.
    /// </summary>
    public class RecInfo
    {
        private string recEvent = null;
        private string stopEvent = null;
        private DateTime? preST;
        private DateTime? recST;
        private DateTime? recET;
        private int? recDR;
        private bool? recModeInterval;
        private bool? recModeLoop;
        private string recRate = null;

        public string RecEvent
        {
            set { recEvent = value; }
            get { return recEvent; }
        }

        public string StopEvent
        {
            set { stopEvent = value; }
            get { return stopEvent; }
        }

        public DateTime? PreST
        {
            set { preST = value; }
            get { return preST; }
        }

        public DateTime? RecordST
        {
            set { recST = value; }
            get { return recST; }
        }

        public DateTime? RecordET
        {
            set { recET = value; }
            get { return recET; }
        }

        public int? RecordDR
        {
            set { recDR = value; }
            get { return recDR; }
        }

        public bool? RecordModeInterval
        {
            set { recModeInterval = value; }
            get { return recModeInterval; }
        }

        public bool? RecordModeLoop
        {
            set { recModeLoop = value; }
            get { return recModeLoop; }
        }

        public string RecordRate

        {
            set { recRate = value; }
            get { return recRate; }
        }
    }
    // RecInfo25, RecInfoBwc2, HashInfo and VPresetInfoList are in 014 COMMON/DataClass.cs (the fuller copy).
}
