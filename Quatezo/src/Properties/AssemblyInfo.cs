using System.Runtime.CompilerServices;

// The tests drive the internal ZlibStream.
[assembly: InternalsVisibleTo("SFVMobile.Tests")]
