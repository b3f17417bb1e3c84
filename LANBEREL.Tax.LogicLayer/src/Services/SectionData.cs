namespace LANBEREL.Tax.LogicLayer.Services
{
    /// <summary>
    /// Строка раздела декларации в ответе на требование: номер по порядку и номер счёта-фактуры
    /// с отметками подтверждения и уточнения.
    /// </summary>
    public class SectionData : BaseAnswerData
    {
        public string Number { get; set; }

        public string NumberSFact { get; set; }
    }

    /// <summary>
    /// Счёт-фактура в ответе на требование с отметками подтверждения и уточнения.
    /// </summary>
    public class SectionSFact : BaseAnswerData
    {
        public string NumberSFact { get; set; }
    }

    /// <summary>
    /// Контрольное соотношение требования с отметкой о передаче пояснений в ответ.
    /// </summary>
    public class KontrolRatios
    {
        public bool IsSendDataToAnswer { get; set; }
    }
}
