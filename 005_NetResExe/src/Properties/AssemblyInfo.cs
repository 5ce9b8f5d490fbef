using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Part005.Tests")]
