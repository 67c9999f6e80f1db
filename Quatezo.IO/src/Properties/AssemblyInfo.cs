using System.Runtime.CompilerServices;

// WildcardMatcher and MethodsValidator are internal and serve the FTP library.
[assembly: InternalsVisibleTo("Quatezo")]
