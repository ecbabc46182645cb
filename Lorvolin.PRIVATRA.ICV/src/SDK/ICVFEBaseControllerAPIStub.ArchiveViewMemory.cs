#pragma warning disable 1591

namespace Lorvolin.PRIVATRA.ICV.SDK
{
	
	
	public partial class ICVFEBaseControllerAPIStub : Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPISender, IICVFEBaseControllerAPI
	{
		/// <summary>
		/// The request is built from this method's own reflection data, so both the message and the
		/// conversion on the last line follow whatever signature the method has. This getter takes
		/// no arguments, so its parameter array is empty and only the method metadata describes the
		/// call.
		/// </summary>
		[System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(214, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.SYNC)]
	    public  string IDef_Get_WLAN2CountryDefault()
	    {
	        // The trace runs on entry, before any message is built, so it is logged even when
	        // building or sending the message later fails.
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Trace("");
	        // Wrapping the method in its matching delegate and reading Method gives the MethodInfo
	        // for this very method. That MethodInfo is used twice: once to describe the call in
	        // CreateMessageData and once to supply ReturnType to the converter. If the delegate
	        // type's signature stopped matching the method's, this line would fail to compile
	        // rather than pass the wrong metadata along.
	        System.Reflection.MethodInfo mi = new IDef_Get_WLAN2CountryDefaultDelegate(IDef_Get_WLAN2CountryDefault).Method;
	        // Arguments go into this array in declaration order, and an empty array matches a
	        // parameterless method. The array must stay in step with the parameter list, because
	        // CreateMessageData receives both the values and the MethodInfo that describes them.
	        object[] rawParams = {
	        };
	        // The message is built only from this method's arguments and metadata, and no other
	        // state from this method goes into it.
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIMessage msgSend = this.CreateMessageData(rawParams, mi);
	        // SMsg is an ordinary blocking call whose response this getter needs before it can
	        // return anything. Nothing here catches exceptions, so any exception from creating or
	        // sending the message reaches the caller unchanged.
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIResponse msgRcv = SMsg(msgSend);
	        // toObject is given ReturnType, which is string here, to rebuild the value from
	        // ApiReturn. The cast to string is a reference conversion, so a null result reaches
	        // the caller as null instead of throwing. A non-string object would raise
	        // InvalidCastException.
	        return (string) Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(msgRcv.ApiReturn, mi.ReturnType);
	    }
		/// <summary>
		/// This getter follows the same request pattern as the one above, with number 215 and a
		/// bool result.
		/// </summary>
		[System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(215, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.SYNC)]
	    public  bool IDef_Get_ExportOperation()
	    {
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Trace("");
	        System.Reflection.MethodInfo mi = new IDef_Get_ExportOperationDelegate(IDef_Get_ExportOperation).Method;
	        object[] rawParams = {
	        };
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIMessage msgSend = this.CreateMessageData(rawParams, mi);
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIResponse msgRcv = SMsg(msgSend);
	        // Casting object to bool is an unboxing. If toObject returns null, the cast throws
	        // NullReferenceException. If it returns a boxed value of another type, such as an int,
	        // it throws InvalidCastException, because unboxing requires the exact type.
	        return (bool) Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(msgRcv.ApiReturn, mi.ReturnType);
	    }
		[System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(216, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.SYNC)]
	    public  int IDef_Get_DVDBurnMode()
	    {
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Trace("");
	        System.Reflection.MethodInfo mi = new IDef_Get_DVDBurnModeDelegate(IDef_Get_DVDBurnMode).Method;
	        object[] rawParams = {
	        };
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIMessage msgSend = this.CreateMessageData(rawParams, mi);
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIResponse msgRcv = SMsg(msgSend);
	        // The int unboxing follows the same exact-type rule, so the converter must produce a
	        // boxed Int32. For example, a boxed long holding 5 would fail this cast even though
	        // the value would fit in an int.
	        return (int) Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(msgRcv.ApiReturn, mi.ReturnType);
	    }
		[System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(217, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.SYNC)]
	    public  string IDef_Get_DVDBurnPath()
	    {
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Trace("");
	        System.Reflection.MethodInfo mi = new IDef_Get_DVDBurnPathDelegate(IDef_Get_DVDBurnPath).Method;
	        object[] rawParams = {
	        };
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIMessage msgSend = this.CreateMessageData(rawParams, mi);
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIResponse msgRcv = SMsg(msgSend);
	        // The returned path string goes to the caller without any check on null or on its
	        // content.
	        return (string) Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(msgRcv.ApiReturn, mi.ReturnType);
	    }
		[System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(218, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.SYNC)]
	    public  bool IDef_Get_AudioButtonDisableMode()
	    {
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Trace("");
	        System.Reflection.MethodInfo mi = new IDef_Get_AudioButtonDisableModeDelegate(IDef_Get_AudioButtonDisableMode).Method;
	        object[] rawParams = {
	        };
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIMessage msgSend = this.CreateMessageData(rawParams, mi);
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIResponse msgRcv = SMsg(msgSend);
	        // This bool is unboxed exactly as in the export getter, so a null result or a result
	        // of the wrong type throws here rather than turning into false.
	        return (bool) Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(msgRcv.ApiReturn, mi.ReturnType);
	    }
		[System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(219, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.SYNC)]
	    public  string IDef_Get_Classify_MaxCount()
	    {
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Trace("");
	        System.Reflection.MethodInfo mi = new IDef_Get_Classify_MaxCountDelegate(IDef_Get_Classify_MaxCount).Method;
	        object[] rawParams = {
	        };
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIMessage msgSend = this.CreateMessageData(rawParams, mi);
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIResponse msgRcv = SMsg(msgSend);
	        // The result is declared as string, so ReturnType steers toObject to a string and no
	        // numeric parsing happens in this method. The caller receives whatever string the
	        // converter produced.
	        return (string) Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(msgRcv.ApiReturn, mi.ReturnType);
	    }
		[System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(220, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.SYNC)]
	    public  int IDef_Get_ConnectRetryInterval()
	    {
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Trace("");
	        System.Reflection.MethodInfo mi = new IDef_Get_ConnectRetryIntervalDelegate(IDef_Get_ConnectRetryInterval).Method;
	        object[] rawParams = {
	        };
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIMessage msgSend = this.CreateMessageData(rawParams, mi);
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIResponse msgRcv = SMsg(msgSend);
	        // The int is returned exactly as converted, with no range check, so zero or negative
	        // values pass straight through to the caller.
	        return (int) Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(msgRcv.ApiReturn, mi.ReturnType);
	    }
		/// <summary>
		/// The LMem entries from here onward come in getter and setter pairs. In every pair the
		/// getter has an odd number and the setter directly after it the next even number, from 221
		/// up to 244.
		/// </summary>
		[System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(221, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.SYNC)]
	    public  System.Windows.Point LMem_Get_Recording_LastLocation()
	    {
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Trace("");
	        System.Reflection.MethodInfo mi = new LMem_Get_Recording_LastLocationDelegate(LMem_Get_Recording_LastLocation).Method;
	        object[] rawParams = {
	        };
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIMessage msgSend = this.CreateMessageData(rawParams, mi);
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIResponse msgRcv = SMsg(msgSend);
	        // System.Windows.Point is a struct of two doubles, so this cast is also an unboxing
	        // and needs toObject to return a boxed Point. A null from the converter makes the cast
	        // throw instead of giving the default point (0,0).
	        return (System.Windows.Point) Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(msgRcv.ApiReturn, mi.ReturnType);
	    }
		[System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(222, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.SYNC)]
	    public  void LMem_Set_Recording_LastLocation(System.Windows.Point location)
	    {
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Trace("");
	        System.Reflection.MethodInfo mi = new LMem_Set_Recording_LastLocationDelegate(LMem_Set_Recording_LastLocation).Method;
	        // Boxing the Point into this array copies its coordinates, so any change the caller
	        // makes to its own Point after this line cannot reach the request.
	        object[] rawParams = {
	            location};
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIMessage msgSend = this.CreateMessageData(rawParams, mi);
	        // This setter returns void, so the only outcome the caller sees is whether SMsg
	        // returns normally or throws.
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIResponse msgRcv = SMsg(msgSend);
	    }
		/// <summary>
		/// Day and night brightness use separate numbers, 223 to 226, and separate getters and
		/// setters. Each call carries a single value, and nothing here links the two.
		/// </summary>
		[System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(223, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.SYNC)]
	    public  int LMem_Get_VideoView_DayBrightness()
	    {
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Trace("");
	        System.Reflection.MethodInfo mi = new LMem_Get_VideoView_DayBrightnessDelegate(LMem_Get_VideoView_DayBrightness).Method;
	        object[] rawParams = {
	        };
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIMessage msgSend = this.CreateMessageData(rawParams, mi);
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIResponse msgRcv = SMsg(msgSend);
	        // The brightness comes back as a plain int, with no clamping to any range.
	        return (int) Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(msgRcv.ApiReturn, mi.ReturnType);
	    }
		[System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(224, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.SYNC)]
	    public  void LMem_Set_VideoView_DayBrightness(int value)
	    {
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Trace("");
	        System.Reflection.MethodInfo mi = new LMem_Set_VideoView_DayBrightnessDelegate(LMem_Set_VideoView_DayBrightness).Method;
	        // The int argument is boxed into the array with no validation before it is sent, so a
	        // value such as -1 or 1000 goes out unchanged.
	        object[] rawParams = {
	            value};
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIMessage msgSend = this.CreateMessageData(rawParams, mi);
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIResponse msgRcv = SMsg(msgSend);
	    }
		[System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(225, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.SYNC)]
	    public  int LMem_Get_VideoView_NightBrightness()
	    {
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Trace("");
	        System.Reflection.MethodInfo mi = new LMem_Get_VideoView_NightBrightnessDelegate(LMem_Get_VideoView_NightBrightness).Method;
	        object[] rawParams = {
	        };
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIMessage msgSend = this.CreateMessageData(rawParams, mi);
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIResponse msgRcv = SMsg(msgSend);
	        // Reading the night value needs its own request through SMsg, because this method
	        // keeps no copy of earlier results.
	        return (int) Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(msgRcv.ApiReturn, mi.ReturnType);
	    }
		[System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(226, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.SYNC)]
	    public  void LMem_Set_VideoView_NightBrightness(int value)
	    {
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Trace("");
	        System.Reflection.MethodInfo mi = new LMem_Set_VideoView_NightBrightnessDelegate(LMem_Set_VideoView_NightBrightness).Method;
	        // As with the day setter, the value is boxed and sent exactly as given.
	        object[] rawParams = {
	            value};
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIMessage msgSend = this.CreateMessageData(rawParams, mi);
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIResponse msgRcv = SMsg(msgSend);
	    }
		/// <summary>
		/// The audio1 to audio4 and camAudio1 to camAudio4 flags each have their own numbered
		/// getter and setter rather than one call that carries all of them.
		/// </summary>
		[System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(227, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.SYNC)]
	    public  bool LMem_Get_ArchiveOperationView_audio1Output()
	    {
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Trace("");
	        System.Reflection.MethodInfo mi = new LMem_Get_ArchiveOperationView_audio1OutputDelegate(LMem_Get_ArchiveOperationView_audio1Output).Method;
	        object[] rawParams = {
	        };
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIMessage msgSend = this.CreateMessageData(rawParams, mi);
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIResponse msgRcv = SMsg(msgSend);
	        // Each of these bool getters converts its result independently, so reading all eight
	        // audio flags takes eight separate calls to SMsg.
	        return (bool) Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(msgRcv.ApiReturn, mi.ReturnType);
	    }
		[System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(228, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.SYNC)]
	    public  void LMem_Set_ArchiveOperationView_audio1Output(bool value)
	    {
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Trace("");
	        System.Reflection.MethodInfo mi = new LMem_Set_ArchiveOperationView_audio1OutputDelegate(LMem_Set_ArchiveOperationView_audio1Output).Method;
	        // The bool is boxed as the only parameter. It is not compared with any current value
	        // first, so setting a flag to the value it already has still sends a message.
	        object[] rawParams = {
	            value};
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIMessage msgSend = this.CreateMessageData(rawParams, mi);
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIResponse msgRcv = SMsg(msgSend);
	    }
		[System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(229, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.SYNC)]
	    public  bool LMem_Get_ArchiveOperationView_audio2Output()
	    {
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Trace("");
	        System.Reflection.MethodInfo mi = new LMem_Get_ArchiveOperationView_audio2OutputDelegate(LMem_Get_ArchiveOperationView_audio2Output).Method;
	        object[] rawParams = {
	        };
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIMessage msgSend = this.CreateMessageData(rawParams, mi);
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIResponse msgRcv = SMsg(msgSend);
	        // The unboxing rule from the export getter applies here too: a null or a non-bool
	        // result throws.
	        return (bool) Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(msgRcv.ApiReturn, mi.ReturnType);
	    }
		[System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(230, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.SYNC)]
	    public  void LMem_Set_ArchiveOperationView_audio2Output(bool value)
	    {
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Trace("");
	        System.Reflection.MethodInfo mi = new LMem_Set_ArchiveOperationView_audio2OutputDelegate(LMem_Set_ArchiveOperationView_audio2Output).Method;
	        // The array holds exactly one element, matching this method's single parameter in the
	        // MethodInfo.
	        object[] rawParams = {
	            value};
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIMessage msgSend = this.CreateMessageData(rawParams, mi);
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIResponse msgRcv = SMsg(msgSend);
	    }
		[System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(231, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.SYNC)]
	    public  bool LMem_Get_ArchiveOperationView_audio3Output()
	    {
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Trace("");
	        System.Reflection.MethodInfo mi = new LMem_Get_ArchiveOperationView_audio3OutputDelegate(LMem_Get_ArchiveOperationView_audio3Output).Method;
	        object[] rawParams = {
	        };
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIMessage msgSend = this.CreateMessageData(rawParams, mi);
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIResponse msgRcv = SMsg(msgSend);
	        // This converts the same way as audio1 and audio2. Only the delegate, and with it the
	        // MethodInfo and number 231, differ.
	        return (bool) Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(msgRcv.ApiReturn, mi.ReturnType);
	    }
		[System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(232, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.SYNC)]
	    public  void LMem_Set_ArchiveOperationView_audio3Output(bool value)
	    {
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Trace("");
	        System.Reflection.MethodInfo mi = new LMem_Set_ArchiveOperationView_audio3OutputDelegate(LMem_Set_ArchiveOperationView_audio3Output).Method;
	        // This boxes its bool in the same way as the other setters and sends it unchanged.
	        object[] rawParams = {
	            value};
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIMessage msgSend = this.CreateMessageData(rawParams, mi);
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIResponse msgRcv = SMsg(msgSend);
	    }
		[System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(233, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.SYNC)]
	    public  bool LMem_Get_ArchiveOperationView_audio4Output()
	    {
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Trace("");
	        System.Reflection.MethodInfo mi = new LMem_Get_ArchiveOperationView_audio4OutputDelegate(LMem_Get_ArchiveOperationView_audio4Output).Method;
	        object[] rawParams = {
	        };
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIMessage msgSend = this.CreateMessageData(rawParams, mi);
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIResponse msgRcv = SMsg(msgSend);
	        // This is the last of the four plain audio getters. Its result depends entirely on
	        // what toObject makes of ApiReturn.
	        return (bool) Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(msgRcv.ApiReturn, mi.ReturnType);
	    }
		[System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(234, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.SYNC)]
	    public  void LMem_Set_ArchiveOperationView_audio4Output(bool value)
	    {
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Trace("");
	        System.Reflection.MethodInfo mi = new LMem_Set_ArchiveOperationView_audio4OutputDelegate(LMem_Set_ArchiveOperationView_audio4Output).Method;
	        // The setter builds its message from this single value and its own MethodInfo, with
	        // nothing shared with the getter at 233.
	        object[] rawParams = {
	            value};
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIMessage msgSend = this.CreateMessageData(rawParams, mi);
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIResponse msgRcv = SMsg(msgSend);
	    }
		[System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(235, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.SYNC)]
	    public  bool LMem_Get_ArchiveOperationView_camAudio1Output()
	    {
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Trace("");
	        System.Reflection.MethodInfo mi = new LMem_Get_ArchiveOperationView_camAudio1OutputDelegate(LMem_Get_ArchiveOperationView_camAudio1Output).Method;
	        object[] rawParams = {
	        };
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIMessage msgSend = this.CreateMessageData(rawParams, mi);
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIResponse msgRcv = SMsg(msgSend);
	        // The camAudio getters repeat the plain audio pattern with their own numbers, 235 to
	        // 241, and their own delegates.
	        return (bool) Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(msgRcv.ApiReturn, mi.ReturnType);
	    }
		[System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(236, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.SYNC)]
	    public  void LMem_Set_ArchiveOperationView_camAudio1Output(bool value)
	    {
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Trace("");
	        System.Reflection.MethodInfo mi = new LMem_Set_ArchiveOperationView_camAudio1OutputDelegate(LMem_Set_ArchiveOperationView_camAudio1Output).Method;
	        // This boxes the flag unchanged and sends it as the only argument.
	        object[] rawParams = {
	            value};
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIMessage msgSend = this.CreateMessageData(rawParams, mi);
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIResponse msgRcv = SMsg(msgSend);
	    }
		[System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(237, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.SYNC)]
	    public  bool LMem_Get_ArchiveOperationView_camAudio2Output()
	    {
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Trace("");
	        System.Reflection.MethodInfo mi = new LMem_Get_ArchiveOperationView_camAudio2OutputDelegate(LMem_Get_ArchiveOperationView_camAudio2Output).Method;
	        object[] rawParams = {
	        };
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIMessage msgSend = this.CreateMessageData(rawParams, mi);
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIResponse msgRcv = SMsg(msgSend);
	        // The cast to bool unboxes the converted result and throws on null or on any other
	        // boxed type.
	        return (bool) Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(msgRcv.ApiReturn, mi.ReturnType);
	    }
		[System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(238, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.SYNC)]
	    public  void LMem_Set_ArchiveOperationView_camAudio2Output(bool value)
	    {
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Trace("");
	        System.Reflection.MethodInfo mi = new LMem_Set_ArchiveOperationView_camAudio2OutputDelegate(LMem_Set_ArchiveOperationView_camAudio2Output).Method;
	        // This setter shows the same behaviour: no check on the incoming value, and no result
	        // is given back.
	        object[] rawParams = {
	            value};
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIMessage msgSend = this.CreateMessageData(rawParams, mi);
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIResponse msgRcv = SMsg(msgSend);
	    }
		[System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(239, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.SYNC)]
	    public  bool LMem_Get_ArchiveOperationView_camAudio3Output()
	    {
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Trace("");
	        System.Reflection.MethodInfo mi = new LMem_Get_ArchiveOperationView_camAudio3OutputDelegate(LMem_Get_ArchiveOperationView_camAudio3Output).Method;
	        object[] rawParams = {
	        };
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIMessage msgSend = this.CreateMessageData(rawParams, mi);
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIResponse msgRcv = SMsg(msgSend);
	        // The MethodInfo's ReturnType of bool is what tells toObject the target type for this
	        // reply.
	        return (bool) Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(msgRcv.ApiReturn, mi.ReturnType);
	    }
		[System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(240, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.SYNC)]
	    public  void LMem_Set_ArchiveOperationView_camAudio3Output(bool value)
	    {
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Trace("");
	        System.Reflection.MethodInfo mi = new LMem_Set_ArchiveOperationView_camAudio3OutputDelegate(LMem_Set_ArchiveOperationView_camAudio3Output).Method;
	        // The value is sent exactly as given, and SMsg throwing is the only failure the caller
	        // can see.
	        object[] rawParams = {
	            value};
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIMessage msgSend = this.CreateMessageData(rawParams, mi);
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIResponse msgRcv = SMsg(msgSend);
	    }
		[System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(241, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.SYNC)]
	    public  bool LMem_Get_ArchiveOperationView_camAudio4Output()
	    {
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Trace("");
	        System.Reflection.MethodInfo mi = new LMem_Get_ArchiveOperationView_camAudio4OutputDelegate(LMem_Get_ArchiveOperationView_camAudio4Output).Method;
	        object[] rawParams = {
	        };
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIMessage msgSend = this.CreateMessageData(rawParams, mi);
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIResponse msgRcv = SMsg(msgSend);
	        // This is the last camAudio getter, number 241. It converts and unboxes the same way
	        // as the three before it.
	        return (bool) Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(msgRcv.ApiReturn, mi.ReturnType);
	    }
		[System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(242, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.SYNC)]
	    public  void LMem_Set_ArchiveOperationView_camAudio4Output(bool value)
	    {
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Trace("");
	        System.Reflection.MethodInfo mi = new LMem_Set_ArchiveOperationView_camAudio4OutputDelegate(LMem_Set_ArchiveOperationView_camAudio4Output).Method;
	        // Like the other setters here, this one packs one bool and waits for SMsg before
	        // returning.
	        object[] rawParams = {
	            value};
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIMessage msgSend = this.CreateMessageData(rawParams, mi);
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIResponse msgRcv = SMsg(msgSend);
	    }
		[System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(243, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.SYNC)]
	    public  bool LMem_Get_ArchiveOperationView_openClassifyTab()
	    {
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Trace("");
	        System.Reflection.MethodInfo mi = new LMem_Get_ArchiveOperationView_openClassifyTabDelegate(LMem_Get_ArchiveOperationView_openClassifyTab).Method;
	        object[] rawParams = {
	        };
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIMessage msgSend = this.CreateMessageData(rawParams, mi);
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIResponse msgRcv = SMsg(msgSend);
	        // The openClassifyTab flag is read through its own request, number 243, and unboxed to
	        // bool.
	        return (bool) Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(msgRcv.ApiReturn, mi.ReturnType);
	    }
		[System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(244, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.SYNC)]
	    public  void LMem_Set_ArchiveOperationView_openClassifyTab(bool value)
	    {
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Trace("");
	        System.Reflection.MethodInfo mi = new LMem_Set_ArchiveOperationView_openClassifyTabDelegate(LMem_Set_ArchiveOperationView_openClassifyTab).Method;
	        // This boxes the bool for number 244, the final LMem setter in this file.
	        object[] rawParams = {
	            value};
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIMessage msgSend = this.CreateMessageData(rawParams, mi);
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIResponse msgRcv = SMsg(msgSend);
	    }
		/// <summary>
		/// This attribute carries MsgSyncType.ASYNC, unlike the SYNC methods around it, but the
		/// body itself does nothing different. It still calls SMsg and receives an ICVAPIResponse
		/// before returning.
		/// </summary>
		[System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(245, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.ASYNC)]
	    public  void StealthApplication_SetSDKModeASync(Lorvolin.PRIVATRA.ICV.FESDK.InternalMode mode)
	    {
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Trace("");
	        System.Reflection.MethodInfo mi = new StealthApplication_SetSDKModeASyncDelegate(StealthApplication_SetSDKModeASync).Method;
	        // The enum value is boxed as its enum type, not as its underlying integer, so the
	        // array element keeps the InternalMode type.
	        object[] rawParams = {
	            mode};
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIMessage msgSend = this.CreateMessageData(rawParams, mi);
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIResponse msgRcv = SMsg(msgSend);
	    }
		/// <summary>
		/// This method is also marked ASYNC, takes no arguments and returns void, so the caller
		/// gets nothing back from it except a normal return or an exception.
		/// </summary>
		[System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(246, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.ASYNC)]
	    public  void StealthApplication_GetFiveFieldsCodedASync()
	    {
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Trace("");
	        System.Reflection.MethodInfo mi = new StealthApplication_GetFiveFieldsCodedASyncDelegate(StealthApplication_GetFiveFieldsCodedASync).Method;
	        // An empty parameter array matches this parameterless method, as in the getters above.
	        object[] rawParams = {
	        };
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIMessage msgSend = this.CreateMessageData(rawParams, mi);
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIResponse msgRcv = SMsg(msgSend);
	    }
		/// <summary>
		/// This method is marked SYNC again, so of all the methods here only the two numbered 245
		/// and 246 carry ASYNC.
		/// </summary>
		[System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(247, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.SYNC)]
	    public  void VpuControl_SetAutoUploadMode(Lorvolin.PRIVATRA.ICV.FESDK.UploadType mode)
	    {
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Trace("");
	        System.Reflection.MethodInfo mi = new VpuControl_SetAutoUploadModeDelegate(VpuControl_SetAutoUploadMode).Method;
	        // The UploadType value is boxed with its enum type kept and is not checked against any
	        // set of allowed values before it is sent.
	        object[] rawParams = {
	            mode};
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIMessage msgSend = this.CreateMessageData(rawParams, mi);
	        // As with every void method here, an exception from SMsg is the only failure signal,
	        // and otherwise the call ends once SMsg returns.
	        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIResponse msgRcv = SMsg(msgSend);
	    }
	}
}
    #pragma warning restore 1591
