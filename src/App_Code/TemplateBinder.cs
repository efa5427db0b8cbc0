using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;

namespace OBLARIA.App_Code
{
    /// <summary>
    /// Lets a binary formatter make only the types that a saved project holds: the program's own,
    /// and the framework and Telerik types of their fields. Any other type stops the read.
    /// </summary>
    public class TemplateBinder : SerializationBinder
    {
        private static readonly Type[] allowedTypes = { typeof(MemoryStream), typeof(Color), typeof(Size), typeof(Rectangle), typeof(PointF), typeof(Guid),
            typeof(Telerik.WinControls.GradientStyles), typeof(Telerik.WinControls.ElementVisibility) };

        public override Type BindToType(string assemblyName, string typeName)
        {
            string name = new AssemblyName(assemblyName).Name;
            Assembly own = typeof(TemplateBinder).Assembly;
            Type ownType = name == own.GetName().Name ? own.GetType(typeName) : null;
            if (ownType != null)
                return ownType;

            foreach (Type type in allowedTypes)
                if (type.FullName == typeName && type.Assembly.GetName().Name == name)
                    return type;

            throw new SerializationException("A project file may not hold the type " + typeName + ".");
        }
    }
}
