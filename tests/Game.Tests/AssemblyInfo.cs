// The engine stand-in and LocalPlayerDatabase are static: tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
