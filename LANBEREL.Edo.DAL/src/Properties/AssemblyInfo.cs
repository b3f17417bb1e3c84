using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("LANBEREL.Edo.DAL.Implementation")]
