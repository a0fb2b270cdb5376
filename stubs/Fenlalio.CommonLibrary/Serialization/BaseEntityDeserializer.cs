// Stand-in for the maker's common library (Fenlalio.CommonLibrary), which can't be had:
// reads back the binary format that BaseEntity.SerializeToBinary writes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Fenlalio.CommonLibrary.Entities;

namespace Fenlalio.CommonLibrary.Serialization
{
    public static class BaseEntityDeserializer
    {
        private static readonly Dictionary<string, Type> entityTypes = new Dictionary<string, Type>();

        /// <summary>
        /// Registers the entity types of an assembly by full name, so that the names read from a
        /// stream can be resolved.
        /// </summary>
        public static void AddAssemblyTypes(Assembly assembly)
        {
            foreach (var type in assembly.GetTypes())
            {
                if (typeof(BaseEntity).IsAssignableFrom(type) && !type.IsAbstract)
                    entityTypes[type.FullName] = type;
            }
        }

        public static T DeserializeFromBinary<T>(BinaryReader reader) where T : BaseEntity
        {
            var name = reader.ReadString();
            if (!entityTypes.TryGetValue(name, out var type))
                throw new InvalidOperationException("The entity type " + name + " is not registered.");

            var entity = (T)Activator.CreateInstance(type);
            foreach (var property in BaseEntity.GetFields(type))
            {
                if (reader.ReadBoolean())
                    property.SetValue(entity, ReadValue(reader, property));
            }
            return entity;
        }

        private static object ReadValue(BinaryReader reader, PropertyInfo property)
        {
            var type = property.PropertyType;
            if (type == typeof(byte[])) return reader.ReadBytes(reader.ReadInt32());
            if (type == typeof(bool)) return reader.ReadBoolean();
            if (type == typeof(DateTime)) return DateTime.FromBinary(reader.ReadInt64());
            if (type == typeof(decimal)) return reader.ReadDecimal();
            if (type == typeof(double)) return reader.ReadDouble();
            if (type.IsEnum) return Enum.ToObject(type, reader.ReadInt64());
            if (type == typeof(Guid)) return new Guid(reader.ReadBytes(16));
            if (type == typeof(int)) return reader.ReadInt32();
            if (type == typeof(long)) return reader.ReadInt64();
            if (type == typeof(short)) return reader.ReadInt16();
            if (type == typeof(float)) return reader.ReadSingle();
            if (type == typeof(string)) return reader.ReadString();
            throw new NotSupportedException("Cannot deserialize field " + property.Name + " of type " + type);
        }
    }
}
