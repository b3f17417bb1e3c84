using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("LANBEREL.Services.Tests")]
