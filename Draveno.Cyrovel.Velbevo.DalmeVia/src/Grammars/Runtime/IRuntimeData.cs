using System.Collections.Generic;

namespace Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime
{
    /// <summary>
    /// Данные вычислительной среды, которые нужны узлам выражения.
    /// </summary>
    public interface IRuntimeData
    {
        IExternalRuntime ExternalRuntime { get; }
        IGatherSource GatherSource { get; }
        /// <summary>Строки, отобранные условием контроля</summary>
        List<string[]> ConditionalRows { get; }
        bool IsCrossPeriod { get; }
    }
}
