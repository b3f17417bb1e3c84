using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("LANBEREL.CalviNia.Tests")]
