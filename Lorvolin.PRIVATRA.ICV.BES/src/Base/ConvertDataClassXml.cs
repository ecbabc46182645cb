/*
 * Serializes a HardwareStatus into an XML string of the form Root/Args, with one child element per
 * field. Most fields are written only when set (non-null), always in the same fixed order.
 * UploadingStatus and the ExistSDFormatInfo flag are written every time. The SD-format sub-fields
 * follow that flag only when SdFormat exists. Any failure surfaces as a plain Exception whose
 * message names the method.
 */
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
		/// Must run on an empty document: Root becomes the document element, and an XmlDocument
		/// accepts only one, so a second call on the same document throws. Returns the Args element
		/// that callers fill.
		/// </summary>
		protected static XmlElement createRootArgs(ref XmlDocument document)
		{
			XmlElement rootElement = document.CreateElement("Root");
			document.AppendChild(rootElement);
			XmlElement argsElement = document.CreateElement("Args");
			rootElement.AppendChild(argsElement);
			return argsElement;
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
			// A null hd fails at the first property read and is rethrown below like any other
			// error.
			try
			{
				var xmlDocument = new XmlDocument();
				var argsElement = createRootArgs(ref xmlDocument);
				if (hd.Charge.HasValue)
				{
					var fieldElement = xmlDocument.CreateElement("Charge");
					fieldElement.InnerText = hd.Charge.ToString();
					argsElement.AppendChild(fieldElement);
				}
				if (hd.FreeSpace.HasValue)
				{
					var fieldElement = xmlDocument.CreateElement("FreeSpace");
					fieldElement.InnerText = hd.FreeSpace.ToString();
					argsElement.AppendChild(fieldElement);
				}
				if (hd.Remain.HasValue)
				{
					var fieldElement = xmlDocument.CreateElement("Remain");
					fieldElement.InnerText = hd.Remain.ToString();
					argsElement.AppendChild(fieldElement);
				}
				if (hd.TimeAdjustment != null)
				{
					var fieldElement = xmlDocument.CreateElement("TimeAdjustment");
					fieldElement.InnerText = hd.TimeAdjustment;
					argsElement.AppendChild(fieldElement);
				}
				if (hd.TotalCapacity.HasValue)
				{
					var fieldElement = xmlDocument.CreateElement("TotalCapacity");
					fieldElement.InnerText = hd.TotalCapacity.ToString();
					argsElement.AppendChild(fieldElement);
				}
				// Emitted unconditionally, so every result has at least UploadingStatus and
				// ExistSDFormatInfo under Args.
				var statusElement = xmlDocument.CreateElement("UploadingStatus");
				statusElement.InnerText = hd.UploadingStatus.ToString();
				argsElement.AppendChild(statusElement);
				// The 0/1 flag lets a reader tell missing SD-format data apart from an SdFormat
				// whose sub-fields are all null, since both cases otherwise produce no SdFormat
				// elements.
				if (hd.SdFormat == null)
				{
					var existElement = xmlDocument.CreateElement("ExistSDFormatInfo");
					existElement.InnerText = "0";
					argsElement.AppendChild(existElement);
				}
				else
				{
					var existElement = xmlDocument.CreateElement("ExistSDFormatInfo");
					existElement.InnerText = "1";
					argsElement.AppendChild(existElement);
					if (hd.SdFormat.Flag.HasValue)
					{
						var fieldElement = xmlDocument.CreateElement("SdFormatflag");
						fieldElement.InnerText = hd.SdFormat.Flag.ToString();
						argsElement.AppendChild(fieldElement);
					}
					if (hd.SdFormat.Result != null)
					{
						var fieldElement = xmlDocument.CreateElement("SdFormatResult");
						fieldElement.InnerText = hd.SdFormat.Result;
						argsElement.AppendChild(fieldElement);
					}
					if (hd.SdFormat.Count.HasValue)
					{
						var fieldElement = xmlDocument.CreateElement("SdFormatCount");
						fieldElement.InnerText = hd.SdFormat.Count.ToString();
						argsElement.AppendChild(fieldElement);
					}
					if (hd.SdFormat.DateBES.HasValue)
					{
						var fieldElement = xmlDocument.CreateElement("SdFormatDateBES");
						fieldElement.InnerText = hd.SdFormat.DateBES.ToString();
						argsElement.AppendChild(fieldElement);
					}
					if (hd.SdFormat.DateBWC.HasValue)
					{
						var fieldElement = xmlDocument.CreateElement("SdFormatDateBWC");
						fieldElement.InnerText = hd.SdFormat.DateBWC.ToString();
						argsElement.AppendChild(fieldElement);
					}
					if (hd.SdFormat.Ver != null)
					{
						var fieldElement = xmlDocument.CreateElement("SdFormatVer");
						fieldElement.InnerText = hd.SdFormat.Ver;
						argsElement.AppendChild(fieldElement);
					}
				}
				if (hd.SSDApplyStatus.HasValue)
				{
					var fieldElement = xmlDocument.CreateElement("SSDApplyStatus");
					// Cast to int so the text is the integer value: a value whose int form is 3
					// becomes "3". The two status fields below are written the same way.
					fieldElement.InnerText = ((int)hd.SSDApplyStatus.Value).ToString();
					argsElement.AppendChild(fieldElement);
				}
				if (hd.SSDStatus1.HasValue)
				{
					var fieldElement = xmlDocument.CreateElement("SSDStatus1");
					fieldElement.InnerText = ((int)hd.SSDStatus1.Value).ToString();
					argsElement.AppendChild(fieldElement);
				}
				if (hd.SSDStatus2.HasValue)
				{
					var fieldElement = xmlDocument.CreateElement("SSDStatus2");
					fieldElement.InnerText = ((int)hd.SSDStatus2.Value).ToString();
					argsElement.AppendChild(fieldElement);
				}
				// InnerXml has no XML declaration; for an hd with every optional field null and
				// SdFormat null this gives
				// <Root><Args><UploadingStatus>…</UploadingStatus><ExistSDFormatInfo>0</ExistSDFormatInfo></Args></Root>.
				return xmlDocument.InnerXml;
			}
			catch (Exception innerException)
			{
				// Only the message is kept, prefixed with the method name; the caught exception is
				// not attached as InnerException, so its type and stack trace are not carried
				// along.
				throw new Exception("ConvertHardwareStatus Error : " + innerException.Message);
			}
		}
		#endregion
	}
}
