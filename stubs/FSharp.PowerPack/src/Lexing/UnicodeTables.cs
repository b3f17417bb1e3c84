// Replacement for the F# PowerPack's Microsoft.FSharp.Text.Lexing.UnicodeTables (the PowerPack is
// not served by any package registry). The control-ratio engine only declares a field of this type
// and calls none of its members.
namespace Microsoft.FSharp.Text.Lexing
{
    public class UnicodeTables
    {
    }
}
