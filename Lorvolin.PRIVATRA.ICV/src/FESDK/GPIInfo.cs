/*
 * Holds GPI input settings: an enable flag, a signal string and a fixed-size array of per-channel
 * GPI entries. Both constructors fill every slot with a new GPI, so GetGPI returns either a
 * non-null entry or null for an index outside 0 to MaxChannel - 1. The channel count is 8 unless
 * the sized constructor sets it, and nothing in this class changes it afterwards.
 */
using System;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
	/// <summary>
	/// GPIのデータを扱うクラス
	/// </summary>
	[Serializable]
	[System.Reflection.Obfuscation(Feature = "-rename", Exclude = (false) )]
	public class GPIInfo
    {
        private string signal;
        private GPI[] information;
        private bool enable = false;
        /// <summary>
        /// Protected so a subclass can read it; the parameterless constructor sizes the array from
        /// its initial value of 8.
        /// </summary>
        protected int maxChannel = 8;

        public GPIInfo()
        {
            information = new GPI[maxChannel];

            for (int i = 0; i < maxChannel; i++)
            {
                information[i] = new GPI();
            }
        }

        /// <summary>
        /// Sizes the array before maxChannel is updated. With maxNum 4, slots 0 to 3 are created
        /// and MaxChannel becomes 4. With maxNum 0, every GetGPI call returns null.
        /// </summary>
        public GPIInfo(int maxNum)
        {
            information = new GPI[maxNum];

            for (int i = 0; i < maxNum; i++)
            {
                information[i] = new GPI();
            }

            maxChannel = maxNum;
        }
		
		public bool Enable
		{
			get{return enable;}
			set{enable = value;}
		}

        public string Signal
        {
            get { return signal; }
            set { signal = value; }
        }

        public int MaxChannel
        {
            get { return maxChannel; }
        }

		/// <summary>
		/// Virtual so a subclass can replace the lookup. The base version bounds-checks against
		/// MaxChannel, so with 8 channels the last valid ch is 7.
		/// </summary>
		public virtual GPI GetGPI( int ch )
		{
			if( ch < 0 || ch >= MaxChannel ){ return null; }
			return information[ch];
		}

		/// <summary>
		/// GPIのデータ
		/// </summary>
		[Serializable]
		[System.Reflection.Obfuscation(Feature = "-rename", Exclude = (false))]
		public class GPI
		{
			private string name = "";
			private TriggerAction action;
            private TriggerDetection detection;
			private bool signal;
			private string printable = "";

			public string Name
			{
				get{return name;}
                // A null name is stored as "", so Name never returns null.
                set{name = (value == null) ? "" : value;}
			}

			public TriggerAction Action
			{
				get{return action;}
				set{action = value;}
			}

            public TriggerDetection Detection
            {
                get{return detection;}
                set{detection = value;}
            }
			
			public string Printable
			{
                // The stored text OFF is reported as "". Any other value, including null, comes
                // back unchanged.
                get { return (printable == "OFF") ? "" : printable; }
				set{printable = value;}
			}

			public bool Signal
			{
				get{return signal;}
				set{signal = value;}
			}
		}

	}
}
