using System;
using System.Reflection;
using System.Collections.Generic;
using System.Xml.Serialization;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.COMMON;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    /// <summary>
    /// ストリーミングサーバ
    /// </summary>
    /// <history>
    /// +	2012.XX.XX	Ver 2.6		新規作成
    /// -	2017.10.XX	Ver 2.9		過去バージョンより移管
    /// * 2019.03.08    Ver 2.9.16  Mk3直結対応
    /// </history>
    partial class StreamingServer : Local.BesDisposable, IStreamingServer
    {
        /// <summary>
        /// VPUコマンド定義
        /// </summary>
        /// <history>
        /// +	2012.XX.XX	Ver 2.6		新規作成
        /// -	2017.10.XX	Ver 2.9		過去バージョンより移管
        /// </history>
        protected abstract partial class VPUCommand
        {
            #region データ変換

            /// <summary>
            /// FEから通知されたプリセット番号からストリーミングサーバ設定値を生成する。
            /// </summary>
            /// <param name="presetNo">プリセット番号</param>
            /// <param name="info">コネクトMk20ビデオ割当情報</param>
            /// <param name="main">Main映像チャンネル</param>
            /// <returns>チャンネル割当リスト</returns>
            /// <history>
            /// +	2017.10.XX	Ver 2.9		過去バージョンより移管
            /// </history>
            public static StrmVideoChannel[] ConvertFEData(int presetNo, FESDK.VideoAllocationInfo info, out StrmVideoChannel main)
            {
                // main starts as Nothing and stays so when no Main camera of the preset passes the
                // checks below; when several pass, the last one in array order wins, because each
                // passing entry overwrites it.
                main = StrmVideoChannel.Nothing;
                try
                {
                    // Collects camera numbers as stored in the preset (1-based), Main first and
                    // Sub second; the Contains checks keep each camera once, so a camera already
                    // taken as Main is skipped in the Sub pass.
                    List<int> mylist = new List<int>();

                    // presetNo is 1-based while GetPreset takes a 0-based index, so preset 1 reads
                    // entry 0; any exception raised anywhere in this body is replaced by the plain
                    // Exception in the catch.
                    FESDK.VideoAllocationInfo.Preset preset = info.GetPreset(presetNo - 1);

                    // Mainを設定する
                    if (null != preset.MainStreamCamera)
                    {
                        for (int ch = 0; ch < preset.MainStreamCamera.Length; ch++)
                        {
                            // Zero and negative entries mean no camera and are skipped; the
                            // connection check uses the 0-based index, so camera 3 is looked up as
                            // index 2.
                            if ((false == mylist.Contains(preset.MainStreamCamera[ch])) && (0 < preset.MainStreamCamera[ch]))
                            {
                                // A disconnected camera neither becomes main nor enters the list,
                                // and the loop simply moves on to the next entry.
                                if (false == info.IsConnectCamera(preset.MainStreamCamera[ch] - 1)) continue;

                                main = (StrmVideoChannel)preset.MainStreamCamera[ch];
                                mylist.Add(preset.MainStreamCamera[ch]);
                            }
                        }
                    }

                    // Subを設定する
                    if (null != preset.SubStreamCamera)
                    {
                        // Sub cameras only widen the returned list; they never change main, and a
                        // null Sub array just leaves the list as the Main pass built it.
                        for (int ch = 0; ch < preset.SubStreamCamera.Length; ch++)
                        {
                            if ((false == mylist.Contains(preset.SubStreamCamera[ch])) && (0 < preset.SubStreamCamera[ch]))
                            {
                                if (false == info.IsConnectCamera(preset.SubStreamCamera[ch] - 1)) continue;

                                mylist.Add(preset.SubStreamCamera[ch]);
                            }
                        }
                    }

                    // Worked example: Main {2, 0, 2} and Sub {1, 2, 3} with camera 3 disconnected
                    // give mylist {2, 1}, main = 2 and a returned array sorted to {1, 2}.
                    List<StrmVideoChannel> enablelist = new List<StrmVideoChannel>();
                    if (null != mylist && 0 < mylist.Count)
                    {
                        for (int i = 0; i < mylist.Count; i++)
                        {
                            // mylist holds no duplicates already, so this check only guards the
                            // cast list against repeats.
                            if (false == enablelist.Contains((StrmVideoChannel)mylist[i]))
                            {
                                enablelist.Add((StrmVideoChannel)mylist[i]);
                            }
                        }
                        // Sort orders by the enum's underlying value, so the result is ascending
                        // by camera number no matter whether a camera came from Main or Sub.
                        enablelist.Sort();

                    }

                    // With no usable camera the result is an empty array, not null, while main
                    // stays Nothing.
                    return enablelist.ToArray();
                }
                catch
                {
                    // The caught exception is discarded; callers see only this message, and main
                    // keeps whatever value it held when the failure happened.
                    throw new Exception("Cannot convert streaming vido channel data.");
                }
            }

            /// <summary>
            /// FEから取得したレーダガン情報を変更する。
            /// </summary>
            /// <param name="radar">FESDK.RadarGunInfo</param>
            /// <returns>使用設定</returns>
            /// <history>
            /// +	2012.XX.XX	Ver 2.6		新規作成
            /// -	2017.10.XX	Ver 2.9		過去バージョンより移管
            /// </history>
            public static bool ConvertFEData(FESDK.RadarGunInfo radar)
            {
                try
                {
                    // Only the VPU connect state counts as in use; every other state yields false.
                    // A null radar throws inside the try and surfaces as the plain Exception
                    // below.
                    if (FESDK.ConnectState.VPU == radar.Connect) return true;
                    return false;
                }
                catch
                {
                    throw new Exception("Cannot convert radar config data.");
                }
            }

            /// <summary>
            /// FEから取得したGPS情報を変更する。
            /// </summary>
            /// <param name="gps">FESDK.GPSInfo</param>
            /// <returns>使用設定</returns>
            /// <history>
            /// +	2012.XX.XX	Ver 2.6		新規作成
            /// -	2017.10.XX	Ver 2.9		過去バージョンより移管
            /// </history>
            public static bool ConvertFEData(FESDK.GPSInfo gps)
            {
                try
                {
                    // Same rule as the radar overload: true only for ConnectState.VPU, false for
                    // every other state, and any failure becomes the plain Exception.
                    if (FESDK.ConnectState.VPU == gps.Connect) return true;
                    return false;
                }
                catch
                {
                    throw new Exception("Cannot convert gps config data.");
                }
            }

            /// <summary>
            /// FEから取得したGPI情報を変更する。
            /// </summary>
            /// <param name="gpi">FESDK.GPIInfo</param>
            /// <param name="enable">使用設定</param>
            /// <returns>名称一覧</returns>
            /// <history>
            /// +	2012.XX.XX	Ver 2.6		新規作成
            /// -	2017.10.XX	Ver 2.9		過去バージョンより移管
            /// </history>
            public static string[] ConvertFEDataGPIName(FESDK.GPIInfo gpi, out bool enable)
            {
                // enable is cleared first so that it holds false on every failing path, including
                // the catch, which clears it again before rethrowing.
                enable = false;
                try
                {
                    // namelist stays null when gpi is null or MaxChannel is zero or negative, so
                    // callers must accept a null name list alongside the enable flag.
                    string[] namelist = null;
                    if (null != gpi)
                    {
                        if (0 < gpi.MaxChannel)
                        {
                            namelist = new string[gpi.MaxChannel];
                            for (int i = 0; i < gpi.MaxChannel; i++)
                            {
                                // Names are read by 0-based channel index, so index i of the
                                // result matches GPI channel i and the array length equals
                                // MaxChannel.
                                namelist[i] = gpi.GetGPI(i).Name;
                            }
                        }
                    }

                    enable = gpi.Enable;
                    return namelist;
                }
                catch
                {
                    enable = false;
                    throw new Exception("Cannot convert gpi name data.");
                }
            }

            /// <summary>
            /// FEから取得したGPI情報を変更する。
            /// </summary>
            /// <param name="gpiInfo">FESDK.GPIInfoVer25</param>
            /// <param name="namelist">名称一覧</param>
            /// <returns>アクション設定一覧</returns>
            /// <history>
            /// +	2012.XX.XX	Ver 2.6		新規作成
            /// -	2017.10.XX	Ver 2.9		過去バージョンより移管
            /// </history>
            public static FESDK.ActionType[] ConvertFEDataGPIActionType(FESDK.GPIInfoVer25 gpiInfo, string[] namelist)
            {
                try
                {
                    // namelist supplies only the length of the result; its contents are not read.
                    // Entries past gpiInfo.MaxChannel keep the enum's default value, and a
                    // MaxChannel larger than namelist.Length throws an index error that is
                    // rethrown below.
                    FESDK.ActionType[] actionList = new FESDK.ActionType[namelist.Length];
                    if (null != gpiInfo)
                    {
                        if (0 < gpiInfo.MaxChannel)
                        {
                            for (int i = 0; i < gpiInfo.MaxChannel; i++)
                            {
                                // The as cast yields null for an entry that is not a GPIVer25, and
                                // reading ActionInfo on it then throws into the catch.
                                FESDK.GPIInfoVer25.GPIVer25 gpi = gpiInfo.GetGPI(i) as FESDK.GPIInfoVer25.GPIVer25;
                                actionList[i] = gpi.ActionInfo.Action;
                            }
                        }
                    }

                    return actionList;
                }
                catch
                {
                    throw new Exception("Cannot convert gpi name data.");
                }
            }

            /// <summary>
            /// FEから通知された音声入力ソース設定からストリーミングサーバ設定値を生成する。
            /// </summary>
            /// <param name="info">コネクトMk20音声割当情報</param>
            /// <returns>チャンネル割当リスト</returns>
            /// <history>
            /// +	2012.XX.XX	Ver 2.6		新規作成
            /// -	2017.10.XX	Ver 2.9		過去バージョンより移管
            /// </history>
            public static StrmAudioChannel[] ConvertFEData(FESDK.AudioAllocationInfo info)
            {
                try
                {
                    // 有効なチャンネルリストを作成する
                    List<int> mylist = new List<int>();
                    // Result channels are 1-based, so input slot 0 becomes channel value 1; slots
                    // whose source is AudioInputSource.Off are left out.
                    for (int ch = 0; ch < info.MaxChannel; ch++)
                    {
                        if (FESDK.AudioInputSource.Off != info.GetAudioInput(ch))
                        {
                            mylist.Add(ch + 1);
                        }
                    }

                    // chs stays null, not an empty array, when every input is Off or MaxChannel is
                    // zero.
                    StrmAudioChannel[] chs = null;
                    if (null != mylist && 0 < mylist.Count)
                    {
                        int total = mylist.Count;

                        // Mixを含める
                        if (2 <= total)
                        {
                            // A mix entry is counted only when at least two real channels exist; a
                            // single active channel gets no mix.
                            total++;
                        }

                        // Example: slots 1 and 2 active out of three give mylist {2, 3}, total 3
                        // and the result {2, 3, CH_MIX} as StrmAudioChannel values; only slot 0
                        // active gives {1}.
                        chs = new StrmAudioChannel[total];
                        for (int i = 0; i < mylist.Count; i++)
                        {
                            chs[i] = (StrmAudioChannel)mylist[i];
                        }

                        // Mixを含める
                        if (2 <= total)
                        {
                            // The mix always takes the last position, after the real channels,
                            // which are already in ascending order from the loop.
                            chs[total - 1] = StrmAudioChannel.CH_MIX;
                        }
                    }

                    return chs;
                }
                catch
                {
                    throw new Exception("Cannot convert streaming audio channel data.");
                }
            }

            /// <summary>
            /// FEから通知されたオフィサーデータからストリーミングサーバ設定値を変更する。
            /// </summary>
            /// <param name="data">OfficerInfo</param>
            /// <param name="fieldName">登録欄の名称設定</param>
            /// <param name="fieldValue">登録欄の種類設定</param>
            /// <returns>オフィサー情報</returns>
            /// <history>
            /// +	2012.XX.XX	Ver 2.6		新規作成
            /// -	2017.10.XX	Ver 2.9		過去バージョンより移管
            /// </history>
            public static StrmOfficerInfo[] ConvertFEData(COMMON.OfficerInfo data, out string[] fieldName, out string[] fieldValue)
            {
                // Both out arrays are set to null first and stay null when the matching count is
                // zero or less, or when a failure happens before they are filled.
                fieldName = null;
                fieldValue = null;
                try
                {
                    if (0 < data.FieldNameNum)
                    {
                        fieldName = new string[data.FieldNameNum];
                        for (int i = 0; i < data.FieldNameNum; i++)
                        {
                            fieldName[i] = data.GetFieldName(i);
                        }
                    }

                    if (0 < data.FieldValueNum)
                    {
                        fieldValue = new string[data.FieldValueNum];
                        for (int i = 0; i < data.FieldValueNum; i++)
                        {
                            fieldValue[i] = data.GetFieldValue(i);
                        }
                    }

                    StrmOfficerInfo[] list = null;
                    // An empty name list returns null, yet fieldName and fieldValue are already
                    // filled by this point, so callers should read them even when the result is
                    // null.
                    if (0 >= data.NameList.Count) return null;

                    // Each officer keeps its position from NameList, and id plus the three name
                    // parts are copied one to one into the element at the same index.
                    list = new StrmOfficerInfo[data.NameList.Count];
                    for (int i = 0; i < data.NameList.Count; i++)
                    {
                        list[i].id = data.NameList[i].Id;
                        list[i].first = data.NameList[i].FirstName;
                        list[i].middle = data.NameList[i].MiddleName;
                        list[i].last = data.NameList[i].LastName;
                    }

                    return list;
                }
                catch
                {
                    throw new Exception("Cannot convert officer infomation data.");
                }
            }

            /// <summary>
            /// FEから通知された速度単位からストリーミングサーバ設定値を生成する。
            /// </summary>
            /// <param name="data">FESDK.SpeedUnit</param>
            /// <returns>速度単位</returns>
            /// <history>
            /// +	2012.XX.XX	Ver 2.6		新規作成
            /// -	2017.10.XX	Ver 2.9		過去バージョンより移管
            /// </history>
            public static StrmSpdUnit ConvertFEData(FESDK.SpeedUnit data)
            {
                try
                {
                    // Only MPH and KPH map to a value; any other unit throws here and the catch
                    // turns it into the speed unit message below.
                    if (FESDK.SpeedUnit.MPH == data)
                    {
                        return StrmSpdUnit.UNIT_MPH;
                    }
                    else if (FESDK.SpeedUnit.KPH == data)
                    {
                        return StrmSpdUnit.UNIT_KPH;
                    }

                    throw new Exception("");
                }
                catch
                {
                    throw new Exception("Cannot convert speed unit data.");
                }
            }

            /// <summary>
            /// 有効なチャンネルリストを抽出する
            /// </summary>
            /// <param name="chlist">toVPU受信したチャンネルのList</param>
            /// <returns>映像入力可能チャンネルリスト</returns>
            /// <history>
            /// +	2012.XX.XX	Ver 2.6		新規作成
            /// -	2017.10.XX	Ver 2.9		過去バージョンより移管
            /// </history>
            public static StrmVideoChannel[] ConvertFEDataEnableChannel(int[] chlist)
            {
                try
                {
                    // Duplicates are dropped and the result is sorted ascending by channel value,
                    // so {3, 1, 3} gives {1, 3}; an empty input gives an empty array.
                    List<StrmVideoChannel> outlist = new List<StrmVideoChannel>();
                    for (int i = 0; i < chlist.Length; i++)
                    {
                        if (false == outlist.Contains((StrmVideoChannel)chlist[i]))
                        {
                            outlist.Add((StrmVideoChannel)chlist[i]);
                        }
                    }
                    outlist.Sort();

                    return outlist.ToArray();
                }
                catch
                {
                    // Any failure, such as a null chlist, returns null instead of throwing, unlike
                    // the FE data converters above.
                    return null;
                }
            }

            /// <summary>
            /// 有効なチャンネルリストを抽出する
            /// </summary>
            /// <param name="chlist">toVPU受信したチャンネルのList</param>
            /// <returns>映像入力可能チャンネルリスト</returns>
            /// <history>
            /// +	2012.XX.XX	Ver 2.6		新規作成
            /// -	2017.10.XX	Ver 2.9		過去バージョンより移管
            /// </history>
            public static StrmAudioChannel[] ConvertFEDataEnableAudioChannel(int[] chlist)
            {
                try
                {
                    // Unlike the video version, input order is kept and duplicates are not
                    // removed; a mix entry is appended when there are two or more channels.
                    int total = chlist.Length;

                    // Mixを含める
                    if (2 <= total)
                    {
                        total++;
                    }

                    // Example: {1, 2} gives {1, 2, CH_MIX}; {4} gives {4}; an empty array gives an
                    // empty array; a null array ends in the catch and returns null.
                    StrmAudioChannel[] outlist = new StrmAudioChannel[total];
                    for (int i = 0; i < chlist.Length; i++)
                    {
                        outlist[i] = (StrmAudioChannel)chlist[i];
                    }

                    // Mixを含める
                    if (2 <= total)
                    {
                        outlist[total - 1] = StrmAudioChannel.CH_MIX;
                    }

                    return outlist;
                }
                catch
                {
                    return null;
                }
            }

            /// <summary>
            /// 映像チャンネルへ変換する
            /// </summary>
            /// <param name="ch">カメラチャンネル</param>
            /// <returns>映像チャンネル</returns>
            /// <history>
            /// +	2012.XX.XX	Ver 2.6		新規作成
            /// -	2017.10.XX	Ver 2.9		過去バージョンより移管
            /// </history>
            public static StrmVideoChannel ConvertFEDataVideoChannel(int ch)
            {
                try
                {
                    // The int is carried over unchanged; an enum cast accepts values that match no
                    // defined member, so no range check happens here.
                    return (StrmVideoChannel)ch;
                }
                catch
                {
                    return StrmVideoChannel.Nothing;
                }
            }

            /// <summary>
            /// 音声チャンネルへ変換する
            /// </summary>
            /// <param name="ch">カメラチャンネル</param>
            /// <returns>音声チャンネル</returns>
            /// <history>
            /// +	2012.XX.XX	Ver 2.6		新規作成
            /// -	2017.10.XX	Ver 2.9		過去バージョンより移管
            /// </history>
            public static StrmAudioChannel ConvertFEDataAudioChannel(int ch)
            {
                try
                {
                    // Same pass-through as the video version: the camera channel number becomes
                    // the audio channel value as is, with no range check.
                    return (StrmAudioChannel)ch;
                }
                catch
                {
                    return StrmAudioChannel.Nothing;
                }
            }

            /// <summary>
            /// FESDK.ConnectionValueをbool？型に変更する
            /// </summary>
            /// <param name="value">FESDK.ConnectionValue</param>
            /// <returns>bool? TRUE : ON, FALSE : OFF , NULL : 不明</returns>
            /// <history>
            /// +	2012.XX.XX	Ver 2.6		新規作成
            /// -	2017.10.XX	Ver 2.9		過去バージョンより移管
            /// </history>
            public static bool? ConvertFEData(FESDK.ConnectionValue value)
            {
                try
                {
                    // On maps to true and Off to false; any other value gives null, which the
                    // caller treats as an unknown state.
                    if (FESDK.ConnectionValue.On == value)
                    {
                        return true;
                    }
                    else if (FESDK.ConnectionValue.Off == value)
                    {
                        return false;
                    }
                    return null;
                }
                catch
                {
                    return null;
                }
            }

            #endregion データ変換
        }

        /// <summary>
        /// VPUコマンド定義 Mk-20
        /// </summary>
        /// <history>
        /// +	2012.XX.XX	Ver 2.6		新規作成
        /// -	2017.10.XX	Ver 2.9		過去バージョンより移管
        /// </history>
        [Obfuscation(Exclude = false, Feature = "-constants")]
        protected class VPUCommandMk20 : VPUCommand
        {
            /// <summary>
            /// ズーム倍率最小値
            /// </summary>
            /// <remarks>
            /// 0倍も渡される場合がおるので1.0に補正
            /// </remarks>
            public const float minZoomMagnification = 1f;

            /// <summary>
            /// ズーム倍率最大値
            /// </summary>
            /// <remarks>
            /// 22倍は渡される場合があるので、処理内で22.0に補正する
            /// </remarks>
            public const float maxZoomMagnification = 22f;

            /// <summary>
            /// フォーカスポジション最小値
            /// </summary>
            public const float minFocusPosition = 1f;

            /// <summary>
            /// フォーカスポジション最大値
            /// </summary>
            public const float maxFocusPosition = 22f;

            #region プロパティ

            /// <summary>
            /// 本体でのデフォルト音声ch設定
            /// </summary>
            public override StrmAudioChannel defAudioCh
            {
                get
                {
                    // Mk20 defaults to the mix channel; the Mk25 subclass overrides this to CH_1.
                    return StrmAudioChannel.CH_MIX;
                }
            }
            #endregion プロパティ

            #region マシンコマンドシーケンス送信

            /// <summary>
            /// ズームポジション[倍率]再通知要求命令（各ズーム位置に入ったタイミングで通知してくださいとの依頼）の生成
            /// </summary>
            /// <param name="time">周期(msec)</param>
            /// <returns>命令</returns>
            /// <history>
            /// +	2017.10.XX	Ver 2.9		過去バージョンより移管
            /// </history>
            public override string GetZoomNotifyCycleCommand(int time)
            {
                // Example: 500 gives "PIRequest CCSetZoomNotifyCycle 500"; 1, 0 or negative values
                // give null, so callers must treat null as no command to send.
                if (1 >= time)
                {
                    // 1msec以下はオフ
                    return null;
                }
                return "PIRequest CCSetZoomNotifyCycle " + time.ToString();
            }

            /// <summary>
            /// FEから通知された命令からイベント生成の内容を作成する。
            /// </summary>
            /// <param name="cmndType">コマンドタイプ</param>
            /// <param name="param">パラメータ</param>
            /// <param name="commandname">命令発行時にコマンド文字列追加指示</param>
            /// <param name="evString">イベント生成文字列</param>
            /// <returns>BESエラーコード</returns>
            public override BesErrorID CreateEVCommand(StreamingCmndType cmndType, object param, bool commandname, out string evString)
            {
                // evString is null on entry and on every failure; it is set only after the switch
                // has picked a supported command.
                evString = null;
                try
                {
                    // cmd holds the command head with its trailing space or comma and exp the
                    // argument part, so joining them needs no separator.
                    string cmd = null;
                    string exp = null;
                    switch (cmndType)
                    {
                        case StreamingCmndType.ZoomIn:
                            cmd = "PIRequest CCZoom ";
                            exp = "IN";
                            // param must be a boxed float here; a boxed int or null fails the
                            // unboxing cast and ends in the catch. Example: 2.5 gives "PIRequest
                            // CCZoom IN 2.5", while zero or negative sends plain IN.
                            if (0 < (float)param)
                            {
                                exp = exp + " " + ((float)param).ToString();
                            }
                            break;
                        case StreamingCmndType.ZoomOut:
                            cmd = "PIRequest CCZoom ";
                            exp = "OUT";
                            if (0 < (float)param)
                            {
                                exp = exp + " " + ((float)param).ToString();
                            }
                            break;
                        // STOP takes no amount, so param is not read and may be anything,
                        // including null.
                        case StreamingCmndType.ZoomStop:
                            cmd = "PIRequest CCZoom ";
                            exp = "STOP";
                            break;
                        // AutoZoom, GetBacklight and GetGPI carry their whole text in cmd with an
                        // empty exp, so with commandname false they yield an empty string.
                        case StreamingCmndType.AutoZoom:
                            cmd = "PIRequest CCAutoZoom";
                            exp = "";
                            break;

                        case StreamingCmndType.GetBacklight:
                            cmd = "PIRequest CCBacklightSen";
                            exp = "";
                            break;
                        case StreamingCmndType.SetBacklight:
                            cmd = "PIRequest CASetData BL,";
                            // param must be a boxed bool: true gives "PIRequest CASetData BL,ON"
                            // and false gives "PIRequest CASetData BL,OFF".
                            exp = ((bool)param) ? "ON" : "OFF";
                            break;

                        case StreamingCmndType.GetIR:
                            cmd = "PIRequest CAGetData ";
                            exp = "IR";
                            break;
                        case StreamingCmndType.SetIR:
                            cmd = "PIRequest CASetData IR,";
                            // Any value other than On or Off, including unlisted ones, falls to
                            // default and sends AUTO.
                            switch ((StrmIROption)param)
                            {
                                case StrmIROption.Auto:
                                default:
                                    exp = "AUTO";
                                    break;
                                case StrmIROption.On:
                                    exp = "ON";
                                    break;
                                case StrmIROption.Off:
                                    exp = "OFF";
                                    break;
                            }
                            break;

                        case StreamingCmndType.GetAutoExposure:
                            cmd = "PIRequest CAGetData ";
                            exp = "AE-Shift";
                            break;
                        case StreamingCmndType.SetAutoExposure:
                            cmd = "PIRequest CASetData ";
                            // param must be a boxed int; 3 gives "PIRequest CASetData AE-Shift,3".
                            exp = "AE-Shift," + ((int)param).ToString();
                            break;

                        case StreamingCmndType.NearFocus:
                            cmd = "PIRequest CCFocus ";
                            exp = "NEAR";
                            // Focus steps take a boxed int, unlike zoom which takes a float; 0 or
                            // a negative value sends plain NEAR or FAR with no amount.
                            if (0 < (int)param)
                            {
                                exp = exp + " " + ((int)param).ToString();
                            }
                            break;
                        case StreamingCmndType.FarFocus:
                            cmd = "PIRequest CCFocus ";
                            exp = "FAR";
                            if (0 < (int)param)
                            {
                                exp = exp + " " + ((int)param).ToString();
                            }
                            break;
                        case StreamingCmndType.FocusStop:
                            cmd = "PIRequest CCFocus ";
                            exp = "STOP";
                            break;
                        // Auto focus shares the CCFocus head with the manual steps and differs
                        // only in the AF argument.
                        case StreamingCmndType.AutoFocus:
                            cmd = "PIRequest CCFocus ";
                            exp = "AF";
                            break;

                        case StreamingCmndType.GetCamSelect:
                            // Unsupported types throw inside the try, so they are logged and
                            // reported as ErrorGenericElse rather than escaping to the caller.
                            throw new Exception("Cannot support command. / " + cmndType.ToString());
                        case StreamingCmndType.SetCamSelect:
                            cmd = "PIRequest VSStreamingConfig ";
                            // The five streaming settings share the VSStreamingConfig head and
                            // differ only in the key; e.g. camera 2 gives "PIRequest
                            // VSStreamingConfig CAM=2".
                            exp = "CAM=" + ((int)param).ToString();
                            break;

                        case StreamingCmndType.GetAudioSelect:
                            throw new Exception("Cannot support command. / " + cmndType.ToString());
                        case StreamingCmndType.SetAudioSelect:
                            cmd = "PIRequest VSStreamingConfig ";
                            exp = "AOUT=" + ((int)param).ToString();
                            break;

                        case StreamingCmndType.GetBitrate:
                            throw new Exception("Cannot support command. / " + cmndType.ToString());
                        case StreamingCmndType.SetBitrate:
                            cmd = "PIRequest VSStreamingConfig ";
                            exp = "BPS=" + ((int)param).ToString();
                            break;
                        case StreamingCmndType.GetResolution:
                            throw new Exception("Cannot support command. / " + cmndType.ToString());
                        case StreamingCmndType.SetResolution:
                            cmd = "PIRequest VSStreamingConfig ";
                            exp = "RES=" + ((int)param).ToString();
                            break;

                        case StreamingCmndType.GetFramerate:
                            throw new Exception("Cannot support command. / " + cmndType.ToString());
                        case StreamingCmndType.SetFramerate:
                            cmd = "PIRequest VSStreamingConfig ";
                            exp = "FPS=" + ((int)param).ToString();
                            break;

                        case StreamingCmndType.GetEnableChannel:
                            throw new Exception("Cannot support command. / " + cmndType.ToString());

                        // Image enhance is read and written under the Advanced-AE key, the set
                        // form taking a boxed int after a comma.
                        case StreamingCmndType.GetImageEnhance:
                            cmd = "PIRequest CAGetData ";
                            exp = "Advanced-AE";
                            break;
                        case StreamingCmndType.SetImageEnhance:
                            cmd = "PIRequest CASetData ";
                            exp = "Advanced-AE," + ((int)param).ToString();
                            break;

                        case StreamingCmndType.GetEnableAudioChannel:
                            throw new Exception("Cannot support command. / " + cmndType.ToString());
                        case StreamingCmndType.GetOfficerInfo:
                            throw new Exception("Cannot support command. / " + cmndType.ToString());
                        case StreamingCmndType.GetSpdUnit:
                            cmd = "PIRequest CAGetData ";
                            exp = "S-Unit";
                            break;
                        // The target locale is read through the Time key; its reply is split into
                        // area names and time difference in CreateReplyData.
                        case StreamingCmndType.GetTargetLocale:
                            cmd = "PIRequest CAGetData ";
                            exp = "Time";
                            break;
                        case StreamingCmndType.GetGPI:
                            // GetGPI sends a state query whose reply carries the port string that
                            // the GetGPI case in CreateReplyData turns into booleans.
                            cmd = "PIRequest VSGetState";
                            exp = "";
                            break;
                        case StreamingCmndType.GetRadarGun:
                            throw new Exception("Cannot support command. / " + cmndType.ToString());
                        case StreamingCmndType.GetGPIConfig:
                            cmd = "PIRequest CAGetData ";
                            exp = "GPIO";
                            break;
                        case StreamingCmndType.GetGPSConfig:
                            cmd = "PIRequest CAGetData ";
                            exp = "GPSSet";
                            break;
                        case StreamingCmndType.GetRadarGunConfig:
                            cmd = "PIRequest CAGetData ";
                            exp = "RadarGun";
                            break;

                        case StreamingCmndType.GetCameraMode:
                            throw new Exception("Cannot support command. / " + cmndType.ToString());
                        case StreamingCmndType.SetCameraMode:
                            throw new Exception("Cannot support command. / " + cmndType.ToString());

                        case StreamingCmndType.GetRecordingChannel:
                            throw new Exception("Cannot support command. / " + cmndType.ToString());

                        case StreamingCmndType.StartRec:
                            throw new Exception("Cannot support command. / " + cmndType.ToString());
                        case StreamingCmndType.GetStreamingConfig:
                            throw new Exception("Cannot support command. / " + cmndType.ToString());

                        case StreamingCmndType.GetAudioMute:
                            throw new Exception("Cannot support command. / " + cmndType.ToString());

                        case StreamingCmndType.GetCamConnectState:
                            throw new Exception("Cannot support command. / " + cmndType.ToString());
                        case StreamingCmndType.StopRec:
                            throw new Exception("Cannot support command. / " + cmndType.ToString());

                        default:
                            throw new Exception("Cannot support command. / " + cmndType.ToString());
                    }

                    // commandname true returns the full command; false returns only the argument
                    // part, for callers that supply the head themselves.
                    if (commandname)
                    {
                        evString = cmd + exp;
                    }
                    else
                    {
                        evString = exp;
                    }

                    // Success is reported only after evString has been assigned from the chosen
                    // branch.
                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception e)
                {
                    // The exception message is logged as a streaming event and the method returns
                    // an error code instead of rethrowing; evString is reset to null.
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message), false);
                    evString = null;
                    return BesErrorID.ErrorGenericElse;
                }
            }

            /// <summary>
            /// ドアオープン判定用コマンド作成
            /// </summary>
            /// <param name="evString">イベント生成文字列</param>
            /// <returns>BESエラーコード</returns>
            /// <history>
            /// +	2017.10.XX	Ver 2.9		新規作成
            /// </history>
            public override BesErrorID CreateChkLidOpen(out string evString)
            {
                evString = null;
                try
                {
                    // The lid check is sent as a recorder status query with no argument, and the
                    // same fixed text is returned on every call.
                    evString = "PIRequest VSGetRecorderStatus";
                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message), false);
                    evString = null;
                    return BesErrorID.ErrorGenericElse;
                }
            }

            #endregion マシンコマンドシーケンス送信

            #region データ変換

            /// <summary>
            /// ズーム倍率の補正を行う。
            /// </summary>
            /// <param name="value">ズーム倍率</param>
            /// <param name="shift">変化値</param>
            /// <param name="adjust">要求値補正(true　有り、false　無し)</param>
            /// <returns>補正後のズーム倍率</returns>
            /// <history>
            /// +	2017.10.XX	Ver 2.9		過去バージョンより移管
            /// </history>
            public override float ModifyZoomMagnification(float value, float shift, bool adjust)
            {
                // Without adjust the shift is added as is and the sum clamped, e.g. 21 + 3 gives
                // 22 and 0.5 + 0 gives 1.
                if (false == adjust)
                {
                    return CheckZoomMagnification(value + shift);
                }

                // 倍率を3倍,5倍,10倍で変化量を補正する。
                value = CheckZoomMagnification(value);
                // The band is chosen from the clamped starting value only, so a step that crosses
                // 3, 5 or 10 still uses the starting band's factor. Example: value 4, shift 1
                // gives 4.4; value 12, shift -1 gives 10; value 0 is first raised to 1, so shift 1
                // gives 1.2.
                if (3f > value)
                {
                    value = value + (shift * 0.2f);
                }
                else if (5f > value)
                {
                    value = value + (shift * 0.4f);
                }
                else if (10f > value)
                {
                    value = value + (shift * 1f);
                }
                else
                {
                    // At 10 and above a unit shift moves two steps, the coarsest band, so higher
                    // magnifications change fastest.
                    value = value + (shift * 2f);
                }

                // The final clamp keeps the result within 1 to 22; e.g. 21.5 with shift 1 in the
                // top band gives 23.5, returned as 22.
                return CheckZoomMagnification(value);
            }

            /// <summary>
            /// ズーム倍率の値チェックを行う。
            /// </summary>
            /// <param name="value">送信値</param>
            /// <returns>補正後のズーム倍率</returns>
            /// <history>
            /// 2017.10.XX	Ver 2.9		過去バージョンより移管
            /// 2018.10.02	Ver 2.10	SPF増分機対応
            /// </history>
            public override float CheckZoomMagnification(float value)
            {
                // Clamps to the inclusive range 1 to 22; values inside are returned unchanged, so
                // 0 becomes 1 and 30 becomes 22.
                if (minZoomMagnification > value) return minZoomMagnification;
                if (maxZoomMagnification < value) return maxZoomMagnification;

                return value;
            }

            /// <summary>
            /// フォーカスポジションの値チェックを行う。
            /// </summary>
            /// <param name="value">送信値</param>
            /// <returns>補正後のフォーカスポジション</returns>
            /// <history>
            /// 2017.10.XX	Ver 2.9		過去バージョンより移管
            /// 2018.10.02	Ver 2.10	SPF増分機対応
            /// </history>
            public override float CheckFocusPosition(float value)
            {
                // Same clamp as zoom but with its own constants, also 1 and 22, so 0 becomes 1 and
                // 25 becomes 22.
                if (minFocusPosition > value) return minFocusPosition;
                if (maxFocusPosition < value) return maxFocusPosition;

                return value;
            }

            #endregion データ変換

            /// <summary>
            /// 返信データ作成処理
            /// </summary>
            /// <param name="type">コマンドタイプ</param>
            /// <param name="commandParam">コマンドパラメータ</param>
            /// <param name="response">返信データ</param>
            /// <remarks>
            /// TOとFROMのイベント書式がMk.20とMk.25で異なるため、Mk.25で作成方法を変更する
            /// </remarks>
            /// <returns>ストリーミングサーバからの返信データ</returns>
            /// <history>
            /// 2019.06.07	Ver 2.9.32	BA-2069　BES-VPUが終了していなければ再度起動する対応
            /// </history>
            public override object CreateReplyData(StreamingCmndType type, object commandParam, string[] response)
            {
                // param stays null for command types with no reply handling, so a null result
                // means either nothing to notify or a failed parse; only the failure is logged.
                object param = null;
                try
                {
                    switch (type)
                    {
                        #region マシンコマンドシーケンス戻り

                        case StreamingCmndType.GetBacklight:
                            {
                                // PIReport BL,ON,OK
                                StreamingNotify.ParamBacklight pBL = new StreamingNotify.ParamBacklight();
                                // Here response is already a token array; token 1 equal to "ON"
                                // means on and any other text means off.
                                pBL.sw = ("ON" == response[1]);
                                param = new StreamingNotify.Parameter() { type = StreamingCmndType.ChgBacklight, cmdParam = pBL };
                            }
                            break;

                        case StreamingCmndType.GetIR:
                            {
                                // PIReport IR,0,OK
                                string[] sptmp = response[0].Split(',');

                                // Token 0 is split on commas and its second field converted; a
                                // value VPUStringToEnum rejects throws, and the method then
                                // returns null.
                                FESDK.IROption irOpt = FESDK.IROption.Auto;
                                if (false == FESDK.Utility.VPUStringToEnum(sptmp[1], ref irOpt)) throw new Exception("Cannot convert from vpu string to enumerate define.");

                                StreamingNotify.ParamIR pIR = new StreamingNotify.ParamIR();
                                // The FESDK option goes through another ConvertFEData overload on
                                // the base class to become the streaming value carried by the
                                // ChgIR notification.
                                pIR.option = VPUCommand.ConvertFEData(irOpt);
                                param = new StreamingNotify.Parameter() { type = StreamingCmndType.ChgIR, cmdParam = pIR };
                            }
                            break;
                        case StreamingCmndType.GetAutoExposure:
                            {
                                // PIReport AE–Shift,0,OK
                                string[] sptmp = response[0].Split(',');

                                int opt = 0;
                                // The second field must parse as an int; otherwise the case throws
                                // into the catch and no notification is produced.
                                if (false == int.TryParse(sptmp[1], out opt)) throw new Exception("Cannot convert from vpu string to enumerate define.");

                                StreamingNotify.ParamAutoExposure pAE = new StreamingNotify.ParamAutoExposure();
                                pAE.shift = VPUCommand.ConvertFEData(opt);
                                param = new StreamingNotify.Parameter() { type = StreamingCmndType.ChgAutoExposure, cmdParam = pAE };
                            }
                            break;

                        case StreamingCmndType.SetCamSelect:
                            {
                                StreamingNotify.ParamCameraSelect pCS = new StreamingNotify.ParamCameraSelect();
                                // The Set cases read nothing from response; each builds its Chg
                                // notification from commandParam as passed in, which must unbox to
                                // the Strm type named in the cast.
                                pCS.channel = (StrmVideoChannel)commandParam;
                                param = new StreamingNotify.Parameter() { type = StreamingCmndType.ChgCameraSelect, cmdParam = pCS };
                            }
                            break;

                        case StreamingCmndType.SetAudioSelect:
                            {
                                StreamingNotify.ParamAudioSelect pAS = new StreamingNotify.ParamAudioSelect();
                                pAS.channel = (StrmAudioChannel)commandParam;
                                param = new StreamingNotify.Parameter() { type = StreamingCmndType.ChgAudioSelect, cmdParam = pAS };
                            }
                            break;

                        case StreamingCmndType.SetBitrate:
                            {
                                StreamingNotify.ParamBitrate pBR = new StreamingNotify.ParamBitrate();
                                pBR.rate = (StrmBitrate)commandParam;
                                param = new StreamingNotify.Parameter() { type = StreamingCmndType.ChgBitrate, cmdParam = pBR };
                            }
                            break;

                        case StreamingCmndType.SetResolution:
                            {
                                StreamingNotify.ParamResolution pRS = new StreamingNotify.ParamResolution();
                                pRS.rslt = (StrmResolution)commandParam;
                                param = new StreamingNotify.Parameter() { type = StreamingCmndType.ChgResolution, cmdParam = pRS };
                            }
                            break;

                        case StreamingCmndType.SetFramerate:
                            {
                                StreamingNotify.ParamFramerate pFR = new StreamingNotify.ParamFramerate();
                                pFR.rate = (StrmFramerate)commandParam;
                                param = new StreamingNotify.Parameter() { type = StreamingCmndType.ChgFrameRate, cmdParam = pFR };
                            }
                            break;

                        case StreamingCmndType.GetImageEnhance:
                            {
                                // PIReport CAGetData,0,OK
                                string[] sptmp = response[0].Split(',');
                                int opt = 0;
                                // Same field layout as auto exposure: the second comma field of
                                // token 0 is parsed as an int.
                                if (false == int.TryParse(sptmp[1], out opt)) throw new Exception("Cannot convert from vpu string to enumerate define.");

                                StreamingNotify.ParamImageEnhance pIE = new StreamingNotify.ParamImageEnhance();
                                // The stream id is fixed to ID_MAIN regardless of what the reply
                                // contains.
                                pIE.id = StrmStreamingID.ID_MAIN;
                                pIE.ieshift = VPUCommand.ConvertFEDataIEShift(opt);
                                param = new StreamingNotify.Parameter() { type = StreamingCmndType.ChgImageEnhance, cmdParam = pIE };
                            }
                            break;

                        case StreamingCmndType.GetSpdUnit:
                            {
                                // PIReport CAGetData,0,OK
                                string[] sptmp = response[0].Split(',');

                                FESDK.SpeedUnit unit = FESDK.SpeedUnit.MPH;
                                // The unit then goes through ConvertFEData(SpeedUnit) above, so a
                                // unit other than MPH or KPH throws and the method returns null.
                                if (false == FESDK.Utility.VPUStringToEnum(sptmp[1], ref unit)) throw new Exception("Cannot convert from vpu string to enumerate define.");

                                StreamingNotify.ParamSpeedUnit SU = new StreamingNotify.ParamSpeedUnit();
                                SU.unit = VPUCommand.ConvertFEData(unit);
                                param = new StreamingNotify.Parameter() { type = StreamingCmndType.ChgSpeedUnit, cmdParam = SU };
                            }
                            break;

                        case StreamingCmndType.GetTargetLocale:
                            {
                                // PIReport CAGetData,0,Time:MST,MountainStandardTime,-7:00,OK
                                string[] sptmp = response[0].Split('\x0001');
                                // The reply is first split on the 0x01 control character; the
                                // second segment is then split on commas, and fields 1 to 3 give
                                // the short area name, long area name and time difference.
                                sptmp = sptmp[1].Split(',');

                                StreamingNotify.ParamTargetLocale TL = new StreamingNotify.ParamTargetLocale();
                                TL.shortAreaName = sptmp[1];
                                TL.longAreaName = sptmp[2];
                                TL.timeDifference = sptmp[3];
                                param = new StreamingNotify.Parameter() { type = StreamingCmndType.ChgTargetLocale, cmdParam = TL };
                            }
                            break;

                        case StreamingCmndType.GetGPI:
                            {
                                // PIReport VSGetState,0,OK,1000000,"Magic lamp ON "
                                bool[] convPort = new bool[response[2].Length];
                                // Each character of token 2 is one port: '0' is off and any other
                                // character is on, so "1000000" gives seven ports with only the
                                // first on.
                                for (int i = 0; i < response[2].Length; i++)
                                {
                                    convPort[i] = ('0' == response[2][i]) ? false : true;
                                }
                                StreamingNotify.ParamGPI pGPI = new StreamingNotify.ParamGPI();
                                pGPI.port = convPort;
                                param = new StreamingNotify.Parameter() { type = StreamingCmndType.ChgGPI, cmdParam = pGPI };
                            }
                            break;

                        case StreamingCmndType.GetGPIConfig:
                            {
                                // PIReport CAGetData,0,GPIO:ON,10:AUTO,ACT,REC,DSP,"LIGHT ",EVT,DSP,"Video ",PRT,DSP,"P ",PRT,DSP,"A ",ACT,DSP,"C ",ACT,DSP,"T ",CTC,DSP,"C ",ACT,DSP,"R ",ACT,DSP,"0 ",ACT,DSP,"0 ",ACT,DSP,"AutoU ",SPD,AAA,"      ",OK
                                string[] sptmp = response[0].Split('\x0001');
                                // Only the first 0x01-delimited segment is used; field 1 is the
                                // enable flag, compared with "ON", and field 2 the channel count.
                                sptmp = sptmp[0].Split(',');
                                bool frame_enable;
                                // int.Parse throws on a non-numeric count, which ends in the catch
                                // and a null result.
                                int maxCh = int.Parse(sptmp[2]);
                                frame_enable = (sptmp[1] == "ON");
                                string[] name = null;
                                if (0 < maxCh)
                                {
                                    name = new string[maxCh];
                                    for (int ch = 0; ch < maxCh; ch++)
                                    {
                                        // Each channel takes six comma fields starting at field 3,
                                        // and the name is the fourth of them, at index ch*6+6;
                                        // channel 0 reads index 6 and channel 1 index 12. A reply
                                        // shorter than the count implies throws an index error and
                                        // yields null.
                                        name[ch] = sptmp[(ch * 6) + 3 + 3];
                                    }
                                }

                                StreamingNotify.ParamGPIConfig pGPIConfig = new StreamingNotify.ParamGPIConfig();
                                pGPIConfig.enable = frame_enable;
                                pGPIConfig.namelist = name;
                                param = new StreamingNotify.Parameter() { type = StreamingCmndType.ChgGPIConfig, cmdParam = pGPIConfig };
                            }
                            break;

                        case StreamingCmndType.GetGPSConfig:
                            {
                                // PIReport CAGetData,0,GPSSet:0000(0000:not initialized/0001:fine/0002:error/0003:off),OK
                                string[] sptmp = response[0].Split('\x0001');
                                // The GPS state comes from the third 0x01 segment, second comma
                                // field, and must be a value VPUStringToEnum accepts for
                                // ConnectState.
                                sptmp = sptmp[2].Split(',');

                                FESDK.ConnectState state = FESDK.ConnectState.Off;
                                if (false == FESDK.Utility.VPUStringToEnum(sptmp[1], ref state)) throw new Exception("Cannot convert from vpu string to enumerate define.");

                                StreamingNotify.ParamGPSConfig pGPSConfig = new StreamingNotify.ParamGPSConfig();
                                pGPSConfig.enable = VPUCommand.ConvertFEData(state);
                                param = new StreamingNotify.Parameter() { type = StreamingCmndType.ChgGPSConfig, cmdParam = pGPSConfig };
                            }
                            break;

                        case StreamingCmndType.GetRadarGunConfig:
                            {
                                // PIReport CAGetData,0,RaderGun::NotUse(NotUse, NotConnect, Connect),MstA=30
                                string[] texts = response[0].Split('\x0001');
                                FESDK.ConnectState state = FESDK.ConnectState.Off;
                                // The radar state comes from the fifth 0x01 segment, second comma
                                // field; fewer segments throw an index error and the method
                                // returns null.
                                if (false == FESDK.Utility.VPUStringToEnum(texts[4].Split(',')[1], ref state)) throw new Exception("Cannot convert from vpu string to enumerate define.");

                                StreamingNotify.ParamRadarGunConfig pRadarGunConfig = new StreamingNotify.ParamRadarGunConfig();
                                pRadarGunConfig.enable = VPUCommand.ConvertFEData(state);
                                param = new StreamingNotify.Parameter() { type = StreamingCmndType.ChgRadarGunConfig, cmdParam = pRadarGunConfig };
                            }
                            break;

						#endregion マシンコマンドシーケンス戻り
                        // These types and any unlisted type produce no notification and return
                        // null without logging.
                        case StreamingCmndType.SetBacklight:
                        case StreamingCmndType.SetIR:
                        case StreamingCmndType.GetAudioSelect:
                        case StreamingCmndType.GetBitrate:
                        case StreamingCmndType.GetResolution:
                        case StreamingCmndType.GetFramerate:
                        case StreamingCmndType.GetEnableChannel:
                        case StreamingCmndType.SetImageEnhance:
                        case StreamingCmndType.GetEnableAudioChannel:
                        case StreamingCmndType.GetOfficerInfo:
                        case StreamingCmndType.GetOperationUser:
                        case StreamingCmndType.GetTargetStatus:
                        case StreamingCmndType.GetRadarGun:
                        default:
                            break;
                    }

                    return param;
                }
                catch (Exception e)
                {
                    // Parse failures, bad casts and index errors are logged under the same
                    // streaming exception key used by CreateEVCommand.
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message), false);
                    return null;
                }
            }
        }

        /// <summary>
        /// VPUコマンド定義 Mk-25
        /// </summary>
        /// <history>
        /// +	2012.XX.XX	Ver 2.6		新規作成
        /// -	2017.10.XX	Ver 2.9		過去バージョンより移管
        /// </history>
        [Obfuscation(Exclude = false, Feature = "-constants")]
        protected partial class VPUCommandMk25 : VPUCommandMk20
        {
            /// <summary>
            /// VPU接続（通常タイプ）
            /// </summary>
            private bool isVpu;

            #region プロパティ

            /// <summary>
            /// 本体でのデフォルト音声ch設定
            /// </summary>
            /// <remarks>
            /// 本体での音声デフォルトch設定
            /// 応答が返ってくるのが遅いので、マイクインをデフォルトにしてみる
            /// </remarks>
            public override StrmAudioChannel defAudioCh
            {
                get
                {
                    // Mk25 defaults to CH_1 instead of the mix channel used by Mk20.
                    return StrmAudioChannel.CH_1;
                }
            }

            /// <summary>
            /// VPU接続（通常タイプ）
            /// </summary>
            public bool isVPU
            {
                // Backs directly onto isVpu, which stays false until set.
                get { return isVpu; }
                set { isVpu = value; }
            }
            #endregion プロパティ

            #region マシンコマンドシーケンス送信

            /// <summary>
            /// FEから通知された命令からイベント生成の内容を作成する。
            /// </summary>
            /// <param name="cmndType">コマンドタイプ</param>
            /// <param name="param">パラメータ</param>
            /// <param name="commandname">命令発行時にコマンド文字列追加指示</param>
            /// <param name="evString">イベント生成文字列</param>
            /// <returns>BESエラーコード</returns>
            public override BesErrorID CreateEVCommand(StreamingCmndType cmndType, object param, bool commandname, out string evString)
            {
                string dummy;
                // Forwards to the overload with an extra out string and drops that second output,
                // so callers of this four-argument form get that overload's error code and
                // evString.
                return CreateEVCommand(cmndType, param, commandname, out evString, out dummy);
            }
            #endregion マシンコマンドシーケンス送信
        }
    }
}
