namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction
{
    public enum FunctionMode
    {
        /// <summary>
        /// Runs in every form mode.
        /// </summary>
        Always,
        Edit,       // Только в режиме редактирования
        View,       // Только в режиме просмотра
        /// <summary>
        /// Used for value correction.
        /// </summary>
        CorrectionValue
    }
}
