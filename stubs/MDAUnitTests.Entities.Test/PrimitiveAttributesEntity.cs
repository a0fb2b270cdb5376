// Stand-in for the maker's test-entities assembly (MDAUnitTests.Entities.Test), which can't be had:
// the entity with one attribute of each primitive type that Program sets.
using System;
using Fenlalio.CommonLibrary.Entities;

namespace MDAUnitTests.Entities.Test
{
    public enum PrimitiveAttributeEntityLovEnum
    {
        Item1,
        Item2,
        Item3
    }

    public class PrimitiveAttributesEntity : BaseEntity
    {
        public byte[] BinaryAtt { get; set; }

        public bool BooleanAtt { get; set; }

        public DateTime DateTimeAtt { get; set; }

        public decimal DecimalAtt { get; set; }

        public double DoubleAtt { get; set; }

        public PrimitiveAttributeEntityLovEnum EnumAtt { get; set; }

        public Guid GuidAtt { get; set; }

        public int IntAtt { get; set; }

        public long LongAtt { get; set; }

        public string LongTextAtt { get; set; }

        public short ShortAtt { get; set; }

        public float SingleAtt { get; set; }

        public string TextAtt { get; set; }
    }
}
