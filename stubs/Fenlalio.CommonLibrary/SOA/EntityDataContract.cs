// Stand-in for the maker's common library (Fenlalio.CommonLibrary), which can't be had:
// the data contract base that carries the audit fields of an entity.
using System;
using System.Runtime.Serialization;

namespace Fenlalio.CommonLibrary.SOA
{
    [DataContract]
    public class EntityDataContract
    {
        [DataMember]
        public long Id { get; set; }

        [DataMember]
        public int VersionNumber { get; set; }

        [DataMember]
        public string AuditLot { get; set; }

        [DataMember]
        public bool AuditIsVisible { get; set; }

        [DataMember]
        public string CreateAuthor { get; set; }

        [DataMember]
        public DateTime CreateDate { get; set; }

        [DataMember]
        public string CreateSubstitute { get; set; }

        [DataMember]
        public short? CreateSubstituteRole { get; set; }

        [DataMember]
        public string CreateAppName { get; set; }

        [DataMember]
        public Guid CreateTransactionId { get; set; }

        [DataMember]
        public string VersionAuthor { get; set; }

        [DataMember]
        public DateTime VersionDate { get; set; }

        [DataMember]
        public string VersionSubstitute { get; set; }

        [DataMember]
        public short? VersionSubstituteRole { get; set; }

        [DataMember]
        public string VersionAppName { get; set; }

        [DataMember]
        public Guid VersionTransactionId { get; set; }
    }
}
