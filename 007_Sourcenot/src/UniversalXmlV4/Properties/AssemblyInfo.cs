using System.Runtime.CompilerServices;

// the tests reach the Xml writers and readers of the values (internal classes)
[assembly: InternalsVisibleTo("StrabismusDiagnostics.Tests")]
