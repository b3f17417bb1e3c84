using LANBEREL.Utility.Reflection;

namespace LANBEREL.Infrastructure.DAL.Enums
{
    /// <summary>
    /// Коды столбцов окна "Контроль успешности передачи отчетности".
    /// </summary>
    /// <remarks>
    /// Порядок не должен быть изменен, так как это порядок
    /// следования столбцов в окне (без учета скрытия/возврата на место,
    /// перемещения с одного места в другое), настроек позиции окпна
    /// и содержимого файлов журналов.
    /// </remarks>
    public enum Columns
    {
        /// <summary>
        /// Подразделение.
        /// </summary>
        [StringValue("Department")]
        Department = 1,
        /// <summary>
        /// Регномер маршрута.
        /// </summary>
        [StringValue("RouteRegNumber")]
        RouteRegNumber = 2,
        /// <summary>
        /// Регион.
        /// </summary>
        [StringValue("Region")]
        Region = 3,
        /// <summary>
        /// Вид документа.
        /// </summary>
        [StringValue("DocName")]
        DocName = 4,
        /// <summary>
        /// Отчетный(налоговый) период.
        /// </summary>
        [StringValue("ReportingPeriod")]
        ReportingPeriod = 5,
        /// <summary>
        /// Отчетный год.
        /// </summary>
        [StringValue("ReportingYear")]
        ReportingYear = 6,
        /// <summary>
        /// Дата.
        /// </summary>
        [StringValue("Date")]
        Date = 7,
        /// <summary>
        /// Состояние.
        /// </summary>
        [StringValue("State")]
        State = 8,
        /// <summary>
        /// Компания (работодатель, аптека).
        /// </summary>
        [StringValue("Company")]
        Company = 9,
        /// <summary>
        /// Модуль.
        /// </summary>
        [StringValue("Module")]
        Module = 10,
        /// <summary>
        /// Пользователь.
        /// </summary>
        [StringValue("UserLogin")]
        UserLogin = 11,
        /// <summary>
        /// Номер корректировки.
        /// </summary>
        [StringValue("CorrectionNumber")]
        CorrectionNumber = 12,
        /// <summary>
        /// Имя файла.
        /// </summary>
        [StringValue("FileName")]
        FileName = 13,

        /// <summary>
        /// Идентификатор документа.
        /// </summary>
        [StringValue("Identifier")]
        Identifier = 14,
    }
}
