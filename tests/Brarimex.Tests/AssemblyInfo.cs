using Xunit;

// The tests open real windows and share the process-wide contexts; under Mono two at once crash libgdiplus.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
