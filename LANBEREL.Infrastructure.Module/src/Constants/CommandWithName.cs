namespace LANBEREL.Infrastructure.Module.Constants
{
    /// <summary>
    /// Имена команд кнопок пользовательского диалога.
    /// </summary>
    public static class CommandWithName
    {
        public const string OK = "utility:OKCommand";

        public const string Cancel = "utility:CancelCommand";

        public const string Close = "utility:CloseCommand";
    }
}
