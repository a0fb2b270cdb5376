/*
 * Runs Program.Main with a test name and checks what it prints to the console. Run swaps
 * Console.Out for a StringWriter and restores it in a finally block, so a throwing Main still
 * gives the console back. Sizes then pulls the numbers from the "Size: " lines.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace MDATests.Performance.Tests.Tests
{
    // Every test here redirects Console.Out, so they stay in one class and never run in parallel.
    public class ProgramTests
    {
        private static string[] Run(string name)
        {
            var original = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                Program.Main(new[] { name });
            }
            finally
            {
                Console.SetOut(original);
            }
            // Empty entries are dropped, so a trailing newline adds no extra line to compare.
            return output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        }

        private static long[] Sizes(string[] lines)
        {
            // "Size: " is six characters, so "Size: 1234" gives 1234. long.Parse throws if the
            // rest of the line is not a number.
            return lines.Where(l => l.StartsWith("Size: ")).Select(l => long.Parse(l.Substring(6))).ToArray();
        }

        [Fact]
        public void NoTestNameThrowsArgumentNullException()
        {
            Assert.Throws<ArgumentNullException>(() => Program.Main(new string[0]));
        }

        [Fact]
        public void UnknownTestNamePrintsOnlyTheIterations()
        {
            // An unknown name must print only the iteration count; any size line would make the
            // arrays differ.
            Assert.Equal(new[] { "Iterations: 100000" }, Run("NoSuchTest"));
        }

        [Fact]
        public void BinarySerializationPrintsBothSizes()
        {
            var sizes = Sizes(Run("BinarySerialization"));

            Assert.Equal(2, sizes.Length);
            Assert.All(sizes, size => Assert.True(size > 0));
        }

        [Fact]
        public void AuditFieldsSerializationWritesTheAuditFields()
        {
            var sizes = Sizes(Run("AuditFieldsSerialization"));

            Assert.Equal(2, sizes.Length);
            // The second size must be strictly larger than the first.
            Assert.True(sizes[1] > sizes[0]);
        }

        [Fact]
        public void XmlSerializationPrintsBothSizes()
        {
            var sizes = Sizes(Run("XmlSerialization"));

            Assert.Equal(2, sizes.Length);
            Assert.All(sizes, size => Assert.True(size > 0));
        }
    }
}
