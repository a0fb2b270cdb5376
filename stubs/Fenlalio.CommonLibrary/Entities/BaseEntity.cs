// Stand-in for the maker's common library (Fenlalio.CommonLibrary), which can't be had:
// the entity base with its binary and configurable XML formats.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using Fenlalio.CommonLibrary.Serialization;

namespace Fenlalio.CommonLibrary.Entities
{
    public abstract class BaseEntity
    {
        /// <summary>
        /// The public read/write properties of an entity type, ordered by name, so that the writer
        /// and the reader of the binary format walk them in the same order.
        /// </summary>
        internal static PropertyInfo[] GetFields(Type type)
        {
            return type.GetProperties()
                .Where(p => p.CanRead && p.CanWrite)
                .OrderBy(p => p.Name, StringComparer.Ordinal)
                .ToArray();
        }

        /// <summary>
        /// Writes the type name, then each field as a presence flag followed, unless null, by its
        /// value. The stream is left open.
        /// </summary>
        public void SerializeToBinary(Stream stream)
        {
            using (var writer = new BinaryWriter(stream, Encoding.UTF8, true))
            {
                writer.Write(GetType().FullName);
                foreach (var property in GetFields(GetType()))
                {
                    var value = property.GetValue(this);
                    writer.Write(value != null);
                    switch (value)
                    {
                        case null: break;
                        case byte[] v: writer.Write(v.Length); writer.Write(v); break;
                        case bool v: writer.Write(v); break;
                        case DateTime v: writer.Write(v.ToBinary()); break;
                        case decimal v: writer.Write(v); break;
                        case double v: writer.Write(v); break;
                        case Enum v: writer.Write(Convert.ToInt64(v)); break;
                        case Guid v: writer.Write(v.ToByteArray()); break;
                        case int v: writer.Write(v); break;
                        case long v: writer.Write(v); break;
                        case short v: writer.Write(v); break;
                        case float v: writer.Write(v); break;
                        case string v: writer.Write(v); break;
                        default: throw new NotSupportedException("Cannot serialize field " + property.Name + " of type " + property.PropertyType);
                    }
                }
            }
        }

        /// <summary>
        /// Writes one element named after the entity type: the fields that the config maps to an
        /// attribute as its attributes, every other field as a child element; null fields are left
        /// out. The stream is left open.
        /// </summary>
        public void SerializeToXml(Stream stream, XmlSerializationConfig config)
        {
            using (var writer = XmlWriter.Create(stream))
            {
                writer.WriteStartElement(GetType().Name);
                // Attributes must precede child elements; OrderBy is stable, so each group keeps the
                // name order.
                foreach (var property in GetFields(GetType()).OrderBy(p => !config.IsAttribute(p.Name)))
                {
                    var value = property.GetValue(this);
                    if (value == null)
                        continue;
                    var isAttribute = config.IsAttribute(property.Name);
                    if (isAttribute)
                        writer.WriteStartAttribute(property.Name);
                    else
                        writer.WriteStartElement(property.Name);
                    // XmlWriter writes the other primitive types, and byte[] as base64, in XML's own formats.
                    writer.WriteValue(value is Guid || value is Enum ? value.ToString() : value);
                    if (isAttribute)
                        writer.WriteEndAttribute();
                    else
                        writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
        }
    }
}
