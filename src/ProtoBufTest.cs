/*
 * Defines a protobuf-net contract that carries the same thirteen scalar values Program assigns to
 * PrimitiveAttributesEntity, plus audit, identity, version and nullable members, so the
 * BinarySerialization benchmark compares equal data. On the wire, each automatic property is
 * identified by its ProtoMember tag, not by its name or declaration position.
 */
using MDAUnitTests.Entities.Test;
using System;

namespace MDATests.Performance.Tests
{
    /// <summary>
    /// Tags 1 through 42 are each used exactly once; protobuf-net needs tags to be unique and
    /// positive within a contract, and changing an existing tag makes earlier serialized bytes
    /// decode into a different member or be skipped.
    /// </summary>
    [ProtoBuf.ProtoContract]
    public class ProtoBufTest
    {
        /// <summary>
        /// Tags 1 to 15 fit the field key into one byte, so the thirteen members the benchmark
        /// fills use the short form; for example, tag 1 with the length-delimited wire type 2 gives
        /// the key (1 &lt;&lt; 3) | 2 = 10.
        /// </summary>
        [ProtoBuf.ProtoMember(1)]
        public byte[] BinaryAtt
        {
            get;set;
        }

        [ProtoBuf.ProtoMember(2)]
        public bool BooleanAtt
        {
            get;set;
        }

        [ProtoBuf.ProtoMember(3)]
        public DateTime DateTimeAtt
        {
            get;set;
        }

        [ProtoBuf.ProtoMember(4)]
        public double DoubleAtt
        {
            get;set;
        }

        [ProtoBuf.ProtoMember(5)]
        public PrimitiveAttributeEntityLovEnum EnumAtt
        {
            get;set;
        }

        [ProtoBuf.ProtoMember(6)]
        public Guid GuidAtt
        {
            get;set;
        }

        /// <summary>
        /// Written as a varint; the benchmark's int.MaxValue has 31 significant bits, and at seven
        /// bits per byte it takes five bytes.
        /// </summary>
        [ProtoBuf.ProtoMember(7)]
        public Int32 IntAtt
        {
            get;set;
        }

        /// <summary>
        /// long.MaxValue has 63 significant bits, so its varint takes nine bytes.
        /// </summary>
        [ProtoBuf.ProtoMember(8)]
        public Int64 LongAtt
        {
            get;set;
        }

        [ProtoBuf.ProtoMember(9)]
        public String LongTextAtt
        {
            get;set;
        }

        [ProtoBuf.ProtoMember(10)]
        public Int16 ShortAtt
        {
            get;set;
        }

        [ProtoBuf.ProtoMember(11)]
        public float SingleAtt
        {
            get;set;
        }

        [ProtoBuf.ProtoMember(12)]
        public String TextAtt
        {
            get;set;
        }

        [ProtoBuf.ProtoMember(13)]
        public decimal DecimalAtt
        {
            get;set;
        }

        /// <summary>
        /// Declared first among the audit members but tagged 28, after VersionNumber's 27;
        /// reordering declarations leaves the wire format unchanged as long as the tags stay the
        /// same.
        /// </summary>
        [ProtoBuf.ProtoMember(28)]
        public virtual string AuditLot
        {
            get; set;
        }

        [ProtoBuf.ProtoMember(14)]
        public virtual bool AuditIsVisible
        {
            get; set;
        }

        [ProtoBuf.ProtoMember(15)]
        public virtual string CreateAuthor
        {
            get; set;
        }

        /// <summary>
        /// From tag 16 onward the field key needs two bytes, since (16 &lt;&lt; 3) already exceeds
        /// the seven bits one varint byte holds, so each of these members costs one extra byte when
        /// written.
        /// </summary>
        [ProtoBuf.ProtoMember(16)]
        public virtual DateTime CreateDate
        {
            get; set;
        }

        [ProtoBuf.ProtoMember(17)]
        public virtual string CreateSubstitute
        {
            get; set;
        }

        [ProtoBuf.ProtoMember(18)]
        public virtual short? CreateSubstituteRole
        {
            get; set;
        }

        [ProtoBuf.ProtoMember(19)]
        public virtual string CreateAppName
        {
            get; set;
        }

        [ProtoBuf.ProtoMember(20)]
        public virtual Guid CreateTransactionId
        {
            get; set;
        }

        [ProtoBuf.ProtoMember(21)]
        public virtual string VersionAuthor
        {
            get; set;
        }

        [ProtoBuf.ProtoMember(22)]
        public virtual DateTime VersionDate
        {
            get; set;
        }

        [ProtoBuf.ProtoMember(23)]
        public virtual string VersionSubstitute
        {
            get; set;
        }

        [ProtoBuf.ProtoMember(24)]
        public virtual short? VersionSubstituteRole
        {
            get; set;
        }

        [ProtoBuf.ProtoMember(25)]
        public virtual string VersionAppName
        {
            get; set;
        }

        [ProtoBuf.ProtoMember(26)]
        public virtual Guid VersionTransactionId
        {
            get; set;
        }

        /// <summary>
        /// Id carries the highest tag, 42, although it is declared between VersionTransactionId and
        /// VersionNumber.
        /// </summary>
        [ProtoBuf.ProtoMember(42)]
        public virtual long Id
        {
            get; set;
        }

        [ProtoBuf.ProtoMember(27)]
        public virtual int VersionNumber
        {
            get; set;
        }

        /// <summary>
        /// Tags 29 to 41 hold nullable counterparts of the scalar members; Program never sets them,
        /// and protobuf-net writes nothing for a null reference or an empty nullable, so they add
        /// no bytes in the benchmark.
        /// </summary>
        [ProtoBuf.ProtoMember(29)]
        public byte[] NullableBinaryAtt
        {
            get; set;
        }

        [ProtoBuf.ProtoMember(30)]
        public bool? NullableBooleanAtt
        {
            get; set;
        }

        [ProtoBuf.ProtoMember(31)]
        public DateTime? NullableDateTimeAtt
        {
            get; set;
        }

        [ProtoBuf.ProtoMember(32)]
        public double? NullableDoubleAtt
        {
            get; set;
        }

        [ProtoBuf.ProtoMember(33)]
        public PrimitiveAttributeEntityLovEnum? NullableEnumAtt
        {
            get; set;
        }

        [ProtoBuf.ProtoMember(34)]
        public Guid? NullableGuidAtt
        {
            get; set;
        }

        [ProtoBuf.ProtoMember(35)]
        public int? NullableIntAtt
        {
            get; set;
        }

        [ProtoBuf.ProtoMember(36)]
        public long? NullableLongAtt
        {
            get; set;
        }

        [ProtoBuf.ProtoMember(37)]
        public String NullableLongTextAtt
        {
            get; set;
        }

        [ProtoBuf.ProtoMember(38)]
        public short? NullableShortAtt
        {
            get; set;
        }

        [ProtoBuf.ProtoMember(39)]
        public Single? NullableSingleAtt
        {
            get; set;
        }

        [ProtoBuf.ProtoMember(40)]
        public String NullableTextAtt
        {
            get; set;
        }

        [ProtoBuf.ProtoMember(41)]
        public decimal? NullableDecimalAtt
        {
            get; set;
        }
    }
}
