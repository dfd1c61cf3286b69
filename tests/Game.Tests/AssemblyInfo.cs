// The engine stand-in's frame loop and the game's singletons are static: test classes run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
