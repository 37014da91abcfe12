using Xunit;

// The tests share the programs' app data folders (/usr/share/<program>/Setup.XML) and the report host,
// so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
