using Xunit;

// The stand-in engine is one global, single-threaded host (EngineHost.Reset clears every object), so test classes
// that drive it must not run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
