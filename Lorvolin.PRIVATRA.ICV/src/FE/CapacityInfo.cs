/*
 * Holds one storage capacity reading: remaining and total space in megabytes, plus a remaining
 * time split into hours and minutes. The properties store values without any checks, and the
 * constructor creates the nested Time so that RemainTime starts non-null.
 */
using System.Windows;

namespace Lorvolin.PRIVATRA.ICV.FE{
	public class CapacityInfo{
		private int remainMByte;
		private int totalMByte;
		CapacityInfo.Time remainTime;


		public CapacityInfo(){
			remainTime = new Time();
		}

		public int RemainMByte{
			get { return remainMByte; }
			set { remainMByte = value; }	
		}

		public int TotalMByte{
			get{ return totalMByte; }
			set{ totalMByte = value; }
		}

		public CapacityInfo.Time RemainTime{
			get{ return remainTime; }
			set{ remainTime = value; }
		}

		public class Time{

			private int hours;
			private int minutes;

			public int Hours {
				get { return hours; }
				set { hours = value; }
			}

			public int Minutes {
				get { return minutes; }
				set { minutes = value; }
			}
		}
	}
    
}
