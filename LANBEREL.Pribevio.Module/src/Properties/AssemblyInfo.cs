using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("LANBEREL.Pribevio.Tests")]
