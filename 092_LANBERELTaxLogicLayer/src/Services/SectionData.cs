namespace LANBEREL.Tax.LogicLayer.Services
{
    /// <summary>
    /// Строка раздела декларации в ответе на требование: номер по порядку и номер счёта-фактуры
    /// с отметками подтверждения и уточнения.
    /// </summary>
    public class SectionData
    {
        public string Number { get; set; }

        public string NumberSFact { get; set; }

        public bool IsPrimaryFlag { get; set; }

        public bool IsSpecifyFlag { get; set; }
    }

    /// <summary>
    /// Счёт-фактура в ответе на требование с отметками подтверждения и уточнения.
    /// </summary>
    public class SectionSFact
    {
        public string NumberSFact { get; set; }

        public bool IsPrimaryFlag { get; set; }

        public bool IsSpecifyFlag { get; set; }
    }

    /// <summary>
    /// Контрольное соотношение требования с отметкой о передаче пояснений в ответ.
    /// </summary>
    public class KontrolRatios
    {
        public bool IsSendDataToAnswer { get; set; }
    }
}
