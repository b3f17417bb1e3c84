/*
 * Declares PeriodList, an internal List<int> subclass that adds no members.
 */
namespace Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime.Types
{
	class PeriodList : System.Collections.Generic.List<int>
	{
        
	}
}
