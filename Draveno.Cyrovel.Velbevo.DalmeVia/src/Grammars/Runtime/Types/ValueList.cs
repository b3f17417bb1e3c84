namespace Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime.Types
{
    using System.Collections.Generic;
    using System.Linq;

    
    /// <summary>
    /// Список результатов значений фильтра для RemoteControl.
    /// </summary>
    public class ValueList : List<string>
    {
        /// <summary>
        /// Joins with commas and no spaces; an empty list gives an empty string.
        /// </summary>
        public override string ToString()
        {
            return string.Join(",", this.ToArray());
        }
    }
}
