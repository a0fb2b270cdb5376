// The deserializer's type registry and Console.Out are shared by the whole process.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
