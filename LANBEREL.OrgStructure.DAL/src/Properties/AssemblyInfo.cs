using System.Runtime.CompilerServices;

// The implementations of the store build the internal entity classes of this assembly.
[assembly: InternalsVisibleTo("LANBEREL.OrgStructure.DAL.Implementation")]
[assembly: InternalsVisibleTo("LANBEREL.OrgStructure.DAL.ImplementationDemo")]
