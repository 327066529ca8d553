using Xunit;

// The program keeps its options, log output and device selection in static state, so the tests
// run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
