namespace FinancialAnalysis.Module.Views
{
    /// <summary>
    /// Supplies a typed context to the tax analysis wizard steps.
    /// </summary>
    public interface IContextProvider
    {
        /// <summary>
        /// Получение контекста налогового анализа.
        /// </summary>
        /// <typeparam name="T">Тип контекста.</typeparam>
        /// <returns>Контекст.</returns>
        T GetContext<T>() where T : class, ITaxAnalysisContext;
    }
}
