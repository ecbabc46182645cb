using System;
using System.IO;
using System.Xml.Serialization;

using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Utility;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    internal partial class ContentsManager
    {
        /// <summary>
        /// Reads the XML of ContentsDetailInfo. onlineStatus (the Data Archiver state, an enum
        /// with no named values) is not read from the database.
        /// </summary>
        private static readonly Lazy<XmlSerializer> detailInfoSerializer = new Lazy<XmlSerializer>(createDetailInfoSerializer);

        private static XmlSerializer createDetailInfoSerializer()
        {
            XmlAttributeOverrides overrides = new XmlAttributeOverrides();
            overrides.Add(typeof(ContentsDetailInfo), "onlineStatus", new XmlAttributes { XmlIgnore = true });
            return new XmlSerializer(typeof(ContentsDetailInfo), overrides);
        }

        /// <summary>
        /// Runs the contents information request. From the server the answer is the detail it
        /// sent. From the database (gsp_ContentsInfoGet) the first row holds the detail as the XML
        /// of ContentsDetailInfo in column "Info" and, when a thumbnail is asked for, its image in
        /// column "Thumbnail", which is written to thumbSavePath.
        /// </summary>
        private BesErrorID GetInfomation(ref ProcInfo info, string thumbSavePath)
        {
            info.err.err = null;
            BesErrorID ret = this.ExecuteSQL(ref info);

            if (!BesErrorUtl.IsSuccess(ret))
            {
                BesOutputLog.OutputError("The error is request error. The position is GetInfomation method");
                return ret;
            }

            if (IsDBUse)
            {
                // No rows means the contents does not exist.
                if (info.data == null || info.data.Count == 0)
                {
                    info.err.errID = DBErrorID.ContentsNoExist;
                    BesOutputLog.OutputError("The detail information is no exist");
                    return BesErrorID.ErrorDBRead;
                }

                string xml = BesUtil.ConvertString(info.data[0].data["Info"]);
                using (StringReader reader = new StringReader(xml))
                {
                    info.retData = (ContentsDetailInfo)detailInfoSerializer.Value.Deserialize(reader);
                }

                byte[] thumbnail = info.data[0].data["Thumbnail"] as byte[];
                if (!string.IsNullOrEmpty(thumbSavePath) && thumbnail != null)
                {
                    File.WriteAllBytes(thumbSavePath, thumbnail);
                }
            }
            return ret;
        }
    }
}
