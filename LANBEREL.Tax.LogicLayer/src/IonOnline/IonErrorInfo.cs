namespace LANBEREL.Tax.LogicLayer.IonOnline
{
    /// <summary>
    /// Понятное описание ошибки ИОН ОН и предлагаемое решение.
    /// </summary>
    public class IonErrorInfo : IIonErrorInfo
    {
        public string ErrorTranscription { get; set; }

        public string ErrorSolution { get; set; }
    }
}
