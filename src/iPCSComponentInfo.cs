using System;
using System.Windows;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo
{
    /// <summary>
    /// Stores the details of an iPCS component
    /// </summary>
    public class iPCSComponentInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="iPCSComponentInfo"/> class.
        /// Coordinates of the location will be rounded to integers.
        /// </summary>
        /// <param name="name">The name of the component(i.e. GenericItemName).</param>
        /// <param name="type">The type of the component.</param>
        /// <param name="loc">The location of the component.</param>
        /// <param name="typeName">The type name of the component.</param>
        public iPCSComponentInfo(string name, string type, Point loc, string typeName)
        {
            Name = name;
            Type = type;
            // Rounding uses Math.Round's default to-even rule, so 2.5 becomes 2 and 3.5 becomes 4.
            Location = new Point(Math.Round(loc.X), Math.Round(loc.Y));
            TypeName = typeName;
        }

        /// <summary>
        /// Gets the name of the component (i.e. GenericItemName)
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets the type of the component.
        /// </summary>
        public string Type { get; private set; }

        /// <summary>
        /// Gets the location of the component.
        /// </summary>
        public Point Location { get; private set; }

        /// <summary>
        /// Gets the type name of the component.
        /// </summary>
        public string TypeName { get; private set; }
    }
}
