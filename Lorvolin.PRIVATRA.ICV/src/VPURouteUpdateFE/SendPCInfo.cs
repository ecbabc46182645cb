/*
 * Reports this PC's identity (MAC address, machine name, application version and a UTC timestamp)
 * into the PC-info document that the base class sends. The info record is built once in the
 * constructor, and each read merges that same record into the parsed PCInfo through update. Every
 * execution of one instance therefore reports the same LastApplyDate.
 */
using BESDK.Utility;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.FESDK.VPURouteUpdate;
using System;

namespace Lorvolin.PRIVATRA.ICV.VPURouteUpdateFE
{
    public class SendPCInfo : CommonInfo
    {
        private PCInfo.PCElement.InfoElement info;

        public SendPCInfo(FESDK.IVpuControl control, string macaddress, string appVersion)
            : base(control)
        {
            // createInfo runs only here, so the timestamp marks construction time, not each send.
            this.info = this.createInfo(macaddress, appVersion);
        }

        protected override ProcessType getProcessType()
        {
            return ProcessType.Send;
        }

        protected override string getTargetFileName()
        {
            return "USER05";
        }

        protected override string getTargetFileNamePattern()
        {
            return @"USER05_.{32}.TXT$";
        }

        protected override Type getDataType()
        {
            return typeof(PCInfo);
        }

        protected override void onError(Exception e)
        {
            ICVApplication.AppLogger.Error("Send PC Info Process Error", e);
        }

        protected override void onComplete()
        {
            ICVApplication.AppLogger.Info("Send PC Info Process Success");
        }

        protected override void onUpload(String url, bool result)
        {
        }

        protected override void onDelete(String url, bool result)
        {
        }

        /// <summary>
        /// The FE does not merge version folders (the BE does); nothing is uploaded by merge().
        /// </summary>
        protected override object merge(System.Collections.Generic.List<object> datalist, string[] urls)
        {
            return null;
        }

        protected override bool onRead(ref Object data, String[] urls)
        {
            ((PCInfo)data).update(this.info);
            return true;
        }

        private PCInfo.PCElement.InfoElement createInfo(string macaddress, string appVersion)
        {
            return new PCInfo.PCElement.InfoElement()
            {
                MacAddress = macaddress,
                Name = Environment.MachineName,
                Version = appVersion,
                LastApplyDate = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss.fff")
            };
        }
    }
}
