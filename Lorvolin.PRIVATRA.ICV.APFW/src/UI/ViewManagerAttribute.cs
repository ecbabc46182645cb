/*
 * Declares the class-level attributes that NavigatorManager reads by reflection to register views.
 * ParentViewAttribute marks a window type with its window key. ChildViewAttribute places a control
 * type under a window key, a position key and a display key, and may be repeated on one class.
 * ViewModelAttribute holds a single Class value.
 */
namespace Lorvolin.PRIVATRA.ICV.APFW.UI
{
    using System;
    using System.Reflection;

    #region ChildViewAttribute

    [Obfuscation(Exclude = false, Feature = "-rename")]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class ChildViewAttribute : Attribute
    {
        private object windowKey;
        private object postionKey;
        private object displayKey;

        public object WindowKey
        {
            set
            {
                windowKey = value;
            }
            get
            {
                return windowKey;
            }
        }

        public object PositionKey
        {
            set
            {
                postionKey = value;
            }
            get
            {
                return postionKey;
            }
        }

        public object DisplayKey
        {
            set
            {
                displayKey = value;
            }
            get
            {
                return displayKey;
            }
        }

        /// <summary>
        /// Attribute arguments must be constants, typeof expressions or enum values, so these keys
        /// are in practice strings, numbers, enums or types. NavigatorManager's dictionaries
        /// compare them with Equals and GetHashCode.
        /// </summary>
        public ChildViewAttribute(object windowKey, object postionKey, object displayKey)
        {
            this.WindowKey = windowKey;
            this.PositionKey = postionKey;
            this.DisplayKey = displayKey;
        }
    }

    #endregion

    #region ParentViewAttribute

    [Obfuscation(Exclude = false, Feature = "-rename")]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class ParentViewAttribute : Attribute
    {
        private object windowKey;

        public object WindowKey
        {
            set
            {
                windowKey = value;
            }
            get
            {
                return windowKey;
            }
        }

        public ParentViewAttribute(object windowKey)
        {
            this.WindowKey = windowKey;
        }
    }

    #endregion

    #region ViewModelAttribute

    [Obfuscation(Exclude = false, Feature = "-rename")]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class ViewModelAttribute : Attribute
    {
        private object className;

        public object Class
        {
            set
            {
                className = value;
            }
            get
            {
                return className;
            }
        }

        public ViewModelAttribute(object className)
        {
            this.Class = className;
        }
    }

    #endregion
}
