namespace LANBEREL.Tax.Repository.Enums
{
    using System.Xml.Serialization;

    /// <summary>
    /// Тип документооборота транспортного контейнера: значение атрибута типДокументооборота
    /// (XmlEnum) и его код (значение элемента).
    /// </summary>
    public enum ExchangeType
    {
        [XmlEnum("Декларация")]
        Declaration = 1,

        [XmlEnum("ПисьмоНП")]
        Letter = 2,

        [XmlEnum("ИОН")]
        Net = 6,

        [XmlEnum("ИнформСообщение")]
        InfSServ = 8,

        [XmlEnum("Документ")]
        SR = 10,

        [XmlEnum("УведомлениеБанка")]
        BankToGrniNote = 11,
    }
}
