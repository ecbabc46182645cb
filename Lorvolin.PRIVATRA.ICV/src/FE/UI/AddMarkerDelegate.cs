using System;
using static Lorvolin.PRIVATRA.ICV.WPF.CustomControl.SliderEx;

namespace Lorvolin.PRIVATRA.ICV.FE.UI
{
    /// <summary>
    /// AddMarkerDelegate
    /// </summary>
    /// <param name="pos">Range</param>
    public delegate void AddMarkerDelegate(Range pos);
}
