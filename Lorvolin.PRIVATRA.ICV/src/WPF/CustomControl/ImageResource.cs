using System;
using System.Reflection;
using System.Windows.Media.Imaging;

namespace Lorvolin.PRIVATRA.ICV.WPF.CustomControl
{
    /// <summary>
    /// The controls' images come from the application's named image resources, which APFW's
    /// ICVResource reads (the day/night and language tables). It is found by name at run time so
    /// that this library does not depend on the framework assembly; a missing name gives null.
    /// </summary>
    internal static class ImageResource
    {
        private static MethodInfo getBitmapSource;

        internal static BitmapSource Get(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            if (getBitmapSource == null)
            {
                Type type = Type.GetType("Lorvolin.PRIVATRA.ICV.APFW.Resource.ICVResource, ICVAPFW");
                if (type == null)
                {
                    return null;
                }
                getBitmapSource = type.GetMethod("GetBitmapSource", new Type[] { typeof(string) });
            }
            return getBitmapSource.Invoke(null, new object[] { name }) as BitmapSource;
        }
    }
}
