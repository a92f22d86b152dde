using Xunit;

// The windows share one UI thread and the process-wide EventAggregator.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
