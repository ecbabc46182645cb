/*
 * Registers the two config files this serializer handles in the inherited lookup tables, one keyed
 * by file name and one by type.
 */
using System.Windows;
using System.Xml.Serialization;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
	/// <summary>
	/// config構成の全データをロードし保存するためのクラス。
	/// </summary>
	public class WAPConfigSerializer30 : WAPConfigSerializer
	{
		/// <summary>
		/// 必要なデータが記載されたフォルダパス指定のコンストラクタ。
		/// </summary>
		/// <param name="loadDir">ロード対象のフォルダパス。</param>
		/// <param name="saveDir">保存対象のフォルダパス。両方書かれていればどちらにも同じ内容の書き込みを行う。</param>
		public WAPConfigSerializer30(string loadDir, string saveDir)
			: base(loadDir, saveDir)
		{

		}

		protected override void SetConfigType()
		{		
			// Each file name and type pair is entered in both tables, so adding a file means
			// updating both together.
			typedic.Add("config0.xml", typeof(LoginInfoConfig));
			typedic.Add("config7.xml", typeof(WirelessSettingsConfig30));
			filedic.Add(typeof(LoginInfoConfig), "config0.xml");
			filedic.Add(typeof(WirelessSettingsConfig30), "config7.xml");
		}

	}
}
