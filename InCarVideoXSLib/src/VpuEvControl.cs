namespace InCarVideoXSLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The coclass interface of the XS control's VPU event object, created as VpuEvControlClass.
    /// </summary>
    [ComImport, Guid("C7411AFB-EDB0-42E2-A76F-030B5D885624"), CoClass(typeof(VpuEvControlClass))]
    public interface VpuEvControl : IVpuEvControl
    {
    }
}
