/*
 * String keys under which the processing dispatcher stores shared objects in the FlowContext
 * environment, and under which actions look them up. Writer and reader must use the same constant.
 * Each value is the same as its constant's name.
 */
namespace LANBEREL.Tax.Transport.Processing
{
    /// <summary>
    /// Ключи данных окружения обработки (<see cref="FlowContext"/>), под которыми диспетчер
    /// кладет объекты для действий.
    /// </summary>
    internal static class EnvironmentKeys
    {
        public const string ConnectionEntity = "ConnectionEntity";
        public const string DalFacade = "DalFacade";
        public const string CurrentMessage = "CurrentMessage";
        public const string SignatureChecker = "SignatureChecker";
        public const string VariableResources = "VariableResources";
        public const string ApplicationSettings = "ApplicationSettings";
        public const string ReportingStatistic = "ReportingStatistic";
        public const string TransportFacade = "TransportFacade";
        public const string ProcurationService = "ProcurationService";
    }
}
