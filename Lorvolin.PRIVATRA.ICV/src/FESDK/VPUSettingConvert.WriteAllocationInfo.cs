/*
 * Converts version 2.5 video, audio and default allocation info into the shared _vpuSetting model,
 * creating any missing list or entry before writing to it. The video conversion fills five
 * recording slots and five camera inputs. Each requested resolution and bit rate passes through a
 * table check that replaces any pair not in its list with a fixed default. The audio and default
 * conversions fill the audio inputs, the camera audio switches, the recording audio entries and
 * the first camera channel. Nearly every branch compares DataOperation.CmpV30Control() with fixed
 * thresholds, so the same input can give different settings. _setInitialValue writes presets into
 * slots whose model name is a camera group name, and those slots must already exist.
 */
using System.ServiceModel;

using Lorvolin.PRIVATRA.ICV.Mk25VpuSettingLibrary;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// VPU設定モデルMk2.5コンバート
    /// </summary>
    public partial class VPUSettingConvert
    {
        #region private methods
        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="vInfoV25">映像虎の巻情報v2.5</param>
        /// <param name="cInfoV25">カメラ虎の巻情報v2.5</param>
        private void _setInitialValue(VideoAllocationInfoVer25 vInfoV25, CameraInfoVer25 cInfoV25)
        {
            // Values of 5 or more skip every preset below, so the rest of this method runs only
            // when CmpV30Control() is below 5.
            if (5 <= DataOperation.CmpV30Control())
            {
                return;
            }

            // Nothing is written for a slot unless its model name is a camera group name. The
            // slot's Recording, CameraIn and CH entries are dereferenced without null checks, so
            // they must already exist when this runs.
            if (CameraList.isCameraGroupName(vInfoV25.FrontCameraModelName))
            {
                this._vpuSetting.StreamSettings.Recording[0].Resolution = Mk25VpuSettingLibrary.RecResolution.Resolution_1280x720;
                this._vpuSetting.StreamSettings.Recording[0].Bps = Mk25VpuSettingLibrary.RecordingBps.Bps_6144;
                // The front slot's input is switched on, while the presets for slots 2 to 5 below
                // switch their inputs off.
                this._vpuSetting.StreamSettings.CameraIn[0].Sw.SetValue(ON);
                this._vpuSetting.CameraSettings.CH[0].IR.Level = Mk25VpuSettingLibrary.IrLevel.Level_1;
                this._vpuSetting.CameraSettings.CH[0].IR.Time = Mk25VpuSettingLibrary.IrTime.Time_OneThird;
                this._vpuSetting.CameraSettings.CH[0].AutoZoom.Magnification = Mk25VpuSettingLibrary.AutoZoomMagnification.Magnification_x8;
                this._vpuSetting.CameraSettings.CH[0].AutoZoom.Time = Mk25VpuSettingLibrary.AutoZoomTime.Time_Instantaneous;
                this._vpuSetting.CameraSettings.CH[0].AutoZoom.Endposition = Mk25VpuSettingLibrary.EndpositionLast.Prepositioning;
                this._vpuSetting.CameraSettings.CH[0].ZOOM = Mk25VpuSettingLibrary.ChZoom.Zoom_OfficialMax;
                this._vpuSetting.CameraSettings.CH[0].AGC = Mk25VpuSettingLibrary.ChAgc.Level_Max;
                this._vpuSetting.CameraSettings.CH[0].Flip.SetValue(OFF);
                this._vpuSetting.CameraSettings.CH[0].Mirror.SetValue(OFF);
                this._vpuSetting.CameraSettings.CH[0].NightEye = Mk25VpuSettingLibrary.NightEye.NightEye_On;
                this._vpuSetting.CameraSettings.CH[0].SuperDynamic = Mk25VpuSettingLibrary.SuperDynamic.SuperDynamic_On;
                this._vpuSetting.CameraSettings.CH[0].Gsensor.Threshold = Mk25VpuSettingLibrary.GsensorThreshold.Threshold_3;
            }
            // Slots 2 to 5 share one preset: 640x360 at 2048, input off and flip off. Of these
            // four, only this slot turns Mirror on.
            if (CameraList.isCameraGroupName(vInfoV25.Other1CameraModelName))
            {
                this._vpuSetting.StreamSettings.Recording[1].Resolution = Mk25VpuSettingLibrary.RecResolution.Resolution_640x360;
                this._vpuSetting.StreamSettings.Recording[1].Bps = Mk25VpuSettingLibrary.RecordingBps.Bps_2048;
                this._vpuSetting.StreamSettings.CameraIn[1].Sw.SetValue(OFF);
                this._vpuSetting.CameraSettings.CH[1].Flip.SetValue(OFF);
                this._vpuSetting.CameraSettings.CH[1].Mirror.SetValue(ON);
                // Within this method the control value is 2 to 4 when the wide conversion angle is
                // chosen, and below 2 when the wide adapter angle is chosen.
                this._vpuSetting.CameraSettings.CH[1].Angle = (2 <= DataOperation.CmpV30Control()) ? Mk25VpuSettingLibrary.ChAngle.Angle_WideConv : Mk25VpuSettingLibrary.ChAngle.Angle_WideAdapter;
            }
            if (CameraList.isCameraGroupName(vInfoV25.Other2CameraModelName))
            {
                this._vpuSetting.StreamSettings.Recording[2].Resolution = Mk25VpuSettingLibrary.RecResolution.Resolution_640x360;
                this._vpuSetting.StreamSettings.Recording[2].Bps = Mk25VpuSettingLibrary.RecordingBps.Bps_2048;
                this._vpuSetting.StreamSettings.CameraIn[2].Sw.SetValue(OFF);
                this._vpuSetting.CameraSettings.CH[2].Flip.SetValue(OFF);
                this._vpuSetting.CameraSettings.CH[2].Mirror.SetValue(OFF);
                this._vpuSetting.CameraSettings.CH[2].Angle = (2 <= DataOperation.CmpV30Control()) ? Mk25VpuSettingLibrary.ChAngle.Angle_WideConv : Mk25VpuSettingLibrary.ChAngle.Angle_WideAdapter;
            }
            if (CameraList.isCameraGroupName(vInfoV25.Other3CameraModelName))
            {
                this._vpuSetting.StreamSettings.Recording[3].Resolution = Mk25VpuSettingLibrary.RecResolution.Resolution_640x360;
                this._vpuSetting.StreamSettings.Recording[3].Bps = Mk25VpuSettingLibrary.RecordingBps.Bps_2048;
                this._vpuSetting.StreamSettings.CameraIn[3].Sw.SetValue(OFF);
                this._vpuSetting.CameraSettings.CH[3].Flip.SetValue(OFF);
                this._vpuSetting.CameraSettings.CH[3].Mirror.SetValue(OFF);
                this._vpuSetting.CameraSettings.CH[3].Angle = (2 <= DataOperation.CmpV30Control()) ? Mk25VpuSettingLibrary.ChAngle.Angle_WideConv : Mk25VpuSettingLibrary.ChAngle.Angle_WideAdapter;
            }
            if (CameraList.isCameraGroupName(vInfoV25.Other4CameraModelName))
            {
                this._vpuSetting.StreamSettings.Recording[4].Resolution = Mk25VpuSettingLibrary.RecResolution.Resolution_640x360;
                this._vpuSetting.StreamSettings.Recording[4].Bps = Mk25VpuSettingLibrary.RecordingBps.Bps_2048;
                this._vpuSetting.StreamSettings.CameraIn[4].Sw.SetValue(OFF);
                this._vpuSetting.CameraSettings.CH[4].Flip.SetValue(OFF);
                this._vpuSetting.CameraSettings.CH[4].Mirror.SetValue(OFF);
                this._vpuSetting.CameraSettings.CH[4].Angle = (2 <= DataOperation.CmpV30Control()) ? Mk25VpuSettingLibrary.ChAngle.Angle_WideConv : Mk25VpuSettingLibrary.ChAngle.Angle_WideAdapter;
            }
        }


        //2014.02.20 add VC35の最後の仕様に対応
        /// <summary>
        /// カメラ1（録画用）のみ、VC35設定値指定時の最後の仕様対応
        /// </summary>
        /// <param name="reso">VC35時、要求される解像度が12Mbpsだったのか検査し、違う値なら、もとに戻す</param>
        /// <param name="bps">VC35時、要求されるビットレートが12Mbpsだったのか検査し、違う値なら、もとに戻す</param>
        /// <returns></returns>
        private bool checkFrontCameraResolutionBitRate(ref Resolution reso, ref BitRate bps)
        {
            //アプリから要求される「12M」は「HD(720)-8Mbps」で指示されてしまう
            Resolution[] aReso = { Resolution.Resolution_1920x1080, Resolution.Resolution_1920x1080, Resolution.Resolution_1920x1080, Resolution.Resolution_1280x720, Resolution.Resolution_1280x720, Resolution.Resolution_1280x720, Resolution.Resolution_640x360, Resolution.Resolution_640x360, Resolution.Resolution_640x360, Resolution.Resolution_320x180, Resolution.Resolution_320x180, Resolution.Resolution_320x180, Resolution.Nothing };
            // aReso and aBps are parallel, so entry i of one pairs with entry i of the other and
            // each resolution has exactly three allowed bit rates; for example, 1280x720 allows 8,
            // 6 or 4 Mbps. The final Nothing entries are a sentinel that stops the loop, so the
            // two arrays must stay the same length.
            BitRate[] aBps = { BitRate.BitRate_14Mps, BitRate.BitRate_10Mps, BitRate.BitRate_8Mps, BitRate.BitRate_8Mps, BitRate.BitRate_6Mps, BitRate.BitRate_4Mps, BitRate.BitRate_3Mps, BitRate.BitRate_2Mps, BitRate.BitRate_1_5Mps, BitRate.BitRate_1Mps, BitRate.BitRate_0_75Mps, BitRate.BitRate_0_5Mps, BitRate.Nothing };

            // For control values of 2 or more, the request is returned unchanged and reported as
            // valid.
            if (2 <= DataOperation.CmpV30Control())
            {
                //V3.0以上は3.0専用ロジック
                return true;
            }

            //Mk2.5最後の仕様は「640x360 4MbpsとVC35を繋いで、31fps以下で動作させると録画できないので信号を映さない」対策
            for (int i = 0; Resolution.Nothing != aReso[i]; i++)
            {
                // A pair is accepted only when both halves match the same row. For example,
                // 1280x720 at 10 Mbps fails because 10 Mbps is listed only beside 1920x1080.
                if ((reso == aReso[i]) && (bps == aBps[i]))
                {
                    return true;
                }
            }

            //該当ナシ、デフォルトの解像度に変更しておく
            reso = Resolution.Resolution_1280x720;
            // Example: a requested 1920x1080 at 12 Mbps matches no row, so both ref arguments
            // become 1280x720 at 6 Mbps and false is returned. The caller in this file writes the
            // rewritten values.
            bps = BitRate.BitRate_6Mps;
            return false;
        }

        /// <summary>
        /// カメラ2 ~5（録画用）のみ、3.1.0.123版の仕様対応
        /// </summary>
        /// <param name="reso">3.1.0.123版とMk2.5の組み合わせでは条件を満たさない設定値をしたら映らないので、該当する場合はもとに戻す</param>
        /// <param name="bps">3.1.0.123版とMk2.5の組み合わせでは条件を満たさない設定値をしたら映らないので、該当する場合はもとに戻す</param>
        /// <returns></returns>
        private bool checkOtherCameraResolutionBitRate(ref Resolution reso, ref BitRate bps)
        {
            // Uses the same parallel-table scheme as the front check but with a lower ceiling.
            // There is no 1920x1080 row: 1280x720 allows 8, 6 or 4 Mbps, 640x360 allows 4, 2 or 1,
            // and 320x180 allows 2, 1 or 0.75.
            Resolution[] aReso = { Resolution.Resolution_1280x720, Resolution.Resolution_1280x720, Resolution.Resolution_1280x720, Resolution.Resolution_640x360, Resolution.Resolution_640x360, Resolution.Resolution_640x360, Resolution.Resolution_320x180, Resolution.Resolution_320x180, Resolution.Resolution_320x180, Resolution.Nothing };
            BitRate[] aBps = { BitRate.BitRate_8Mps, BitRate.BitRate_6Mps, BitRate.BitRate_4Mps, BitRate.BitRate_4Mps, BitRate.BitRate_2Mps, BitRate.BitRate_1Mps, BitRate.BitRate_2Mps, BitRate.BitRate_1Mps, BitRate.BitRate_0_75Mps, BitRate.Nothing };

            if (2 <= DataOperation.CmpV30Control())
            {
                //V3.0以上は3.0専用ロジック
                return true;
            }
            //Mk2.5最後の仕様は「640x360 4MbpsとVC35を繋いで、31fps以下で動作させると録画できないので信号を映さない」対策
            for (int i = 0; Resolution.Nothing != aReso[i]; i++)
            {
                if ((reso == aReso[i]) && (bps == aBps[i]))
                {
                    return true;
                }
            }

            //該当ナシ、デフォルトの解像度に変更しておく
            reso = Resolution.Resolution_640x360;
            // Example: 640x360 at 3 Mbps matches no row and becomes 640x360 at 2 Mbps. Unlike the
            // front camera's default, this default stays at 640x360.
            bps = BitRate.BitRate_2Mps;
            return false;
        }

        /// <summary>
        /// 変換：映像虎の巻Ver2.5
        /// </summary>
        /// <param name="info">映像虎の巻Ver2.5</param>
        /// <returns></returns>
        private bool convertVideoAllocationInfoVer25(VideoAllocationInfoVer25 info)
        {
            //2014.02.20 add VC35の最後の仕様に対応
            bool vc35MagicSpec = false;
            // The first flag is set only when the control value is below 11 and the front model
            // name is an exact, case-sensitive match.
            if ((11 > DataOperation.CmpV30Control())
                && (info.FrontCameraModelName == "WV-VC35"))
            {
                vc35MagicSpec = true;
            }
            //2014.02.20 add WVVCF41P(WV-VC30)の最後の仕様に対応
            bool vcf41pMagicSpec = false;
            //100,101の時だけ、2014.04.23 Mk2.6も101なので、きちんと退避しきれていない
            //102にしておけば、かかってこない
            if ((102 > DataOperation.CmpV30Control())
                && (info.FrontCameraModelName == "WV-VCF41P"))
            {
                // The second flag uses a limit of below 102, so for control values from 11 to 101
                // only this flag can be set.
                vcf41pMagicSpec = true;
            }


            // Runs before any StreamSettings member is read, so the null checks that follow cover
            // only Recording, CameraIn and their entries.
            createStreamSetting();
            if (null == this._vpuSetting.StreamSettings.Recording) this._vpuSetting.StreamSettings.Recording = new RecordingSetting();

            // Five recording slots are filled. Each Id is set to i + 1 and the switch branches on
            // that Id, so case n writes index n - 1.
            for (int i = 0; 5 > i; i++)
            {
                if (null == this._vpuSetting.StreamSettings.Recording[i])
                    this._vpuSetting.StreamSettings.Recording[i] = new RecordingSetting.RecordingValue();
                this._vpuSetting.StreamSettings.Recording[i].Id.Value = i + 1;

                switch (this._vpuSetting.StreamSettings.Recording[i].Id.Value)
                {
                    case 1: //「カメラ1」
                        //強引ですが、再度、リクエストを防御、この上もしもしどころの怪奇現象はrootから
                        Resolution tmpResoF1;
                        BitRate tmpBitRateF1;
                        // When the first flag is set and 12 Mbps is requested, the requested
                        // resolution is ignored and the defaults of a fixed fallback model from
                        // CameraAbility are used instead.
                        if (vc35MagicSpec
                            && (info.BitRateFrontCamera == BitRate.BitRate_12Mps))
                        {
                            CameraAbility ca = new CameraAbility("WV-VC30");
                            tmpResoF1 = ca.DefParam.FrontReso;
                            tmpBitRateF1 = ca.DefParam.FrontRate;
                        }
                        else if(vcf41pMagicSpec)
                        {
                            // When the second flag is set, the requested resolution and bit rate
                            // are both ignored, whatever their values.
                            CameraAbility ca = new CameraAbility("WV-VC30");
                            tmpResoF1 = ca.DefParam.FrontReso;
                            tmpBitRateF1 = ca.DefParam.FrontRate;
                        }
                        else
                        {
                            tmpResoF1 = info.ResolutionFrontCamera;
                            tmpBitRateF1 = info.BitRateFrontCamera;
                        }

                        // The CameraAbility defaults also pass through the table check. For
                        // control values below 2, they become 1280x720 at 6 Mbps unless they form
                        // a listed pair.
                        checkFrontCameraResolutionBitRate(ref tmpResoF1, ref tmpBitRateF1);
                        this._vpuSetting.StreamSettings.Recording[i].Resolution = convertRecResolution(tmpResoF1);
                        this._vpuSetting.StreamSettings.Recording[i].Bps = convertRecordingBps(tmpBitRateF1);
                        break;

                    case 2: //「カメラ2」
                        Resolution tmpResoO1;
                        BitRate tmpBitRateO1;
                        // Cameras 2 to 5 read the OtherCamera1 to OtherCamera4 fields in order and
                        // use the lower-ceiling table check.
                        tmpResoO1 = info.ResolutionOtherCamera1;
                        tmpBitRateO1 = info.BitRateOtherCamera1;
                        //強引ですが、再度、リクエストを防御、この上もしもしどころの怪奇現象はrootから
                        checkOtherCameraResolutionBitRate(ref tmpResoO1, ref tmpBitRateO1);
                        this._vpuSetting.StreamSettings.Recording[i].Resolution = convertRecResolution(tmpResoO1);
                        this._vpuSetting.StreamSettings.Recording[i].Bps = convertRecordingBps(tmpBitRateO1);
                        break;

                    case 3: //「カメラ3」
                        Resolution tmpResoO2;
                        BitRate tmpBitRateO2;
                        tmpResoO2 = info.ResolutionOtherCamera2;
                        tmpBitRateO2 = info.BitRateOtherCamera2;
                        //強引ですが、再度、リクエストを防御、この上もしもしどころの怪奇現象はrootから
                        checkOtherCameraResolutionBitRate(ref tmpResoO2, ref tmpBitRateO2);
                        this._vpuSetting.StreamSettings.Recording[i].Resolution = convertRecResolution(tmpResoO2);
                        this._vpuSetting.StreamSettings.Recording[i].Bps = convertRecordingBps(tmpBitRateO2);
                        break;

                    case 4: //「カメラ4」
                        Resolution tmpResoO3;
                        BitRate tmpBitRateO3;
                        tmpResoO3 = info.ResolutionOtherCamera3;
                        tmpBitRateO3 = info.BitRateOtherCamera3;
                        //強引ですが、再度、リクエストを防御、この上もしもしどころの怪奇現象はrootから
                        checkOtherCameraResolutionBitRate(ref tmpResoO3, ref tmpBitRateO3);
                        this._vpuSetting.StreamSettings.Recording[i].Resolution = convertRecResolution(tmpResoO3);
                        this._vpuSetting.StreamSettings.Recording[i].Bps = convertRecordingBps(tmpBitRateO3);
                        break;

                    case 5: //「カメラ5」
                        Resolution tmpResoO4;
                        BitRate tmpBitRateO4;
                        tmpResoO4 = info.ResolutionOtherCamera4;
                        tmpBitRateO4 = info.BitRateOtherCamera4;
                        //強引ですが、再度、リクエストを防御、この上もしもしどころの怪奇現象はrootから
                        checkOtherCameraResolutionBitRate(ref tmpResoO4, ref tmpBitRateO4);
                        this._vpuSetting.StreamSettings.Recording[i].Resolution = convertRecResolution(tmpResoO4);
                        this._vpuSetting.StreamSettings.Recording[i].Bps = convertRecordingBps(tmpBitRateO4);
                        break;
                }

            }

            // CameraIn is created here if missing, and the audio conversion also creates it, so
            // the two conversions can run in either order.
            if (null == this._vpuSetting.StreamSettings.CameraIn) this._vpuSetting.StreamSettings.CameraIn = new CameraInSetting();

            for (int i = 0; 5 > i; i++)
            {
                if (null == this._vpuSetting.StreamSettings.CameraIn[i])
                    this._vpuSetting.StreamSettings.CameraIn[i] = new CameraInSetting.CameraInValue();
                this._vpuSetting.StreamSettings.CameraIn[i].Id.Value = i + 1;
                // CameraConnection is read at indexes 0 to 4, so it needs at least five entries.
                this._vpuSetting.StreamSettings.CameraIn[i].Sw.SetValue(convertOnOff(info.CameraConnection[i]));
            }

            // Names are written after the loop because the loop is what makes sure every CameraIn
            // entry exists.
            this._vpuSetting.StreamSettings.CameraIn[0].Name.SetValue(info.FrontCameraName);
            this._vpuSetting.StreamSettings.CameraIn[1].Name.SetValue(info.Other1CameraName);
            this._vpuSetting.StreamSettings.CameraIn[2].Name.SetValue(info.Other2CameraName);
            this._vpuSetting.StreamSettings.CameraIn[3].Name.SetValue(info.Other3CameraName);
            this._vpuSetting.StreamSettings.CameraIn[4].Name.SetValue(info.Other4CameraName);

            
            // Model and group values are written only for control values of 2 or more; below that,
            // these fields are left as they were.
            if(2 <= DataOperation.CmpV30Control())
            {
                //VC35対策（V3.0専用ロジック）
                _setCameraModelGroupValue(this._vpuSetting.StreamSettings.CameraIn[0], (vc35MagicSpec || vcf41pMagicSpec)? "WV-VC30":  info.FrontCameraModelName, "WV-VC30");
                _setCameraModelGroupValue(this._vpuSetting.StreamSettings.CameraIn[1], info.Other1CameraModelName, "");
                _setCameraModelGroupValue(this._vpuSetting.StreamSettings.CameraIn[2], info.Other2CameraModelName, "");
                _setCameraModelGroupValue(this._vpuSetting.StreamSettings.CameraIn[3], info.Other3CameraModelName, "");
                _setCameraModelGroupValue(this._vpuSetting.StreamSettings.CameraIn[4], info.Other4CameraModelName, "");
            }
            return true;
        }

        /// <summary>
        /// カメラ情報虎の巻CAM-IN User設定用のカメラモデル情報とカメラグループの設定 共通処理
        /// </summary>
        /// <param name="camInVal"></param>
        /// <param name="name"></param>
        /// <param name="defModel"></param>
        private void _setCameraModelGroupValue(CameraInSetting.CameraInValue camInVal, string name, string defModel)
        {
            // For control values of 5 or more, a group name leaves Model empty and stores the
            // group value from CameraList, while a plain model name is stored with Group set to 0.
            if(5 <= DataOperation.CmpV30Control())
            {
                //V5.0以上のとき
                if(CameraList.isCameraGroupName(name))
                {
                    //カメラモデル未使用、グループ名設定
                    camInVal.Model.SetValue("");
                    camInVal.Group.SetValue(CameraList.getCameraGroupVPUValue(name));
                }
                else
                {
                    //カメラモデル設定
                    camInVal.Model.SetValue(name);
                    camInVal.Group.SetValue("0");
                }
            }
            else
            {
                //バージョン３＝専用
                if(CameraList.isCameraGroupName(name))
                {
                    // Below 5, the group name itself is never stored: the default model is used
                    // instead and Group stays 0. For cameras 2 to 5, the caller passes an empty
                    // default model.
                    camInVal.Model.SetValue(defModel);
                    camInVal.Group.SetValue("0");                    
                }
                else
                {
                    camInVal.Model.SetValue(name);
                    camInVal.Group.SetValue("0");
                }
            }
        }

        /// <summary>
        /// 変換：音声虎の巻Ver2.5
        /// </summary>
        /// <param name="info">音声虎の巻Ver2.5</param>
        /// <returns></returns>
        private bool convertAudioAllocationInfoVer25(AudioAllocationInfoVer25 info)
        {
            // AudioIn gets three entries with Ids 1 to 3, switched from AudioSelect[0] to
            // AudioSelect[2].
            createStreamSetting();

            if (null == this._vpuSetting.StreamSettings.AudioIn) this._vpuSetting.StreamSettings.AudioIn = new AudioInSetting();

            for (int i = 0; 3 > i; i++)
            {
                if (null == this._vpuSetting.StreamSettings.AudioIn[i])
                    this._vpuSetting.StreamSettings.AudioIn[i] = new AudioInSetting.AudioInValue();
                this._vpuSetting.StreamSettings.AudioIn[i].Id.Value = i + 1;
                this._vpuSetting.StreamSettings.AudioIn[i].Sw.SetValue(convertOnOff(info.AudioSelect[i]));
            }


            // Camera audio switches are written only for control values of 2 or more.
            if (2 <= DataOperation.CmpV30Control())
            {
                if (null == this._vpuSetting.StreamSettings.CameraIn) this._vpuSetting.StreamSettings.CameraIn = new CameraInSetting();

                for (int i = 0; 5 > i; i++)
                {
                    if (null == this._vpuSetting.StreamSettings.CameraIn[i])
                        this._vpuSetting.StreamSettings.CameraIn[i] = new CameraInSetting.CameraInValue();
                    this._vpuSetting.StreamSettings.CameraIn[i].Id.Value = i + 1;
                    // Input 0 is always off. Every other input i reads CameraAudioSelect[i - 1],
                    // so indexes 0 to 3 of that array are used; for example, input 4 reads entry
                    // 3.
                    if (0 == i)
                    {
                        //本体カメラはOFF固定
                        this._vpuSetting.StreamSettings.CameraIn[i].CamAudio.Sw.SetValue(OFF);
                    }
                    else
                    {
                        //本体以外設定
                        this._vpuSetting.StreamSettings.CameraIn[i].CamAudio.Sw.SetValue((info.CameraAudioSelect[i-1]) ? ON : OFF);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// 変換：カメラ虎の巻Ver2.5
        /// </summary>
        /// <param name="info">カメラ虎の巻Ver2.5</param>
        /// <returns></returns>
        private bool convertDefaultInfoVer25(DefaultInfoVer25 info)
        {
            // Both stream and camera settings are written below, so both creation helpers run
            // first.
            createStreamSetting();
            createCamereSetting();

            if (null == this._vpuSetting.StreamSettings.RecAudio) this._vpuSetting.StreamSettings.RecAudio = new RecAudioSetting();

            if (2 <= DataOperation.CmpV30Control())
            {
                // RecACam is created only in this branch, so for control values below 2 it is not
                // created here.
                if (null == this._vpuSetting.StreamSettings.RecAudio.RecACam)
                    this._vpuSetting.StreamSettings.RecAudio.RecACam = new RecACamSetting();

                // Camera audio recording entries take Ids 2 to 5, which leaves out the front
                // camera, and they read CameraRec[0] to CameraRec[3].
                for (int i = 0; 4 > i; i++)
                {
                    if (null == this._vpuSetting.StreamSettings.RecAudio.RecACam[i])
                        this._vpuSetting.StreamSettings.RecAudio.RecACam[i] = new RecACamSetting.RecACamValue();
                    this._vpuSetting.StreamSettings.RecAudio.RecACam[i].Id.Value = i + 2;
                    this._vpuSetting.StreamSettings.RecAudio.RecACam[i].CaLast = convertOnOffLast(info.CameraRec[i]);
                }
            }


            // Recording audio inputs are written for every control value, unlike the camera audio
            // entries above.
            if (null == this._vpuSetting.StreamSettings.RecAudio.RecAAudio) this._vpuSetting.StreamSettings.RecAudio.RecAAudio = new RecAAudioSetting();

            // Audio input recording reads AudioRec[0] to AudioRec[2].
            for (int i = 0; 3 > i; i++)
            {
                if (null == this._vpuSetting.StreamSettings.RecAudio.RecAAudio[i])
                    this._vpuSetting.StreamSettings.RecAudio.RecAAudio[i] = new RecAAudioSetting.RecAAudioValue();
                this._vpuSetting.StreamSettings.RecAudio.RecAAudio[i].Id.Value = i + 1;
                this._vpuSetting.StreamSettings.RecAudio.RecAAudio[i].CaLast = convertOnOffLast(info.AudioRec[i]);
            }

            // Channel 0 and each of its sub-settings are created if missing before any CaLast is
            // assigned, because the assignments below dereference them directly.
            if (null == this._vpuSetting.CameraSettings.CH) this._vpuSetting.CameraSettings.CH = new CHSetting();
            if (null == this._vpuSetting.CameraSettings.CH[0]) this._vpuSetting.CameraSettings.CH[0] = new CHSetting.CHValue();
            this._vpuSetting.CameraSettings.CH[0].Id.Value = 1;
            if (null == this._vpuSetting.CameraSettings.CH[0].BackLight) this._vpuSetting.CameraSettings.CH[0].BackLight = new BackLightSetting();
            if (null == this._vpuSetting.CameraSettings.CH[0].NightView) this._vpuSetting.CameraSettings.CH[0].NightView = new NightViewSetting();
            if (null == this._vpuSetting.CameraSettings.CH[0].IR) this._vpuSetting.CameraSettings.CH[0].IR = new IRSetting();
            if (null == this._vpuSetting.CameraSettings.CH[0].IR.Mode) this._vpuSetting.CameraSettings.CH[0].IR.Mode = new ModeSetting();
            if (null == this._vpuSetting.CameraSettings.CH[0].CameraRecLED) this._vpuSetting.CameraSettings.CH[0].CameraRecLED = new CameraRecLEDSetting();
            if (null == this._vpuSetting.CameraSettings.CH[0].CameraRecLED.Front) this._vpuSetting.CameraSettings.CH[0].CameraRecLED.Front = new FrontSetting();
            if (null == this._vpuSetting.CameraSettings.CH[0].CameraRecLED.Back) this._vpuSetting.CameraSettings.CH[0].CameraRecLED.Back = new BackSetting();
            if (null == this._vpuSetting.CameraSettings.CH[0].AE) this._vpuSetting.CameraSettings.CH[0].AE = new AESetting();

            this._vpuSetting.CameraSettings.CH[0].BackLight.CaLast = convertOnOffLast(info.Backlight);

            InitNightViewMode InitNightViewModeChange;
            //======================ナイトビュー対応・========================
            InitNightViewModeChange = info.NightViewMode;

            // For control values of 3 or more, mode _1 is sent as Off; below 3, Night and SuperD
            // are sent as Off. Example: Night with a value of 2 becomes Off, while Night with a
            // value of 3 passes through unchanged.
            if (DataOperation.CmpV30Control() >= 3)
            {
                if (InitNightViewMode._1 == InitNightViewModeChange)
                {
                    InitNightViewModeChange = InitNightViewMode.Off;
                }
            }
            else
            {
                if ((InitNightViewMode.Night == InitNightViewModeChange)
                    || (InitNightViewMode.SuperD == InitNightViewModeChange))
                {
                    InitNightViewModeChange = InitNightViewMode.Off;
                }
            }

            // The remapped mode, not info.NightViewMode, is the value that gets converted.
            this._vpuSetting.CameraSettings.CH[0].NightView.CaLast = convertNightViewLast(InitNightViewModeChange);


            // The remaining channel 0 fields are copied across through their converters with no
            // version check.
            this._vpuSetting.CameraSettings.CH[0].IR.Mode.CaLast = convertModeLast(info.IR);
            this._vpuSetting.CameraSettings.CH[0].CameraRecLED.Front.CaLast = convertOnOffLast(info.FrontCameraLED);
            this._vpuSetting.CameraSettings.CH[0].CameraRecLED.Back.CaLast = convertOnOffLast(info.RearCameraLED);
            this._vpuSetting.CameraSettings.CH[0].AE.CaLast = convertAeLast(info.AEShift);

            return true;
        }
        #endregion
    }
}
