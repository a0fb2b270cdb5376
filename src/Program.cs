/*
 * Runs one of three serialization timing benchmarks, chosen by the first command-line argument.
 * Each benchmark repeats its work 100,000 times and then prints the elapsed milliseconds and the
 * byte length of the last output stream. BinarySerialization round-trips identically filled
 * entities through the library's binary serializer and then through protobuf-net using
 * ProtoBufTest. AuditFieldsSerialization writes two data contracts with DataContractSerializer,
 * one of them deriving from EntityDataContract. XmlSerialization writes one entity with the
 * library's configurable XML serializer and then with XmlSerializer; within each benchmark both
 * measurements share one Stopwatch, reset between them, and one stream variable.
 */
using MDAUnitTests.Entities.Test;
using System;
using System.Diagnostics;
using System.IO;
using System.Xml.Serialization;
using Fenlalio.CommonLibrary.Entities;
using Fenlalio.CommonLibrary.Serialization;

namespace MDATests.Performance.Tests {
    /// <summary>
    /// Has no members; SimpleDataContract uses it as the type of its Audit data member, which the
    /// benchmark leaves null.
    /// </summary>
    public class AuditClass {
    }

}

namespace MDATests.Performance.Tests
{
    public class Program
    {
        public static void Main(String[] args)
        {
            // A null or empty argument array stops the run with an exception before anything is
            // printed.
            if (args == null || args.Length == 0)
                throw new ArgumentNullException("Please specify the name of the Test!");

            var name = args[0];
            // Must stay above zero, because each benchmark reads ms.Length after its loops and ms
            // is only assigned inside them.
            var iterations = 100000;

            Console.WriteLine("Iterations: {0}", iterations);

            // Matching ignores case, so binaryserialization also selects this branch; a name that
            // matches none of the three branches prints only the iteration count.
            if (name.Equals("BinarySerialization", StringComparison.CurrentCultureIgnoreCase))
            {
                // Registration runs once, before the stopwatch starts, so its cost stays out of
                // the measured time and it precedes every DeserializeFromBinary call.
                BaseEntityDeserializer.AddAssemblyTypes(typeof(PrimitiveAttributesEntity).Assembly);

                var sw = new Stopwatch();
                sw.Start();

                MemoryStream ms = null;
                // The timestamp and GUID are taken once and shared by both loops, so every entity
                // in either format carries identical values and the clock and GUID generation stay
                // outside the timed work.
                DateTime timestamp = DateTime.UtcNow;
                Guid guid = Guid.NewGuid();

                for (int i = 0; i < iterations; i++)
                {
                    PrimitiveAttributesEntity entity = new PrimitiveAttributesEntity();
                    // The byte array is re-encoded on every iteration, so the encoding cost counts
                    // toward the measured time.
                    entity.BinaryAtt = System.Text.UTF8Encoding.Default.GetBytes("Some byte array");
                    entity.BooleanAtt = true;
                    entity.DateTimeAtt = timestamp;
                    // Maximum values force the widest variable-length encodings wherever a format
                    // uses them.
                    entity.DecimalAtt = decimal.MaxValue;
                    entity.DoubleAtt = double.MaxValue;
                    entity.EnumAtt = PrimitiveAttributeEntityLovEnum.Item1;
                    entity.GuidAtt = guid;
                    entity.IntAtt = int.MaxValue;
                    entity.LongAtt = long.MaxValue;
                    entity.LongTextAtt = "SOME VERY LONG TEXT";
                    entity.ShortAtt = Int16.MaxValue;
                    entity.SingleAtt = Single.MaxValue;
                    entity.TextAtt = "SOME TEXT";

                    ms = new MemoryStream();
                    entity.SerializeToBinary(ms);

                    // Writing leaves the stream positioned at its end; rewinding to zero lets the
                    // reader start at the first serialized byte instead of finding nothing to
                    // read.
                    ms.Position = 0;
                    BinaryReader br = new BinaryReader(ms);

                    // The result is discarded, so only the cost of the full write-then-read round
                    // trip is measured.
                    BaseEntityDeserializer.DeserializeFromBinary<PrimitiveAttributesEntity>(br);
                }

                sw.Stop();
                Console.WriteLine("Ellapsed: {0}", sw.ElapsedMilliseconds);
                // Reports only the last iteration's stream length; since every iteration writes
                // the same values, it stands for the size of one serialized entity.
                Console.WriteLine("Size: {0}", ms.Length);

                // PROTOBUF

                sw.Reset();
                // Reset clears the elapsed time so the protobuf figure does not include the first
                // loop.
                sw.Start();

                for (int i = 0; i < iterations; i++)
                {
                    ProtoBufTest entity = new ProtoBufTest();
                    entity.BinaryAtt = System.Text.UTF8Encoding.Default.GetBytes("Some byte array");
                    entity.BooleanAtt = true;
                    entity.DateTimeAtt = timestamp;
                    entity.DecimalAtt = decimal.MaxValue;
                    entity.DoubleAtt = double.MaxValue;
                    entity.EnumAtt = PrimitiveAttributeEntityLovEnum.Item1;
                    entity.GuidAtt = guid;
                    entity.IntAtt = int.MaxValue;
                    entity.LongAtt = long.MaxValue;
                    entity.LongTextAtt = "SOME VERY LONG TEXT";
                    entity.ShortAtt = Int16.MaxValue;
                    entity.SingleAtt = Single.MaxValue;
                    entity.TextAtt = "SOME TEXT";

                    ms = new MemoryStream();
                    ProtoBuf.Serializer.Serialize(ms, entity);

                    ms.Position = 0;
                    BinaryReader br = new BinaryReader(ms);

                    // Reads straight from the MemoryStream and relies on the rewind above.
                    ProtoBuf.Serializer.Deserialize<ProtoBufTest>(ms);
                }

                sw.Stop();
                Console.WriteLine("Ellapsed: {0}", sw.ElapsedMilliseconds);
                Console.WriteLine("Size: {0}", ms.Length);
            }
            else if (name.Equals("AuditFieldsSerialization", StringComparison.CurrentCultureIgnoreCase))
            {
                // Only serialization is timed here, with the same object written into a fresh
                // stream on every iteration.
                var d = new SimpleDataContract();
                d.Name = "Test";

                // Created before the stopwatch starts, so its setup falls outside the first
                // measurement.
                var serializer = new System.Runtime.Serialization.DataContractSerializer(typeof(SimpleDataContract));
                var sw = new Stopwatch();
                sw.Start();

                MemoryStream ms = null;
                for (int i = 0; i < iterations; i++)
                {
                    ms = new MemoryStream();
                    serializer.WriteObject(ms, d);
                }

                sw.Stop();
                Console.WriteLine("Ellapsed: {0}", sw.ElapsedMilliseconds);
                Console.WriteLine("Size: {0}", ms.Length);

                sw.Reset();
                sw.Start();

                // The second object and serializer are created after the stopwatch restarts, so
                // their setup cost is part of the second measurement.
                var d2 = new SimpleDataContractWithAuditFields();
                d2.Name = "Test";

                var serializer2 = new System.Runtime.Serialization.DataContractSerializer(typeof(SimpleDataContractWithAuditFields));
                for (int i = 0; i < iterations; i++)
                {
                    ms = new MemoryStream();
                    serializer2.WriteObject(ms, d2);
                }

                sw.Stop();
                Console.WriteLine("Ellapsed: {0}", sw.ElapsedMilliseconds);
                Console.WriteLine("Size: {0}", ms.Length);
            }
            else if (name.Equals("XmlSerialization", StringComparison.CurrentCultureIgnoreCase))
            {
                // The entity is filled once, outside any timed region, and both loops below write
                // it unchanged.
                PrimitiveAttributesEntity entity = new PrimitiveAttributesEntity();
                entity.BinaryAtt = System.Text.UTF8Encoding.Default.GetBytes("A byte array!");
                entity.BooleanAtt = true;
                entity.DateTimeAtt = DateTime.UtcNow;
                entity.DecimalAtt = decimal.MaxValue;
                entity.DoubleAtt = double.MaxValue;
                entity.EnumAtt = PrimitiveAttributeEntityLovEnum.Item3;
                entity.GuidAtt = Guid.NewGuid();
                entity.IntAtt = int.MaxValue;
                entity.LongAtt = long.MaxValue;
                entity.LongTextAtt = "SOME VERY LONG TEXT";
                entity.ShortAtt = Int16.MaxValue;
                entity.SingleAtt = Single.MaxValue;
                entity.TextAtt = "SOME TEXT";

                var xmlConfig = new XmlSerializationConfig();
                var attrConfig = new AttributeXmlSerializationConfig();

                // Registers 26 property names, each plain attribute plus its Nullable variant, all
                // against the single shared attrConfig instance.
                xmlConfig.AddFieldSerialization("BinaryAtt", attrConfig);
                xmlConfig.AddFieldSerialization("BinaryNullableAtt", attrConfig);
                xmlConfig.AddFieldSerialization("BooleanAtt", attrConfig);
                xmlConfig.AddFieldSerialization("BooleanNullableAtt", attrConfig);
                xmlConfig.AddFieldSerialization("DateTimeAtt", attrConfig);
                xmlConfig.AddFieldSerialization("DateTimeNullableAtt", attrConfig);
                xmlConfig.AddFieldSerialization("DecimalAtt", attrConfig);
                xmlConfig.AddFieldSerialization("DecimalNullableAtt", attrConfig);
                xmlConfig.AddFieldSerialization("DoubleAtt", attrConfig);
                xmlConfig.AddFieldSerialization("DoubleNullableAtt", attrConfig);
                xmlConfig.AddFieldSerialization("EnumAtt", attrConfig);
                xmlConfig.AddFieldSerialization("EnumNullableAtt", attrConfig);
                xmlConfig.AddFieldSerialization("GuidAtt", attrConfig);
                xmlConfig.AddFieldSerialization("GuidNullableAtt", attrConfig);
                xmlConfig.AddFieldSerialization("IntAtt", attrConfig);
                xmlConfig.AddFieldSerialization("IntNullableAtt", attrConfig);
                xmlConfig.AddFieldSerialization("LongAtt", attrConfig);
                xmlConfig.AddFieldSerialization("LongNullableAtt", attrConfig);
                xmlConfig.AddFieldSerialization("LongTextAtt", attrConfig);
                xmlConfig.AddFieldSerialization("LongTextNullableAtt", attrConfig);
                xmlConfig.AddFieldSerialization("ShortAtt", attrConfig);
                xmlConfig.AddFieldSerialization("ShortNullableAtt", attrConfig);
                xmlConfig.AddFieldSerialization("SingleAtt", attrConfig);
                xmlConfig.AddFieldSerialization("SingleNullableAtt", attrConfig);
                xmlConfig.AddFieldSerialization("TextAtt", attrConfig);
                xmlConfig.AddFieldSerialization("TextNullableAtt", attrConfig);

                var sw = new Stopwatch();
                sw.Start();

                MemoryStream ms = null;
                for (int i = 0; i < iterations; i++)
                {
                    ms = new MemoryStream();
                    entity.SerializeToXml(ms, xmlConfig);
                }

                sw.Stop();
                Console.WriteLine("Ellapsed: {0}", sw.ElapsedMilliseconds);
                Console.WriteLine("Size: {0}", ms.Length);

                // Built before timing restarts, because constructing an XmlSerializer generates
                // the serialization code for the type, a cost paid once rather than per call.
                XmlSerializer ser = new XmlSerializer(typeof(PrimitiveAttributesEntity));

                sw.Reset();
                sw.Start();

                for (int i = 0; i < iterations; i++)
                {
                    ms = new MemoryStream();
                    // Uses the default XmlSerializer layout for the same entity, so this size can
                    // be compared with the configured output printed above.
                    ser.Serialize(ms, entity);
                }

                sw.Stop();
                Console.WriteLine("Ellapsed: {0}", sw.ElapsedMilliseconds);
                Console.WriteLine("Size: {0}", ms.Length);
            }
        }
    }
}
