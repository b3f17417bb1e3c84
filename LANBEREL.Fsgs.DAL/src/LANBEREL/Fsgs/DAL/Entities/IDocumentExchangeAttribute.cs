using TORDALOR.FSGS.DAL.Enums;

namespace LANBEREL.Fsgs.DAL.Entities
{
    /// <summary>
    /// Атрибут документооборота
    /// </summary>
    public interface IDocumentExchangeAttribute
    {
        /// <summary>
        /// Тип атрибута
        /// </summary>
        AttributeType Type { get; set; }

        /// <summary>
        /// Значение атрибута
        /// </summary>
        string Value { get; set; }
    }
}
