namespace LANBEREL.Pribevio.LogicLayer.Activities
{
    using System.Collections.Generic;

    using LANBEREL.Pribevio.LogicLayer.Entities;
    using LANBEREL.Infrastructure.Interface;
    using LANBEREL.Repository.Activities;

    /// <summary>
    /// Активность для импорта подключений из файлов
    /// </summary>
    public interface IPribevioConnectionImportActivity : IConnectionImportActivity, IActivity
    {
        /// <summary>
        /// Параметры подключений ФСС
        /// </summary>
        ICollection<PribevioConnectionParams> PribevioParams { get; }
    }
}
