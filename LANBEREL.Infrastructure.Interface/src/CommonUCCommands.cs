namespace LANBEREL.Infrastructure.Interface
{
    /// <summary>
    /// Ключи общих команд элементов синхронизации в словаре команд модели; привязки должны
    /// использовать те же строки.
    /// </summary>
    public static class CommonUCCommands
    {
        public const string DoSyncParameters = "DoSyncParameters";
        public const string DoSyncExchanges = "DoSyncExchanges";
    }
}
