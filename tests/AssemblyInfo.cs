using Xunit;

// The tests share the program's static settings, forms and serial port.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
