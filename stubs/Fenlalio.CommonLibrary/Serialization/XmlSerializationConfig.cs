// Stand-in for the maker's common library (Fenlalio.CommonLibrary), which can't be had:
// the per-field settings that BaseEntity.SerializeToXml follows.
using System.Collections.Generic;

namespace Fenlalio.CommonLibrary.Serialization
{
    public class XmlSerializationConfig
    {
        private readonly Dictionary<string, AttributeXmlSerializationConfig> fields = new Dictionary<string, AttributeXmlSerializationConfig>();

        public void AddFieldSerialization(string fieldName, AttributeXmlSerializationConfig config)
        {
            fields[fieldName] = config;
        }

        internal bool IsAttribute(string fieldName)
        {
            return fields.ContainsKey(fieldName);
        }
    }

    /// <summary>
    /// Marks a field to be written as an XML attribute of the entity's element.
    /// </summary>
    public class AttributeXmlSerializationConfig
    {
    }
}
