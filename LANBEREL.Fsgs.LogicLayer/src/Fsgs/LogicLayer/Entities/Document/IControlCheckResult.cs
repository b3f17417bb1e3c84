using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Enums;

namespace LANBEREL.Fsgs.LogicLayer.Entities.Document
{
    /// <summary>
    /// Описывает результат контроля статотчета
    /// </summary>
    public interface IControlCheckResult
    {
        /// <summary>
        /// Описание 
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Тип ошибки
        /// </summary>
        ArithLogicControlType Type { get; }

        /// <summary>
        /// Тип ошибки
        /// </summary>
        ControlCheckResultType CheckResultType { get; }

        /// <summary>
        /// Описание ошибки
        /// </summary>
        string CheckResultDescription { get; }
    }
}
