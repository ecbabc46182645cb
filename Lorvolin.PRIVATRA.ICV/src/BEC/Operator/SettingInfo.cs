/*
 * Holds initial settings: parent window handle, user and system IDs, display size, status, folder,
 * stream number, file and log lists, classify tags, free-field details, the read-only mode and
 * Azure proxy choices. Every property is a plain get/set over its private field with no validation
 * or side effects, so values are read back exactly as assigned. The list fields have no
 * initializers, so Files, Logs and ClassifyTags stay null until a caller assigns them; Handle
 * starts as IntPtr.Zero and Folder as an empty string. The two buffering values are public fields
 * rather than properties.
 */
using System;
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using static Lorvolin.PRIVATRA.ICV.APFW.Util.DrawUtil;

namespace Lorvolin.PRIVATRA.ICV.BEC.Operator
{
    /// <summary>
    /// 初期設定情報
    /// </summary>
    public class SettingInfo
    {
        /// <summary>
        /// 親ハンドル
        /// </summary>
        private IntPtr handle = IntPtr.Zero;

        /// <summary>
        /// ユーザID
        /// </summary>
        private int userID;

        /// <summary>
        /// システムID
        /// </summary>
        private int sysID;

        /// <summary>
        /// 横幅
        /// </summary>
        private int width;

        /// <summary>
        /// 高さ
        /// </summary>
        private int height;

        /// <summary>
        /// ステータス
        /// </summary>
        private int status;

        /// <summary>
        /// 番組フォルダ
        /// </summary>
        private string folder = string.Empty;

        /// <summary>
        /// ストリーム番号
        /// </summary>
        private int streamNo;

        /// <summary>
        /// ファイル情報
        /// </summary>
        private List<StreamFiles> files;

        /// <summary>
        /// 操作ログ情報
        /// </summary>
        private List<OpeLogInfo> logs;

        /// <summary>
        /// 分類タグ情報
        /// </summary>
        private List<string> classifyTags;

        // 拡張項目
        /// <summary>
        /// 経歴詳細情報
        /// </summary>
        private FreeFieldResult.FreeFieldDetailInfo freeFieldInfo;

        #region V2.1対策_NAS共有のバッチ版（Bwc2）と共生用単体版向けにモード
        // V2.1対策_NAS共有のバッチ版（Bwc2）と共生用単体版向けにモードを
        // 　　　　　　　　　　　　　　　　　　　　　　集約フレームワークから引数に渡す
        /// <summary>
        /// 読み込みのみのモード（false を指定した場合、編集は可能ですが、最終的にファイ
        ///    　　　　　ストレージの使用レベルによってはエラーが発生することがあります。）
        /// </summary>
        private bool readOnly;
        #endregion
        
            
        /// <summary>
        /// Azureプロキシを使用するか
        /// </summary>
        private bool useAzureProxyServer;

        /// <summary>
        /// Proxy host, port and buffering settings; null until assigned, and nothing here ties it
        /// to UseAzureProxyServer, so the flag and this object are set independently.
        /// </summary>
        private AzureProxyInfo apsinfo;

        //V2.6.0.0 スナップショット編集履歴保存
        private ImageSize? bwcSnapshotImageSize;

        //V2.7.0.0 Azure仮対策
        public string bufferingOnOffNoAPS;
        /// <summary>
        /// Together with bufferingOnOffNoAPS, mirrors the bufferingOnOff and bufferingTime pair of
        /// AzureProxyInfo, a string switch and an int time, but is kept directly on the settings;
        /// no unit is fixed here.
        /// </summary>
        public int bufferingTimeNoAPS;

        /// <summary>
        /// IntPtr.Zero until a caller stores a parent handle; the value is kept as given, with no
        /// check that it refers to a live window.
        /// </summary>
        public IntPtr Handle
        {
            get
            {
                return handle;
            }
            set
            {
                handle = value;
            }
        }

