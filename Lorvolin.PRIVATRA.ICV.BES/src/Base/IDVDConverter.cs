/*
 * Declares a disposable contract for writing AV files to DVD: initialize with an application name,
 * list the drives and open one, then inspect the media and lock or eject it. The caller hands over
 * the movie list and starts the conversion, with progress reported through
 * ManagerWorkingProgressHandler callbacks. Results come back as BesErrorID codes, and drive errors
 * are exposed as a byte array through deviceError.
 */
using System;
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    public interface IDVDConverter : IDisposable
    {
        /// <summary>
        /// エラーデバイスリスト
        /// </summary>
        byte[] deviceError { get; }

        // 必須
        BesErrorID Initialize(string applicationName);
        BesErrorID Uninitialize();

        // ドライブ
        BesErrorID EnumDeviceInfoList(out List<DVDBurnDeviceInformation> list, ManagerWorkingProgressHandler working);

        BesErrorID EnumDeviceCancel();
        BesErrorID DeviceOpen(int currentDeviceId);
        BesErrorID DeviceClose();
        BesErrorID GetDeviceStatus(out DVDBurnDeviceState state);

        // メディア
        BesErrorID LockMedia(bool mediaLock);
        BesErrorID EjectMedia();
        BesErrorID GetMediaInformation(out DVDBurnMediaInformation information);
        BesErrorID GetMediaStatus(out DVDBurnMediaState state, out UInt64 capacity);

        //AVDVD書き込み
        BesErrorID StartConvertFromAvToDVD(DVDBurnInfo info, ManagerWorkingProgressHandler working);

        BesErrorID StartConvertFromAvToDVDMulti(DVDBurnInfo info, ManagerWorkingProgressHandler working);

        BesErrorID SetMovieList(List<DVDBurnMovieInfo> AVFiles);

        //言語設定
        BesErrorID SetErrorLanguage(int i);
    }
}
