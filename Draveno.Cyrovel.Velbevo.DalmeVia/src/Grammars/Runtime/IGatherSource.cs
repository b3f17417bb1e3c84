using Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime.Types;

namespace Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime
{
    /// <summary>
    /// Получатель значений, прочитанных при вычислении выражения (для графа расчётов).
    /// </summary>
    public interface IGatherSource
    {
        /// <summary>current - значения текущего, а не прошлого периода</summary>
        void PutValues(int section, RawMatrix<double> matrix, bool current);
    }
}
