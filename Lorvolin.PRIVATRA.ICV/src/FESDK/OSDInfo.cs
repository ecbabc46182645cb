/*
 * Holds on-screen display settings: which items are shown (time, GPI, vehicle ID, main and sub
 * OSD), the date-time style, and where the main and sub OSD sit. Each property reads and writes
 * its own field with no validation.
 */
using System;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
	/// <summary>
	/// OSDのデータを扱うクラス
	/// </summary>
	[Serializable]
	[System.Reflection.Obfuscation(Feature = "-rename", Exclude = (false) )]
	public class OSDInfo
    {
        private bool showTime;
        /// <summary>
        /// Backs ShowGPI.
        /// </summary>
        private bool showGpio;
        private bool showVehicle;
        private bool showMainOsd;
        private bool showSubOsd;
        private DateTimeStyle style;
        /// <summary>
        /// Main and sub positions are separate fields, so nothing here stops both from being set to
        /// the same OSDDisplayPosition.
        /// </summary>
        private OSDDisplayPosition mainPosition;
        private OSDDisplayPosition subPosition;
	
		public bool ShowTime
		{
			get{return showTime;}
			set{showTime = value;}
		}

		public bool ShowGPI
		{
			get{return showGpio;}
			set{showGpio = value;}
		}

		public bool ShowVehicleID
		{
			get{return showVehicle;}
			set{showVehicle = value;}
		}

		public bool ShowMainOSD
		{
			get{return showMainOsd;}
			set{showMainOsd = value;}
		}

		public bool ShowSubOSD
		{
			get{return showSubOsd;}
			set{showSubOsd = value;}
		}

		public DateTimeStyle DateStyle
		{
			get { return style; }
			set { style = value; }
		}

		public OSDDisplayPosition MainDisplayPosition
		{
			get { return mainPosition; }
			set { mainPosition = value; }
		}

		public OSDDisplayPosition SubDisplayPosition
		{
			get { return subPosition; }
			set { subPosition = value; }
		}
	}
}
