using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("LANBEREL.Fsrar.Tests")]
