namespace LANBEREL.Pribevio.LogicLayer.Work
{
    using System.Collections.Generic;

    using LANBEREL.Pribevio.DAL.Entities;
    using LANBEREL.Repository.ProgressReport;

    /// <summary>
    /// Интерфейс, который упаковывает листки нетрудоспособности
    /// </summary>
    public interface IDisabiltySheetExporter
    {
        /// <summary>
        /// Операция сохраняет заданные бюллетени в ELN файл
        /// </summary>
        /// <param name="filePath">Путь файла, в который будут помещены бюлетени</param>
        /// <param name="disabiltySheets">Набор бюллетеней</param>
        /// <param name="progress">Вывод общей информации о ходе операции</param>
        void Export(string filePath, IEnumerable<IDisabiltySheet> disabiltySheets, IProgressReport progress);
    }
}
