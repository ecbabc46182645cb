/*
 * Holds one OSD entry for firmware version 2.5, identified by Id. It has flags for showing the
 * date, field, trigger, officer ID and camera ID, plus a display position. Every property reads
 * and writes its field directly; nothing here checks that Id is unique or in range.
 */
using System;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
	/// <summary>
	/// OSD情報（Ver2.5用）のデータを扱うクラス
	/// </summary>
	[Serializable]
	[System.Reflection.Obfuscation(Feature = "-rename", Exclude = (false))]
	public class OSDInfoMetaVer25
	{
		#region Variables

		private Int32 id;

		private Boolean showDate;

		private Boolean showField;

		private Boolean showTrigger;

		private Boolean showOfficerId;

		private Boolean showCameraId;

		/// <summary>
		/// Unlike the Boolean flags, this holds a position value even though its property name
		/// begins with Show.
		/// </summary>
		private OSDDisplayPosition showOSDPosition;

		#endregion

		#region Property

		public Int32 Id { get { return this.id; } set { this.id = value; } }

		public Boolean ShowDate { get { return this.showDate; } set { this.showDate = value; } }

		public Boolean ShowField { get { return this.showField; } set { this.showField = value; } }

		public Boolean ShowTrigger { get { return this.showTrigger; } set { this.showTrigger = value; } }

		public Boolean ShowOfficerId { get { return this.showOfficerId; } set { this.showOfficerId = value; } }

		public Boolean ShowCameraId { get { return this.showCameraId; } set { this.showCameraId = value; } }

		public OSDDisplayPosition ShowOSDPosition { get { return this.showOSDPosition; } set { this.showOSDPosition = value; } }

		#endregion
	}
}
