// The screens and the stand-in's devices.txt in the program's folder are shared by the tests.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
