using System;
using System.Xml;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>
	/// データクラスXML変換クラス
	/// </summary>
	public class ConvertDataClassXml
	{
		#region プロテクト メソッド
		/// <summary>
		/// Creates the Root element with a single Args child and returns Args, so callers add their
		/// fields under Root/Args. The document must be empty, since an XmlDocument takes only one
		/// root element.
		/// </summary>
		protected static XmlElement createRootArgs(ref XmlDocument document)
		{
			XmlElement xmlElement = document.CreateElement("Root");
			document.AppendChild(xmlElement);
			XmlElement xmlElement2 = document.CreateElement("Args");
			xmlElement.AppendChild(xmlElement2);
			return xmlElement2;
		}
		#endregion
		#region publicメソッド
		/// <summary>
		/// 引数情報XMLに返します。
		/// </summary>
		/// <param name="hd"></param>
		/// <returns></returns>
		public static string ConvertHardwareStatus(HardwareStatus hd)
		{
			try
			{
				var xmlDocument = new XmlDocument();
				var xmlElement = createRootArgs(ref xmlDocument);
				// Each optional field is written only when it has a value, so a missing element
				// means the camera did not report that field, not zero.
				if (hd.Charge.HasValue)
				{
					var xmlElement2 = xmlDocument.CreateElement("Charge");
					xmlElement2.InnerText = hd.Charge.ToString();
					xmlElement.AppendChild(xmlElement2);
				}
				if (hd.FreeSpace.HasValue)
				{
					var xmlElement3 = xmlDocument.CreateElement("FreeSpace");
					xmlElement3.InnerText = hd.FreeSpace.ToString();
					xmlElement.AppendChild(xmlElement3);
				}
				if (hd.Remain.HasValue)
				{
					var xmlElement3 = xmlDocument.CreateElement("Remain");
					xmlElement3.InnerText = hd.Remain.ToString();
					xmlElement.AppendChild(xmlElement3);
				}
				if (hd.TimeAdjustment != null)
				{
					var xmlElement3 = xmlDocument.CreateElement("TimeAdjustment");
					xmlElement3.InnerText = hd.TimeAdjustment;
					xmlElement.AppendChild(xmlElement3);
				}
				if (hd.TotalCapacity.HasValue)
				{
					var xmlElement3 = xmlDocument.CreateElement("TotalCapacity");
					xmlElement3.InnerText = hd.TotalCapacity.ToString();
					xmlElement.AppendChild(xmlElement3);
				}
				// UploadingStatus is the only field always written, whatever the other values are.
				var xmlElement3a = xmlDocument.CreateElement("UploadingStatus");
				xmlElement3a.InnerText = hd.UploadingStatus.ToString();
				xmlElement.AppendChild(xmlElement3a);
				// ExistSDFormatInfo is always written, "0" or "1", so a reader can tell that no SD
				// format data exists without looking for the SdFormat elements.
				if (hd.SdFormat == null)
				{
					var xmlElement3b = xmlDocument.CreateElement("ExistSDFormatInfo");
					xmlElement3b.InnerText = "0";
					xmlElement.AppendChild(xmlElement3b);
				}
				else
				{
					var xmlElement3b = xmlDocument.CreateElement("ExistSDFormatInfo");
					xmlElement3b.InnerText = "1";
					xmlElement.AppendChild(xmlElement3b);
					// The SdFormat fields go straight under Args beside the other fields, not into
					// a nested element.
					if (hd.SdFormat.Flag.HasValue)
					{
						var xmlElement3 = xmlDocument.CreateElement("SdFormatflag");
						xmlElement3.InnerText = hd.SdFormat.Flag.ToString();
						xmlElement.AppendChild(xmlElement3);
					}
					if (hd.SdFormat.Result != null)
					{
						var xmlElement3 = xmlDocument.CreateElement("SdFormatResult");
						xmlElement3.InnerText = hd.SdFormat.Result;
						xmlElement.AppendChild(xmlElement3);
					}
					if (hd.SdFormat.Count.HasValue)
					{
						var xmlElement3 = xmlDocument.CreateElement("SdFormatCount");
						xmlElement3.InnerText = hd.SdFormat.Count.ToString();
						xmlElement.AppendChild(xmlElement3);
					}
					// The dates use DateTime.ToString with the current culture, so the text format
					// depends on the machine's regional settings.
					if (hd.SdFormat.DateBES.HasValue)
					{
						var xmlElement3 = xmlDocument.CreateElement("SdFormatDateBES");
						xmlElement3.InnerText = hd.SdFormat.DateBES.ToString();
						xmlElement.AppendChild(xmlElement3);
					}
					if (hd.SdFormat.DateBWC.HasValue)
					{
						var xmlElement3 = xmlDocument.CreateElement("SdFormatDateBWC");
						xmlElement3.InnerText = hd.SdFormat.DateBWC.ToString();
						xmlElement.AppendChild(xmlElement3);
					}
					if (hd.SdFormat.Ver != null)
					{
						var xmlElement3 = xmlDocument.CreateElement("SdFormatVer");
						xmlElement3.InnerText = hd.SdFormat.Ver;
						xmlElement.AppendChild(xmlElement3);
					}
				}
				// The SSD states are written as the numeric value of the enum, not its name.
				if (hd.SSDApplyStatus.HasValue)
				{
					var xmlElement3c = xmlDocument.CreateElement("SSDApplyStatus");
					xmlElement3c.InnerText = ((int)hd.SSDApplyStatus.Value).ToString();
					xmlElement.AppendChild(xmlElement3c);
				}
				if (hd.SSDStatus1.HasValue)
				{
					var xmlElement3d = xmlDocument.CreateElement("SSDStatus1");
					xmlElement3d.InnerText = ((int)hd.SSDStatus1.Value).ToString();
					xmlElement.AppendChild(xmlElement3d);
				}
				if (hd.SSDStatus2.HasValue)
				{
					var xmlElement3e = xmlDocument.CreateElement("SSDStatus2");
					xmlElement3e.InnerText = ((int)hd.SSDStatus2.Value).ToString();
					xmlElement.AppendChild(xmlElement3e);
				}
				// Returns the markup without an XML declaration, for example
				// <Root><Args><UploadingStatus>...</UploadingStatus>...</Args></Root>.
				return xmlDocument.InnerXml;
			}
			catch (Exception innerException)
			{
				// Only the message goes into the new exception, so the original type and stack
				// trace are lost. A null hd also ends up here.
				throw new Exception("ConvertHardwareStatus Error : " + innerException.Message);
			}
		}
		#endregion
	}
}
