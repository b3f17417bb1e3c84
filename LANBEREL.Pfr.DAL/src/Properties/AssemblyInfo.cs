using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("LANBEREL.Pfr.DAL.Implementation")]
