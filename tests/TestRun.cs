using Xunit;

// The tests share the program's settings file, its work folders and the stand-ins' ports, so the
// test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
