using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("LANBEREL.Talrefen.Tests")]
