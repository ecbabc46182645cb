using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;


using Lorvolin.PRIVATRA.ICV.NETWORK.Base;

namespace BESDK.Utility
{
	/// <summary> Define about VPU route update. </summary>
	[System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
	public class VPURouteUpdateDefine
	{
		/// <summary>
		/// dateTime format
		/// </summary>
		public const string DateTimeFormat = "yyyy-MM-dd HH:mm:ss.fff";

		/// <summary>
		/// HashType name
		/// </summary>
		public static Dictionary<HashType, string> HashType2Value = new Dictionary<HashType, string>() { {HashType.CRC32, "crc32"}, {HashType.MD5, "md5"}};
	};

	#region PCInfo.xml

	/// <summary> Expressing a PCInfo.xml for BE access. </summary>
    [XmlRoot("PCInfo")]
    public class PCInfo
    {
		/// <summary> Update a element. </summary>
		/// <param name="info"> Define a element.</param>
		/// <remarks>To update a element.
		/// <para>If a element having a same name, update a the element.</para>
		/// <para>If the same element does not exist, add a new element.</para></remarks> 
		public void update(PCElement.InfoElement info)
		{
		    // Always resolves to an FE element, creating and adding one if PC has none, so the
		    // update below never targets a null element.
		    PCElement targetProductElement;
		    getFEPCElement(out targetProductElement);
		    // update
		    bool isExist = false;
		    int index = 0;
		    for (; index < targetProductElement.Info.Count; index++)
			{
			    // Matches on both Name and MacAddress; a null Name or MacAddress in an existing
			    // entry throws NullReferenceException here.
			    if (targetProductElement.Info[index].Equals(info))
			    {
			        isExist = true;
					break;
			    }
		    }

		    if (isExist)
		    {
			    // The old entry is removed and the new one appended, so an updated entry always
			    // moves to the end of the list rather than keeping its position.
			    targetProductElement.Info.RemoveAt(index);
		    }
		    targetProductElement.Info.Add(info);
		}

		/// <summary> Get the product PCElement. </summary>
		/// <param name="result">OutPut the FEPCElement. </param>
		private void getFEPCElement(out PCElement result)
		{
			// When several PC entries have the FE type, the loop keeps going and the last one
			// wins.
			result = null;
			foreach(PCElement catalog in PC)
			{
				if(catalog.Type == (int)DataType.FE)
				{
					result = catalog;
				}
			}
			// If there is no PCElement of the Type of target, create PCElement of the Type of target.
			if(result == null)
			{
				result = createPCElement(DataType.FE);
				PC.Add(result);
			}
		}

		/// <summary> Create FE PCElement. </summary>
		/// <param name="type">Define PCElement type.</param>
		/// <return>Sample PCElement.</return>
		private PCElement createPCElement(DataType type)
		{
			// The type argument is ignored; the new element is always typed FE.
			return new PCElement() 
			{
				Type = (int)DataType.FE
			};
		}

		/// <summary> Merge pcInfo to this pcInfo. </summary>
		/// <param name="pcInfo">Define merge target.</param>
		public void merge(PCInfo pcInfo)
		{
			// Elements of pcInfo are added by reference, not copied, so later changes to them show
			// up in both objects.
			foreach (PCElement element in pcInfo.PC)
			{
				merge(element);
			}
		}

		/// <summary> Merge pcElement to PCInfo. </summary>
		/// <param name="pcElement">Define target element.</param>
		private void merge(PCElement pcElement)
		{
			// The first PC entry with a matching Type is used; a later duplicate of the same Type
			// is never merged into.
			PCElement hit = null;
			//	Search pcElement(target product)
			foreach (PCElement element in PC)
			{
				if (pcElement.Type == element.Type)
				{
					hit = element;
					break;
				}
			}
			// If there is not element, add new element.
			if (hit == null)
			{
				PC.Add(pcElement);
				return;
			}
			// Update the element.
			foreach (PCElement.InfoElement element in pcElement.Info)
			{
				PCElement.InfoElement hitElement = null;
				//	Search pcElement(target name)
				foreach (PCElement.InfoElement hitInfo in hit.Info)
				{
					// Merge matches on MacAddress alone, while update() matches on Name and
					// MacAddress, so two entries with the same MAC and different names collapse
					// here.
					if (element.MacAddress == hitInfo.MacAddress)
					{
						hitElement = hitInfo;
						break;
					}
				}
                // Let manage the most recent element.
				if (hitElement == null)
				{
					hit.Info.Add(element);
				}
				else if (element.LastApplyDate.CompareTo(hitElement.LastApplyDate) > 0)
				{
					hit.Info.Remove(hitElement);
					hit.Info.Add(element);
				}
            }
        }

		/// <summary> Define lists of Element. </summary>
		[XmlElement("PC")]
		public List<PCElement> PC = new List<PCElement>();

		/// <summary> Define elements of PCInfo. </summary>
		public class PCElement
		{
            /// <summary> Define int Type of PC. </summary>
			/// <remarks> FE = 1.
			/// CP = 2.
			/// </remarks>
			[XmlAttribute("Type")]
			public int Type;

			/// <summary> Define lists of element</summary>
            [XmlElement("Info")]
            public List<InfoElement> Info = new List<InfoElement>();

			/// <summary> Define elements of product. </summary>
			public class InfoElement
			{
				/// <summary> Define string MacAddress. </summary>
				[XmlAttribute("MacAddress")]
				public string MacAddress;

				/// <summary> Define string Name. </summary>
				[XmlElement("Name")]
				public string Name;

				/// <summary> Define string Version. </summary>
				[XmlElement("Version")]
				public string Version;

				/// <summary> Define string LastApplyDate. </summary>
				[XmlElement("LastApplyDate")]
				public string LastApplyDate;

				/// <summary> Check name and MacAddress of this element. </summary>
				/// <param name="info">Define target element.</param>
				/// <return> True=Name and MacAddress same as target element.
				/// False=Not.</return>
				public bool Equals(InfoElement info)
				{
					// Ordinal, case-sensitive comparison; this is an overload, not an override of
					// object.Equals, so List.Remove and Contains do not use it.
					return this.Name.Equals(info.Name) &&
					       this.MacAddress.Equals(info.MacAddress);
				}

				/// <summary>Convert a InfoElement to a HardwareInfo type. </summary>
				/// <param name="type">DataType</param>
				/// <remarks> If the type is DataType.FE, Type of converted InfoElement was "FrontEnd".
				/// If the type is DataType.CP, Type of converted InfoElement was "ControlPanel".
				/// Else, InfoElement to HardwareInfo converted null.
				/// </remarks>
				public HardwareInfo? convertHardwareInfo(int type)
				{
					HardwareInfo hardwareInfo = new HardwareInfo();
					hardwareInfo.name				    = this.Name;
					hardwareInfo.version			    = this.Version;
					hardwareInfo.macaddress			    = this.MacAddress;
					// Throws FormatException if LastApplyDate does not match DateTimeFormat
					// exactly, and ArgumentNullException if it is null; the null provider means
					// the current culture.
					hardwareInfo.lastUploadDateTime     = DateTime.ParseExact(this.LastApplyDate, VPURouteUpdateDefine.DateTimeFormat, null);
					if (type == (int)DataType.FE)
					{
						hardwareInfo.type				= "FrontEnd";
					}
					else if(type == (int)DataType.CP)
					{
						hardwareInfo.type				= "ControlPanel";
					}
					else
					{
						// The name, version and date are already filled in, but an unknown type
						// discards them and returns null.
						return null;
					}
					return hardwareInfo;
				}
			}
		}
    }

	#endregion
	#region TargetInfo.xml

	/// <summary> Expressing a TargetInfo.xml for BE access. </summary>
	[XmlRoot("TargetInfo")]
	public class TargetInfo
	{
		/// <summary> Update a element. </summary>
		/// <param name="fileElement">FileElement of being update target.</param>
		/// <remarks>To update a element.
		/// <para>If a element having a same name, update a the element.</para>
		/// <para>If the same element does not exist, add a new element.</para></remarks> 
		public void update(FileElement fileElement)
		{
			bool isExist = false;
			int index = 0;
			// Entries are keyed by Type alone, so at most one File per type survives repeated
			// updates.
			for (; index < File.Count; index++)
			{
				if (File[index].Type == fileElement.Type)
				{
					isExist = true;
					break;
				}
			}
			if (isExist)
			{
				// Replacement goes to the end of the list, so order reflects update order, not
				// type.
				File.RemoveAt(index);
			}
			File.Add(fileElement);
		}

		/// <summary> Update a element. </summary>
		/// <param name="besElement">BESElement of being update target.</param>
		/// <remarks>To update a element.
		/// <para>If a element having a same name, update a the element.</para>
		/// <para>If the same element does not exist, add a new element.</para></remarks> 
		public void update(BESElement besElement)
		{
			bool isExist = false;
			int index = 0;
			for (; index < BES.Count; index++)
			{
				// Throws NullReferenceException if a stored BES entry has a null id.
				if (BES[index].id.Equals(besElement.id))
				{
					isExist = true;
					break;
				}
			}
			if (isExist)
			{
				BES.RemoveAt(index);
			}
			BES.Add(besElement);
		}

		/// <summary> Merge targetInfo to this targetInfo. </summary>
		/// <param name="targetInfo">TargetInfo of being merge target.</param>
		public void merge(TargetInfo targetInfo)
		{
			foreach (FileElement element in targetInfo.File)
			{
				merge(element);
			}
			foreach (BESElement element in targetInfo.BES)
			{
				merge(element);
			}
		}

		/// <summary> Merge targetElement to this targetInfo. </summary>
		/// <param name="fileElement">FileElement of being merge target.</param>
		private void merge(FileElement fileElement)
		{
			FileElement hitElement = null;
			foreach (FileElement element in File)
			{
				if (fileElement.Type == element.Type)
				{
					hitElement = element;
					break;
				}
			}

			if (hitElement == null)
			{
				File.Add(fileElement);
				return;
			}
			// Versions are compared as plain strings, so "10.0" sorts before "9.0" and is treated
			// as older; equal versions keep the existing entry.
			if (fileElement.Version.CompareTo(hitElement.Version) > 0)
			{
 				File.Remove(hitElement);
				File.Add(fileElement);
			}
		}

		/// <summary> Merge targetElement to this targetInfo. </summary>
		/// <param name="besElement">BESElement of being merge target.</param>
		private void merge(BESElement besElement)
		{
			BESElement hitElement = null;
			foreach (BESElement element in BES)
			{
				// Uses the string == operator, so null ids compare equal without throwing, unlike
				// the Equals call in update().
				if (besElement.id == element.id)
				{
					hitElement = element;
					break;
				}
			}

			if (hitElement == null)
			{
				BES.Add(besElement);
				return;
			}
			// Same string date comparison as PCInfo merging; it relies on both sides using the
			// fixed DateTimeFormat.
			if (besElement.LastApplyDate.CompareTo(hitElement.LastApplyDate) > 0)
			{
				BES.Remove(hitElement);
				BES.Add(besElement);
			}
		}

		/// <summary> Define lists of FileElement. </summary>
		[XmlElement("File")]
		public List<FileElement> File = new List<FileElement>();

		/// <summary> Define lists of BESElement. </summary>
		[XmlElement("BES")]
		public List<BESElement> BES = new List<BESElement>();

		/// <summary> Define elements of TargetInfo. </summary>
		public class FileElement
		{
			/// <summary> Define int Type of file infomation. </summary>
			/// <remarks>FE file = 1, CP file = 2. </remarks>
			[XmlAttribute("Type")]
			public int Type;

			/// <summary> Define String Hash of file infomation. </summary>
			[XmlElement("Hash")]
			public string Hash;

			/// <summary> Define String HashType of file infomation. </summary>
			[XmlElement("HashType")]
			public string HashType;

			/// <summary> Define String FileName of file infomation. </summary>
			[XmlElement("FileName")]
			public string FileName;

			/// <summary> Define String Version of file infomation. </summary>
			[XmlElement("Version")]
			public string Version;

			/// <summary> Define BES : UploadBESElement type of file infomation. </summary>
			[XmlElement("BES")]
			public UploadBESElement BES;

			/// <summary> Define String Path of file infomation. </summary>
			[XmlIgnore]
			public string Path;

            /// <summary> Define UploadBESElement type of file infomation. </summary>
            public class UploadBESElement
			{
				/// <summary> Define String id of BES. </summary>
				[XmlAttribute("id")]
				public string id;
			}

			/// <summary> Determining file of FE DataType.</summary>
			/// <returns>True=FE.
			/// False=Not.</returns>
			public bool IsFE()
			{
				return Type == (int)DataType.FE;
			}

			/// <summary> Determining file of CP DataType.</summary>
			/// <returns>True=CP.
			/// False=Not.</returns>
			public bool IsCP()
			{
				return Type == (int)DataType.CP;
			}
		}

		/// <summary> Define elements of TargetInfo. </summary>
		public class BESElement
		{
			/// <summary> Define string id of BES. </summary>
			[XmlAttribute("id")]
			public string id;

            /// <summary> Define string LastApplyDate of BES. </summary>
			[XmlElement("LastApplyDate")]
			public string LastApplyDate;

            /// <summary> Define lists of Target element. </summary>
			[XmlElement("Target")]
			public List<TargetElement> Target = new List<TargetElement>();

			/// <summary> Define elements of BES infomation. </summary>
			public class TargetElement
			{
				/// <summary> Define Type of Target element. </summary>
				[XmlAttribute("Type")]
				public int Type;

                /// <summary> Define names of Target element. </summary>
                [XmlElement("Name")]
				public List<string> Name = new List<string>();

				/// <summary> Determining Target Type.</summary>
				/// <returns>True=FE.
				/// False=Not.</returns>
				public bool IsFE()
				{
					return Type == (int)DataType.FE;
				}

				/// <summary> Determining Target Type.</summary>
				/// <returns>True=CP.
				/// False=Not.</returns>
				public bool IsCP()
				{
					return Type == (int)DataType.CP;
				}
			}
		}
    }

	#endregion
}
