// Stand-in for PsApiCls, the wearable camera maker's tamper-detection library that the back-end
// server's IntegrityChecker asks whether a camera recording was altered (DetectAlteration, which
// answers through its listeners). The real library needs the maker's native engine; without it
// the checker is not ready, and the recording is reported as not verified.
using System;

public class PsApiCls : IDisposable
{
    public delegate void DetectAlterationListener(int result, IntPtr fileName);
    public delegate void ErrListener(int errorCode, string description);

    /// <summary>Whether the native engine is loaded: never here.</summary>
    public bool isReady
    {
        get { return false; }
    }

    /// <summary>Last result of DetectAlteration (-99 while none has come).</summary>
    public int OnDetectResult { get; private set; } = -99;

    /// <summary>Last error code (0 while none has come).</summary>
    public int OnErrCode { get; private set; }

    public void SetDetectAlterationListener(DetectAlterationListener listener)
    {
    }

    public void SetErrListener(ErrListener listener)
    {
    }

    public void ClearStatus()
    {
        OnDetectResult = -99;
        OnErrCode = 0;
    }

    /// <summary>Starts the check of the file: refused without the engine.</summary>
    public int DetectAlteration(int mode, string filePath)
    {
        return -1;
    }

    public void Dispose()
    {
    }
}
