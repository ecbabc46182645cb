/*
 * Holds four version strings: recorder, microcontroller, control panel and SD controller.
 */
using System;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// バージョンUp情報
    /// </summary>
	[Serializable()]
	[System.Reflection.Obfuscation(Exclude=false, Feature="-rename" )]
	public class VersionUpInfo
	{
		#region Variables
		/// <summary>
		/// These fields have no initializers, unlike those in SystemInfo. Each property therefore
		/// returns null until its setter has run once; after that, assigning null stores an empty
		/// string.
		/// </summary>
		private String recorderVersion ;
        private String microconVersion ;
        private String controlPanelVersion ;
        private String sdControllerVersion ;
        #endregion

		#region Constructors
		public VersionUpInfo()
		{
		}
		#endregion

		#region Properties
        /// <summary>
        /// レコーダーバージョン プロパティ
        /// </summary>
        public String RecorderVersion
        {
            get { return recorderVersion; }
            // Null becomes an empty string, and any other text is stored as given.
            set { recorderVersion = ( value == null ) ? "" : value; }
        }
        
        /// <summary>
        /// マイコンバージョン プロパティ
        /// </summary>
        public String MicrocontrollerVersion
        {
            get { return microconVersion; }
            set { microconVersion = ( value == null ) ? "" : value; }
        }
        
        /// <summary>
        /// 操作パネルバージョン プロパティ
        /// </summary>
        public String ControlPanelVersion
        {
            get { return controlPanelVersion; }
            set { controlPanelVersion = ( value == null ) ? "" : value; }
        }
        
        /// <summary>
        /// ＳＤコントローラーバージョン プロパティ
        /// </summary>
        public String SDControllerVersion
        {
            get { return sdControllerVersion; }
            set { sdControllerVersion = ( value == null ) ? "" : value; }
        }

		#endregion
	}
}
