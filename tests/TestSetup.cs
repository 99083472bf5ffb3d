using Xunit;

// Windows Forms under Mono keeps to one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
