using Xunit;

// The engine stand-in, the bus and the proxies are process-wide, as in the game: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
