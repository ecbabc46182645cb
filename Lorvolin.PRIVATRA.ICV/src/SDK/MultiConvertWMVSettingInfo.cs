/*
 * Holds WMV export settings for three device kinds and routes reads and writes to them by
 * ConvKind: VPUmk3 goes to the MK3 object, VPUav to MK2 and BWC to BWC. Each sub-object is created
 * only when its constructor flag is true, and the dispatch methods do not check for null. VPUmk4
 * has no case, so it falls into each switch's default branch. A stabilize flag is kept only for
 * BWC.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using Lorvolin.PRIVATRA.ICV.BES.Base;

namespace Lorvolin.PRIVATRA.ICV.SDK {
    #region WMV情報リスト関連データ構造

    /// <summary>
    /// Each field is null unless enabled by the flagged constructor, and a dispatch call for a kind
    /// left null throws NullReferenceException.
    /// </summary>
    [DataContract]
    [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
    public class MultiConvertWMVSettingInfo {

        [DataMember]
        [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
        public MultiConvertWMVSettingInfoMK3 mcInfoMK3;

        [DataMember]
        [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
        public MultiConvertWMVSettingInfoMK2 mcInfoMK2;

        [DataMember]
        [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
        public MultiConvertWMVSettingInfoBWC mcInfoBWC;


        public MultiConvertWMVSettingInfo() { }


        /// <summary>
        /// For example, (false, true, true) creates MK2 and BWC defaults and leaves MK3 null.
        /// </summary>
        public MultiConvertWMVSettingInfo(bool boMK3, bool boMK2, bool boBWC) {
            if ( boMK3 ) {
                mcInfoMK3 = new MultiConvertWMVSettingInfoMK3();
            }
            if ( boMK2 ) {
                mcInfoMK2 = new MultiConvertWMVSettingInfoMK2();
            }
            if ( boBWC ) {
                mcInfoBWC = new MultiConvertWMVSettingInfoBWC();
            }
        }


        /// <summary>
        /// Forwards an ExportDVDWMVSettingInfo to the chosen kind. WCAM, VPUmk4 and other unlisted
        /// kinds are ignored without error.
        /// </summary>
        public void SetSettingInfo(ExportDVDWMVSettingInfo uiSetInfo, ConvKind aKind) {
            switch ( aKind ) {
                case ConvKind.VPUmk3:
                    mcInfoMK3.SetSettingInfo(uiSetInfo);
                    break;
                case ConvKind.VPUav:
                    mcInfoMK2.SetSettingInfo(uiSetInfo);
                    break;
                case ConvKind.BWC:
                    mcInfoBWC.SetSettingInfo(uiSetInfo);
                    break;
                case ConvKind.WCAM:
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns null for VPUmk4, WCAM and any other unlisted kind.
        /// </summary>
        public ExportDVDWMVSettingInfo GetSettingInfo(ConvKind aKind) {
            switch ( aKind ) {
                case ConvKind.VPUmk3:
                    return mcInfoMK3.GetSettingInfo();
                case ConvKind.VPUav:
                    return mcInfoMK2.GetSettingInfo();
                case ConvKind.BWC:
                    return mcInfoBWC.GetSettingInfo();
                default:
                    return null;
            }
        }

        /// <summary>
        /// Throws NotSupportedException for unlisted kinds, VPUmk4 included, whereas GetSettingInfo
        /// returns null for them.
        /// </summary>
        public OSDPosition GetOSDPosition(ConvKind aKind) {
            switch ( aKind ) {
                case ConvKind.VPUmk3:
                    return mcInfoMK3.osdPos;
                case ConvKind.VPUav:
                    return mcInfoMK2.osdPos;
                case ConvKind.BWC:
                    return mcInfoBWC.osdPos;
                default:
                    throw new NotSupportedException(string.Format("GetOSDPosition( aKind={0} )", aKind));
            }
        }

        public void SetOSDPosition(OSDPosition aPos, ConvKind aKind) {
            switch ( aKind ) {
                case ConvKind.VPUmk3:
                    mcInfoMK3.osdPos = aPos;
                    break;
                case ConvKind.VPUav:
                    mcInfoMK2.osdPos = aPos;
                    break;
                case ConvKind.BWC:
                    mcInfoBWC.osdPos = aPos;
                    break;
                default:
                    throw new NotSupportedException(string.Format("SetOSDPosition( OSDPosition={0}, aKind={1} )", aPos, aKind));
            }
        } // end of SetOSDPosition(..)


        /// <summary>
        /// Returns the stored list instance itself, or null for unlisted kinds.
        /// </summary>
        public List<OSDDataInfo> GetOSDInfoList(ConvKind aKind) {
            switch ( aKind ) {
                case ConvKind.VPUmk3:
                    return mcInfoMK3.osdList;
                case ConvKind.VPUav:
                    return mcInfoMK2.osdList;
                case ConvKind.BWC:
                    return mcInfoBWC.osdList;
                default:
                    return null;
            }
        }


        /// <summary>
        /// Stores aList by reference, so caller and settings share one list. Unlisted kinds are
        /// ignored.
        /// </summary>
        public void SetOSDInfoList(List<OSDDataInfo> aList, ConvKind aKind) {
            switch ( aKind ) {
                case ConvKind.VPUmk3:
                    mcInfoMK3.osdList = aList;
                    break;
                case ConvKind.VPUav:
                    mcInfoMK2.osdList = aList;
                    break;
                case ConvKind.BWC:
                    mcInfoBWC.osdList = aList;
                    break;
                case ConvKind.WCAM:
                default:
                    break;
            }
        }

        /// <summary>
        /// Only BWC keeps a stabilize setting. For every other kind the value is dropped without
        /// error.
        /// </summary>
        public void SetStabilize(bool aStabilize, ConvKind aKind) {
            switch ( aKind ) {
                case ConvKind.VPUmk3:
                    break;
                case ConvKind.VPUav:
                    break;
                case ConvKind.BWC:
                    mcInfoBWC.stabilizeChecked = aStabilize;
                    break;
                case ConvKind.WCAM:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Gives false for every kind but BWC, so a false result does not tell whether a kind
        /// supports stabilizing. For BWC the field is read directly, so mcInfoBWC must exist.
        /// </summary>
        public bool GetStabilize(ConvKind aKind) {
            switch ( aKind ) {
                case ConvKind.VPUmk3:
                    return false;
                case ConvKind.VPUav:
                    return false;
                case ConvKind.BWC:
                    return mcInfoBWC.stabilizeChecked;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Prints the mk3, mk2 and bwc sections in that order, with &lt;nl&gt; for a kind that was
        /// not created.
        /// </summary>
        public string toDebugString(){
            StringBuilder aSB = new StringBuilder();
            aSB.Append(String.Format(" mk3=[ {0} ],",(this.mcInfoMK3!=null)?this.mcInfoMK3.toDebugString():"<nl>"));
            aSB.Append(String.Format(" mk2=[ {0} ],",(this.mcInfoMK2!=null)?this.mcInfoMK2.toDebugString():"<nl>"));
            aSB.Append(String.Format(" bwc=[ {0} ] ",(this.mcInfoBWC!=null)?this.mcInfoBWC.toDebugString():"<nl>"));
            return aSB.ToString();
        }
    }

    
    #endregion

}
