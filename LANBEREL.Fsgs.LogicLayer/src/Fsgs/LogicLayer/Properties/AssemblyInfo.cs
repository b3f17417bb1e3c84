using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("LANBEREL.Fsgs.Tests")]
