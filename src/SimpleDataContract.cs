using System;
using System.Runtime.Serialization;
using Fenlalio.CommonLibrary.SOA;

namespace MDATests.Performance.Tests
{
    /// <summary>
    /// This contract carries no audit data, so its output size is the baseline for the audit-field
    /// comparison.
    /// </summary>
    [DataContract]
    public class SimpleDataContract
    {
        [DataMember]
        public String Name { get; set; }

        // this property is just to avoid any errors reghardin the change member attribute name
        // as the property with other Normal values
        [DataMember]
        public AuditClass Audit { get; set; }
    }

    /// <summary>
    /// Audit fields come from the EntityDataContract base, so this type's serialized size depends
    /// on that class.
    /// </summary>
    [DataContract]
    public class SimpleDataContractWithAuditFields : EntityDataContract
    {
        [DataMember]
        public String Name { get; set; }
    }
}
