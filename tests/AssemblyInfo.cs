using Xunit;

// The program's state is static (resource manager, options, settings folder), as in the program.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
