using System.Runtime.CompilerServices;

// The implementation of the store builds the internal entity classes of this assembly.
[assembly: InternalsVisibleTo("LANBEREL.Talrefen.DAL.Implementation")]
