[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Part003.Tests")]
