using Xunit;

// AppGlobals, the current culture and the dialogs are process-wide: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