        /// <summary>
        /// ユーザID
        /// </summary>
        public int UserID
        {
            get
            {
                return userID;
            }
            set
            {
                userID = value;
            }
        }

        /// <summary>
        /// システムID
        /// </summary>
        public int SysID
        {
            get
            {
                return sysID;
            }
            set
            {
                sysID = value;
            }
        }

        /// <summary>
        /// US用に画面の横幅情報をハードコーディングするので追加
        /// </summary>
        public int Width
        {
            // Stored as given with no range check; 0 until set.
            get
            {
                return width;
            }
            set
            {
                width = value;
            }
        }
        /// <summary>
        /// US用に画面の縦幅情報をハードコーディングするので追加
        /// </summary>
        public int Height
        {
            get
            {
                return height;
            }
            set
            {
                height = value;
            }
        }

        /// <summary>
        /// ステータス
        /// </summary>
        public int Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
            }
        }

        /// <summary>
        /// 番組フォルダ
        /// </summary>
        public string Folder
        {
            // Starts as an empty string, but the setter accepts null, so readers cannot assume a
            // non-null value.
            get
            {
                return folder;
            }
            set
            {
                folder = value;
            }
        }

        /// <summary>
        /// ストリーム番号
        /// </summary>
        public int StreamNo
        {
            get
            {
                return streamNo;
            }
            set
            {
                streamNo = value;
            }
        }

        /// <summary>
        /// ファイル情報
        /// </summary>
        public List<StreamFiles> Files
        {
            // Returns the stored list itself, not a copy, so changes through it are seen by every
            // holder; null until assigned.
            get
            {
                return files;
            }
            set
            {
                files = value;
            }
        }

        /// <summary>
        /// 操作ログ情報
        /// </summary>
        public List<OpeLogInfo> Logs
        {
            // Same as Files: the stored instance, null until assigned.
            get
            {
                return logs;
            }
            set
            {
                logs = value;
            }
        }

        /// <summary>
        /// 分類タグ情報
        /// </summary>
        public List<string> ClassifyTags
        {
            // Also null until assigned; an empty tag set has to be an explicitly assigned empty
            // list.
            get
            {
                return classifyTags;
            }
            set
            {
                classifyTags = value;
            }
        }

        /// <summary>
        /// Stored and returned as given; this class does not inspect its contents.
        /// </summary>
        public FreeFieldResult.FreeFieldDetailInfo FreeFieldInfo
        {
            get
            {
                return freeFieldInfo;
            }
            set
            {
                freeFieldInfo = value;
            }
        }

        /// <summary>
        /// 読み込みのみのモード（false を指定した場合、編集は可能ですが、最終的にファイル
        /// 　　　ストレージの使用レベルによってはエラーが発生することがあります。）
        /// </summary>
        /// <remarks>
        /// V2.1対策_NAS共有のバッチ版（Bwc2）と共生用単体版向けにモードを増やす
        /// </remarks>
        public bool ReadOnly
        {
            // Defaults to false; the setter only records the mode, and nothing in this class
            // enforces it on edits.
            get
            {
                return readOnly;
            }
            set
            {
                readOnly = value;
            }
        }

        /// <summary>
        /// Azureプロキシサーバーを使用するか
        /// </summary>
        public bool UseAzureProxyServer
        {
            get { return useAzureProxyServer; }
            set { useAzureProxyServer = value; }
        }

        /// <summary>
        /// プロキシ情報
        /// </summary>
        public AzureProxyInfo AzureProxyInfo
        {
            get { return apsinfo; }
            set { apsinfo = value; }
        }

        //V2.6.0.0 スナップショット編集履歴保存
        public ImageSize? BWCSnapshotImageSize
        {
            // Nullable: null means no snapshot image size has been given.
            get { return bwcSnapshotImageSize; }
            set { bwcSnapshotImageSize = value; }
        }
    }
}
