using Xunit;

// The engine stand-in's state and the library's singletons are per process: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
