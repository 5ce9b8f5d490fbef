[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Part002.Tests")]
