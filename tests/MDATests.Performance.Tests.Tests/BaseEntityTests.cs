/*
 * Tests the binary and XML formats of BaseEntity using a PrimitiveAttributesEntity that
 * CreateEntity fills with boundary values and one null string. The binary tests write into a
 * MemoryStream, rewind it and read it back through BaseEntityDeserializer, whose type registry is
 * static and so shared by every test in the process. The XML test maps two fields to attributes
 * and checks where each field lands in the parsed document.
 */
using System;
using System.IO;
using System.Xml.Linq;
using Fenlalio.CommonLibrary.Entities;
using Fenlalio.CommonLibrary.Serialization;
using MDAUnitTests.Entities.Test;
using Xunit;

namespace MDATests.Performance.Tests.Tests
{
    /// <summary>
    /// A concrete entity with one string field, so SerializeToBinary can write it; these tests
    /// never register its assembly with the deserializer.
    /// </summary>
    public class UnregisteredEntity : BaseEntity
    {
        public string Name { get; set; }
    }

    public class BaseEntityTests
    {
        /// <summary>
        /// Each numeric field takes its type's MinValue or MaxValue, so the round trip covers the
        /// full range. LongTextAtt is null to exercise the presence flag. GuidAtt is new on every
        /// call, so a test compares only values taken from one entity.
        /// </summary>
        private static PrimitiveAttributesEntity CreateEntity()
        {
            return new PrimitiveAttributesEntity
            {
                BinaryAtt = new byte[] { 1, 2, 3 },
                BooleanAtt = true,
                DateTimeAtt = new DateTime(2020, 2, 29, 13, 14, 15, DateTimeKind.Utc),
                DecimalAtt = decimal.MaxValue,
                DoubleAtt = double.MaxValue,
                EnumAtt = PrimitiveAttributeEntityLovEnum.Item3,
                GuidAtt = Guid.NewGuid(),
                IntAtt = int.MinValue,
                LongAtt = long.MaxValue,
                LongTextAtt = null,
                ShortAtt = short.MinValue,
                SingleAtt = float.MaxValue,
                TextAtt = "SOME TEXT"
            };
        }

        [Fact]
        public void BinaryRoundTripKeepsEveryPropertyAndNull()
        {
            // Registration must come before the read, or the type name found in the stream cannot
            // be resolved. Entries are keyed by full name, so registering again just overwrites
            // them.
            BaseEntityDeserializer.AddAssemblyTypes(typeof(PrimitiveAttributesEntity).Assembly);
            var entity = CreateEntity();
            var ms = new MemoryStream();
            entity.SerializeToBinary(ms);
            // Writing leaves the position at the end of the stream, so it is rewound before
            // reading.
            ms.Position = 0;

            var read = BaseEntityDeserializer.DeserializeFromBinary<PrimitiveAttributesEntity>(new BinaryReader(ms));

            foreach (var property in typeof(PrimitiveAttributesEntity).GetProperties())
                Assert.Equal(property.GetValue(entity), property.GetValue(read));
            Assert.Null(read.LongTextAtt);
            // The position must equal the length: the reader consumed exactly the bytes that were
            // written, with nothing left over.
            Assert.Equal(ms.Length, ms.Position);
        }

        [Fact]
        public void BinaryReadOfUnregisteredTypeThrows()
        {
            var ms = new MemoryStream();
            new UnregisteredEntity { Name = "x" }.SerializeToBinary(ms);
            ms.Position = 0;

            var error = Assert.Throws<InvalidOperationException>(
                () => BaseEntityDeserializer.DeserializeFromBinary<UnregisteredEntity>(new BinaryReader(ms)));
            // The message has to carry the full type name that was read from the stream.
            Assert.Contains(typeof(UnregisteredEntity).FullName, error.Message);
        }

        [Fact]
        public void XmlWritesConfiguredFieldsAsAttributesAndOthersAsElements()
        {
            var entity = CreateEntity();
            var config = new XmlSerializationConfig();
            // Only IntAtt and EnumAtt are mapped to attributes; every other non-null field should
            // become a child element.
            config.AddFieldSerialization("IntAtt", new AttributeXmlSerializationConfig());
            config.AddFieldSerialization("EnumAtt", new AttributeXmlSerializationConfig());
            var ms = new MemoryStream();
            entity.SerializeToXml(ms, config);
            ms.Position = 0;

            var root = XDocument.Load(ms).Root;

            Assert.Equal("PrimitiveAttributesEntity", root.Name.LocalName);
            Assert.Equal(int.MinValue.ToString(), (string)root.Attribute("IntAtt"));
            // The enum is written by its name through ToString, not by its underlying number.
            Assert.Equal("Item3", (string)root.Attribute("EnumAtt"));
            Assert.Null(root.Element("IntAtt"));
            // Base64 of bytes 1, 2, 3 is "AQID": the 24 bits split into the 6-bit groups 0, 16, 8,
            // 3, which encode as A, Q, I, D.
            Assert.Equal("AQID", (string)root.Element("BinaryAtt"));
            Assert.Equal("SOME TEXT", (string)root.Element("TextAtt"));
            Assert.Null(root.Attribute("TextAtt"));
            // A null field produces neither an element nor an attribute.
            Assert.Null(root.Element("LongTextAtt"));
        }
    }
}
