/*
 * Runs the client side of a remote update session over one TCP connection. Init creates the
 * connection object, and Start then connects, registers TcpReceiveData as the receive callback and
 * blocks on waitEvent. The callback turns each incoming RemoteUpdatePack into
 * RemoteUpdateArgsForClient, passes them to the caller's handler by ref, and sends the resulting
 * args back as a reply. It sets waitEvent when the connection ends, when a terminal result arrives
 * or when handling fails, and Start's finally then closes everything, so Init must be repeated
 * before the next Start. DeleteDirectoryFile and DecompressFile are separate file helpers for the
 * install folder.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Timers;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.NETWORK;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using Lorvolin.PRIVATRA.ICV.COMMON;
namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    /// <summary>
    /// Remote Update
    /// BEC Class
    /// </summary>
    internal class RemoteUpdateBEClient : BesDisposable, IRemoteUpdateBEClient
    {
        /// <summary>
        /// Appended to the stripped package name in DecompressFile before unzipping; nothing in
        /// this class assigns it another value.
        /// </summary>
        private string extName = string.Empty;

        private static string updateListFileName = "UpdateList.xml";

        /// <summary>
        /// TCpCoM
        /// </summary>
        protected ITcpCom tcpCom;

        /// <summary>
        /// Handler
        /// </summary>
        protected RemoteUpdateHandler handler;

        /// <summary>
        /// download file
        /// </summary>
        protected string downloadfile;

        /// <summary>
        /// receive wait event
        /// </summary>
        protected ManualResetEvent waitEvent = new ManualResetEvent(true);

        /// <summary>
        /// Element type DeleteDirectoryFile expects in its list from index 2 on; only fileName is
        /// compared there.
        /// </summary>
        private struct UpdateFileStruct
        {
            public string fileName;
            public uint fileVersion;
        }

        /// <summary>
        /// Initialize
        /// </summary>
        /// <param name="hostName"></param>
        /// <param name="portNumber"></param>
        /// <returns></returns>
        public BesErrorID Init(string hostName, int portNumber)
        {
            //object dispose except check
            ThrowDisposeExcept();

            //parameter check
            if ((hostName == null) || (portNumber <0))
            {
                // A null host or a negative port is rejected, but port 0 passes this check.
                BesOutputLog.OutputError("hostname/portNumber Invalid Parameter");
                return BesErrorID.ErrorGenericParam;
            }

            // Init refuses to run while a connection object exists; Start's finally and Stop both
            // null it, so Init can run again after a session.
            if (tcpCom != null)
            {
                BesOutputLog.OutputError("TCP Com already create");
                return BesErrorID.ErrorNet;
            }

            tcpCom = CreateNetworkInstance.CreateTcpCom(hostName, portNumber);
            if (tcpCom == null)
            {
                BesOutputLog.OutputError("TCP Com create error");
                return BesErrorID.ErrorNet;
            }

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// start Listener
        /// </summary>
        /// <returns></returns>
        public BesErrorID Start(string instPath, RemoteUpdateHandler handler)
        {
            //object dispose except check
            ThrowDisposeExcept();

            //return varible
            BesErrorID errorID = BesErrorID.ErrorSuccess;

            // Covers the whole session, including the blocking wait, so every exit goes through
            // the finally teardown below.
            try
            {
                //parameters check
                this.handler = handler;
                tcpCom.TempPath = instPath + (instPath.EndsWith("\\") ? string.Empty : "\\");

                //connect

                if (!tcpCom.Connected)
                {
                    // A failed Connect only aborts the session if the connection is still not open
                    // afterwards.
                    errorID = BesErrorUtl.ConvertID(tcpCom.Connect());
                    if ((errorID != BesErrorID.ErrorSuccess) && (!tcpCom.Connected))
                    {
                        BesOutputLog.OutputError("connect error");
                        throw new Exception("connect error");
                    }
                }

                // A fresh non-signaled event, so the wait below blocks without timeout until
                // TcpReceiveData calls Set.
                waitEvent = new ManualResetEvent(false);
                //start receieve data
                errorID = BesErrorUtl.ConvertID(tcpCom.StartReceive(TcpReceiveData));
                if (errorID != BesErrorID.ErrorSuccess)
                {
                    // tcpCom is nulled before the throw, so the catch maps this failure to
                    // ErrorNetConnect rather than ErrorFileStandby.
                    if (tcpCom.Connected)
                    {
                        tcpCom.Close();
                        tcpCom.Dispose();
                        tcpCom = null;//クローズしてnullに
                    }
                    BesOutputLog.OutputError("Start Receive Error");
                    throw new Exception("Start Receive Error");
                }

                //wait rev
                waitEvent.WaitOne(-1, false);
            }
            catch (Exception err)
            {
                // An exception with no live connection left becomes ErrorNetConnect, and any other
                // exception becomes ErrorFileStandby. A session released normally by waitEvent
                // keeps the ErrorSuccess from StartReceive.
                if (tcpCom == null || !tcpCom.Connected)
                {
                    errorID = BesErrorID.ErrorNetConnect;
                }
                else
                {
                    errorID = BesErrorID.ErrorFileStandby;
                }
                BesOutputLog.OutputError(err.Message);
            }
            finally
            {
                // Runs on success and failure alike, closing the event and the connection so the
                // object is left ready for a new Init.
                waitEvent.Close();
                //com stop at error
                if (tcpCom != null)
                {
                    tcpCom.Close();
                    tcpCom.Dispose();
                    tcpCom = null;
                }
            }


            return errorID;
        }

        /// <summary>
        /// receive handle
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TcpReceiveData(object sender, ReceiveNetEventArgs e)
        {
            // Null args are handled as the end of the connection: tear down and release the Start
            // call waiting on waitEvent.
            if (e == null)
            {
                tcpCom.Close();
                tcpCom.Dispose();
                tcpCom = null;
                waitEvent.Set();
                return;
            }


            try
            {
                RemoteUpdatePack data = new RemoteUpdatePack();

                 SendDataPack sendData = null;

                String localfolder = string.Empty;

                RemoteUpdateArgs args = null;

                // A DataObject of any other type throws InvalidCastException, which goes to the
                // catch below and ends the session.
                data = (RemoteUpdatePack)e.DataPack.DataObject;

                String filepath = e.FilePath;

                Int32 size = (int)e.Size;

                // A non-empty FilePath means the message came with a file, so the handler gets the
                // path together with the pack's version and result.
                if (!String.IsNullOrEmpty(filepath))
                {
                    args = new RemoteUpdateArgsForClient(filepath, data.Version,data.Result);

                    if (handler != null)
                    {
                        // Args is passed by ref, so the reply below is built from whatever args
                        // the handler leaves behind, which may be a replacement object.
                        handler(sender, ref args);
                    }

                    //ダウンロードOKのレスポンス
                    sendData = new SendDataPack(SendDataPack.NORMAL_DATA, 1, new RemoteUpdatePack(args));
                    // Skips the reply if Stop or another callback has already released the
                    // connection.
                    if (tcpCom != null)
                    {
                        tcpCom.SendData(ref sendData, false, null);
                    }
                }
                else if (data.IsSendResult())
                {
                    // Result-only message: the handler sees just the server's result code.
                    args = new RemoteUpdateArgsForClient(data.Result);

                    if (handler != null)
                    {
                        handler(sender, ref args);
                    }
                    //ダウンロードOKのレスポンス
                    sendData = new SendDataPack(SendDataPack.NORMAL_DATA, 1, new RemoteUpdatePack(args));
                    if (tcpCom != null)
                    {
                        tcpCom.SendData(ref sendData, false, null);
                    }
                    // The session ends only when a handler is set and the result after the handler
                    // ran is VersionLateAlready, NetworkError or VersionUpSuccess. Any other
                    // result keeps the connection open for further messages.
                    if (handler != null && (ULErrorID.VersionLateAlready == args.UpdateResult || ULErrorID.NetworkError == args.UpdateResult || ULErrorID.VersionUpSuccess == args.UpdateResult))
                    {
                        tcpCom.Close();
                        tcpCom.Dispose();
                        tcpCom = null;
                        waitEvent.Set();
                    }
                }
                else
                {
                    // Any other pack gives the handler empty args, and the client still answers
                    // with a reply.
                    args = new RemoteUpdateArgsForClient();

                    if (handler != null)
                    {
                        handler(sender, ref args);
                    }

                    //ダウンロードOKのレスポンス
                    sendData = new SendDataPack(SendDataPack.NORMAL_DATA, 1, new RemoteUpdatePack(args));
                    if (tcpCom != null)
                    {
                        tcpCom.SendData(ref sendData, false, null);
                    }
                }
            }
            catch (Exception err)
            {
                // Each teardown step has its own try, so a failing Close still lets Dispose, the
                // nulling and the Set run. Start then returns the ErrorSuccess it already held.
                if (tcpCom != null)
                {
                    try { tcpCom.Close(); }
                    catch { }
                    try { tcpCom.Dispose(); }
                    catch { }
                    tcpCom = null;
                }
                // Guarded so that an event already closed by Start's finally cannot raise an
                // exception out of the callback.
                try { waitEvent.Set(); }
                catch { }
                BesOutputLog.OutputError(err.Message);
            }
        }

        /// <summary>
        /// close and dispose the TCP object
        /// </summary>
        /// <returns></returns>
        public BesErrorID Stop()
        {
            //object dispose except check
            ThrowDisposeExcept();

            // Close errors are swallowed and success is always returned; Stop does not set
            // waitEvent itself.
            if (tcpCom != null)
            {
                try
                {
                    tcpCom.Close();
                    tcpCom.Dispose();
                    tcpCom = null;
                }
                catch
                {
                }
            }

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        /// <returns></returns>
        protected override bool Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    // Disposes only managed state; a finalizer-path call does nothing.
                    Stop();
                }
            }
            catch (Exception)
            {
                throw new Exception("The method or operation is not implemented.");
            }
            return true;
        }

        /// <summary>
        /// 該当フォルダ直下のファイル削除
        /// ただし、UpdateList.xmlに記載してあるもの以外
        /// </summary>
        /// <param name="delFilePath">削除対象ディレクトリ</param>
        /// <param name="xmlArrayList">UpdateListの記載内容</param>
        public BesErrorID DeleteDirectoryFile(string delFilePath, ArrayList xmlArrayList)
        {
            // Called outside the try, so a missing directory raises its exception to the caller.
            // Subdirectories are not touched.
            string[] fileName = Directory.GetFiles(delFilePath, "*", SearchOption.TopDirectoryOnly);
            string StrFileName = string.Empty;
            UpdateFileStruct tempUpdateFile = new UpdateFileStruct();

            try
            {
                //UpdateList.xml以外のファイルを削除
                for (Int32 i = 0; i < fileName.Length; i++)
                {
                    //ファイル名のみ
                    StrFileName = System.IO.Path.GetFileName(fileName[i]);
                    bool listed = false;

                    // The first two list entries are never compared, and only entries from index 2
                    // on count as kept files. An entry that is not an UpdateFileStruct throws at
                    // the cast, which ends the whole loop and leaves the remaining files
                    // untouched.
                    for (Int32 j = 2; j < xmlArrayList.Count; j++)
                    {
                        //构造体裏のデータを置いての処理をする
                        tempUpdateFile = (UpdateFileStruct)xmlArrayList[j];
                        // Exact, case-sensitive match on the bare file name, so "A.dll" in the
                        // list does not protect "a.dll" on disk.
                        if (StrFileName == tempUpdateFile.fileName)
                        {
                            listed = true;
                        }
                    }

                    if (!listed)
                    {
                        //ファイル削除
                        File.Delete(fileName[i]);
                    }

                }
            }
            catch
            {
            }

            // Returns success even when the loop stopped early on an exception.
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// Decompress the update package
        /// </summary>
        /// <param name="instPath">The update package path</param>
        public BesErrorID DecompressFile(string instPath)
        {
            BesErrorID retId = BesErrorID.ErrorSuccess;
            int index = 0;
            string newFilename = string.Empty;
            string interFilename = string.Empty;
            // Only fileName[0] is processed. An empty directory throws IndexOutOfRangeException
            // inside the try and yields ErrorFileStandby; with several files, which one comes
            // first depends on the file system.
            string[] fileName = Directory.GetFiles(instPath, "*", SearchOption.TopDirectoryOnly);

            try
            {
                //文件名取得
                interFilename = Path.GetFileName(fileName[0]);

                //.revpackがないファイル名取得
                index = interFilename.LastIndexOf(".");
                // Strips the last extension: "pkg.revpack" gives index 3 and removes 8 characters,
                // leaving "pkg". A name with no dot gives index -1, Remove throws, and the result
                // is ErrorFileStandby.
                interFilename = interFilename.Remove(index, Path.GetExtension(interFilename).Length);

                // The package is renamed, not copied, so the original name no longer exists after
                // this step.
                newFilename = Path.Combine(instPath, interFilename + extName);
                //拡張子を.msi.interimにする
                File.Move(fileName[0], newFilename);

                //unzip
                if (MGZip.Decompress(newFilename, instPath))
                {
                    //刪除压缩文件
                    File.Delete(newFilename);
                }
                else
                {
                    // When decompression fails, the renamed archive is left in place and the
                    // failure is reported as ErrorFileStandby.
                    retId = BesErrorID.ErrorFileStandby;
                }
            }
            catch
            {
                retId = BesErrorID.ErrorFileStandby;
            }



            return retId;
        }
    }
}
