/*
 * Holds service counters and operating times for the recorder and camera as plain integers.
 * SetData fills eight of them from an array of comma-separated text entries, one entry per counter
 * in a fixed order. The control-panel and backlight times are set only through their properties.
 * Callers read the results through the properties after SetData returns true.
 */
using System;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// サービス用情報
    /// </summary>
	[Serializable()]
	[System.Reflection.Obfuscation(Exclude=false, Feature="-rename" )]
	public class ServiceInfo
	{
		#region Variables
        private int slot0WritingCount ;
        private int slot1WritingCount;
        private int recorderOperatingTime;
	    private int fanOperatingTime ;
        private int cameraStartingCount ;
        private int cameraOperatingTime ;
        private int irChangeCount ;
        private int zoomOperatingCount ;
        /// <summary>
        /// SetData never assigns this field or backLightOperatingTime. Both stay 0 unless they are
        /// set through their properties.
        /// </summary>
        private int controlPanelOperatingTime ;
        private int backLightOperatingTime ;
		#endregion

		#region Constructors
		public ServiceInfo()
		{
		}
		#endregion


        /// <summary>
        /// SDKでの利用不可
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool SetData( string[] data )
        {
            try
            {
                string[] tmp;

                // Each entry is split on commas, and the second piece is parsed as the value; for
                // example "x,42" gives 42. If the second piece is missing or not a number, this
                // inner try stores -1 instead of failing.
                tmp = data[ 0 ].Split( new char[] { ',' } );
                try 
                { this.slot0WritingCount = int.Parse( tmp[ 1 ] ); }
                catch
                { this.slot0WritingCount = -1; }
                
                tmp = data[ 1 ].Split( new char[] { ',' } );
                try 
                { this.slot1WritingCount = int.Parse( tmp[ 1 ] ); }
                catch 
                { this.slot1WritingCount = -1; }

                tmp = data[ 2 ].Split( new char[] { ',' } );
                // The recorder and fan times have no inner try, unlike the other counters. A bad
                // value here escapes to the outer catch, and SetData returns false.
                this.recorderOperatingTime = int.Parse( tmp[ 1 ] );
                
                tmp = data[ 3 ].Split( new char[] { ',' } );
                this.fanOperatingTime = int.Parse( tmp[ 1 ] );

                tmp = data[ 4 ].Split( new char[] { ',' } );
                try 
                { this.cameraStartingCount = int.Parse( tmp[ 1 ] ); }
                catch 
                { this.cameraStartingCount = -1; }

                tmp = data[ 5 ].Split( new char[] { ',' } );
                try 
                { this.cameraOperatingTime = int.Parse( tmp[ 1 ] ); }
                catch 
                { this.cameraOperatingTime = -1; }

                tmp = data[ 6 ].Split( new char[] { ',' } );
                try 
                { this.irChangeCount = int.Parse( tmp[ 1 ] ); }
                catch 
                { this.irChangeCount = -1; }

                tmp = data[ 7 ].Split( new char[] { ',' } );
                try 
                { this.zoomOperatingCount = int.Parse( tmp[ 1 ] ); }
                catch 
                { this.zoomOperatingCount = -1; }
            }
            catch
            {
                // This is reached when data is null, when data has fewer than eight entries, or
                // when a recorder or fan value fails to parse. Fields assigned before the failure
                // keep their new values, so a false result can leave a partial update.
                return false;
            }
            return true;
        }

        /// <summary>
        /// スロット１のカードへの記録回数プロパティ
        /// </summary>
        public int Slot0WritingCount
        {
            get { return slot0WritingCount; }
            set { slot0WritingCount=value; }
        }
        
        /// <summary>
        /// スロット2のカードへの記録回数プロパティ。
        /// </summary>
        public int Slot1WritingCount
        {
            get { return slot1WritingCount; }
            set { slot1WritingCount=value; }
        }
        
        /// <summary>
        /// レコーダー稼働時間プロパティ
        /// </summary>
        public int RecorderOperatingTime
        {
            get { return recorderOperatingTime; }
            set { recorderOperatingTime=value; }
        }
        
        /// <summary>
        /// 冷却用ファン稼動時間プロパティ
        /// </summary>
        public int FANOperatingTime
        {
            get { return fanOperatingTime; }
            set { fanOperatingTime=value; }
        }
        
        /// <summary>
        /// カメラ起動電源のオンオフの回数プロパティ
        /// </summary>
        public int CameraStartingCount
        {
            get { return cameraStartingCount; }
            set { cameraStartingCount=value; }
        }
        
        /// <summary>
        /// カメラ作動時間プロパティ
        /// </summary>
        public int CameraOperatingTime
        {
            get { return cameraOperatingTime; }
            set { cameraOperatingTime=value; }
        }
        
        /// <summary>
        /// カメラIRフィルター切り替え回数プロパティ
        /// </summary>
        public int IRChangeCount
        {
            get { return irChangeCount; }
            set { irChangeCount=value; }
        }
        
        /// <summary>
        /// カメラズーム部可動回数プロパティ
        /// </summary>
        public int ZoomOperatingCount
        {
            get { return zoomOperatingCount; }
            set { zoomOperatingCount=value; }
        }
        
        /// <summary>
        /// 操作パネル作動時間プロパティ
        /// </summary>
        public int ControlPanelOperatingTime
        {
            get { return controlPanelOperatingTime; }
            set { controlPanelOperatingTime=value; }
        }
        
        /// <summary>
        /// バックライト稼動時間プロパティ
        /// </summary>
        public int BackLightOperatingTime
        {
            get { return backLightOperatingTime; }
            set { backLightOperatingTime=value; }
        }
    }
}
