using Xunit;

// The game state is static (GameConfig, the engine's scene), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
