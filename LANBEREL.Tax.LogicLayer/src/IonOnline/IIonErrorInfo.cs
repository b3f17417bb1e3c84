namespace LANBEREL.Tax.LogicLayer.IonOnline
{
    /// <summary>
    /// Сервис трансляции ошибок ИОН ОН во вразумительный вид.
    /// </summary>
    public interface IIonErrorInfo
    {
        /// <summary>
        /// Понятное описание ошибки.
        /// </summary>
        string ErrorTranscription { get; set; }

        /// <summary>
        /// Предлагаемое решение.
        /// </summary>
        string ErrorSolution { get; set; }
    }
}
