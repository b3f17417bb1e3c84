using System.Collections.Generic;

namespace Draveno.Cyrovel.Velbevo.DalmeVia
{
    /// <summary>
    /// Результат выполнения контроля: затронутые и ошибочные строки по разделам, детали ошибок по
    /// разделу, строке и графе.
    /// </summary>
    public interface IExpressionRunResultRepresentation
    {
        Dictionary<int, List<string>> AffectedRows { get; }
        Dictionary<int, List<string>> ErroneousRows { get; }
        Dictionary<int, Dictionary<string, Dictionary<string, List<ResultDetail>>>> Errors { get; }
    }
}
