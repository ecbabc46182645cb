/*
 * Marks a property or field as a view parameter, with a direction and an optional name. Direction
 * defaults to Both and Name to null, and the three shorter constructors all chain to the
 * two-argument one.
 */
namespace Lorvolin.PRIVATRA.ICV.APFW.UI
{
    using System;

    /// <summary>
    /// AllowMultiple keeps its default of false, so each member carries at most one of these
    /// attributes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class ViewParameterAttribute : Attribute
    {
        private Direction direction;
        private string name;

        public Direction Direction
        {
            get { return this.direction; }
            set { this.direction = value; }
        }

        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }
        
        public ViewParameterAttribute()
            : this(Direction.Both, null)
        {
        }

        public ViewParameterAttribute(Direction direction)
            : this(direction, null)
        {
        }

        public ViewParameterAttribute(string name)
            : this(Direction.Both, name)
        {
        }

        public ViewParameterAttribute(Direction direction, string name)
        {
            this.direction = direction;
            this.name = name;
        }
    }
}
