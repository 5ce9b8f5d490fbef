[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Part004.Tests")]
