/*
 * Holds three GPO output channels, each with one GPOSignal value, all created by the constructor.
 * GetGPO returns the entry for channels 0 to 2 and null for any other index, and nothing in this
 * class changes the channel count.
 */
using System;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
	/// <summary>
	/// GPOのデータを扱うクラス
	/// </summary>
	[Serializable]
	[System.Reflection.Obfuscation(Feature = "-rename", Exclude = (false) )]
	public class GPOInfo
    {
        private GPO[] information;
        private int maxChannel = 3;

        public GPOInfo()
        {
            information = new GPO[maxChannel];

            for (int i = 0; i < maxChannel; i++)
            {
                information[i] = new GPO();
            }
        }
		
		public int MaxChannel
		{
			get{return maxChannel;}
		}

		public GPO GetGPO( int ch )
		{
			// With three channels, both GetGPO(3) and GetGPO(-1) return null.
			if( ch < 0 || ch >= maxChannel ){ return null; }
			return information[ch];
		}

		/// <summary>
		/// GPOのデータ
		/// </summary>
		[Serializable]
		[System.Reflection.Obfuscation(Feature = "-rename", Exclude = (false))]
		public class GPO
		{
			private GPOSignal signal;

			public GPOSignal Signal
			{
				get{return signal;}
				set{signal = value;}
			}
		}

	}
}
