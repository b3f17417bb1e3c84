using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("LANBEREL.Edo.Module")]
[assembly: InternalsVisibleTo("LANBEREL.Edo.Tests")]
