namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// Server settings by the names the network settings code writes them under; each is the
    /// ParamName item of the same meaning.
    /// </summary>
    internal enum FunctionCode
    {
        ServerBecStreamPort = (int)ParamName.ServerBecStreamPortName,
        ServerFEStreamPort = (int)ParamName.ServerFEStreamPortName,
        ServerStrmIPAddress = (int)ParamName.ServerStrmIPName,
        ServerStrmCtrlPort = (int)ParamName.ServerBeStreamCtrlPortName,
        ServerStrmBesVideoPort = (int)ParamName.ServerBesStreamVideoPortName,
        ServerStrmBesAudioPort = (int)ParamName.ServerBesStreamAudioPortName,
        ServerStrmBesMetaPort = (int)ParamName.ServerBesStreamMetaPortName,
        ServerOfficeName = (int)ParamName.ServerOfficeCodeName,
        ServerSMTPServer = (int)ParamName.ServerSMTPServer,
        ServerSMTPAccount = (int)ParamName.ServerSMTPAccount,
        ServerSMTPPassword = (int)ParamName.ServerSMTPPassword,
        ServerSMTPPort = (int)ParamName.ServerSMTPPort,
        SereverPollingSetting = (int)ParamName.SereverPollingSetting,
        ServerPollingSettingForBWC = (int)ParamName.ServerPollingSettingForBWC,
    }
}
