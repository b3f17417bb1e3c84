using System;
using LANBEREL.Infrastructure.Interface.Entities;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Аргументы события изменения количественной информации об отчетности
    /// </summary>
    public class ChangedReportingCountEventArg : EventArgs
    {
        /// <summary>
        /// This is a read-only view over the accumulated counters. Every property reads the wrapped
        /// arg live, so later Add calls show through.
        /// </summary>
        private readonly GetReportingCountEventArg _info;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="info">Информация об ичесленности отчетности</param>
        public ChangedReportingCountEventArg(GetReportingCountEventArg info)
        {
            // A null info is not rejected here; the first property read will then throw
            // NullReferenceException.
            _info = info;
        }

        /// <summary>
        /// Кол-во принятых
        /// </summary>
        public long AcceptedCount
        {
            get { return _info.AcceptedCount; }
        }

        /// <summary>
        /// Кол-во отвергнутых
        /// </summary>
        public long RejectedCount
        {
            get { return _info.RejectedCount; }
        }

        /// <summary>
        /// Кол-во требующих уточнения
        /// </summary>
        public long SpecificationRequaredCount
        {
            get { return _info.SpecificationRequaredCount; }
        }

        /// <summary>
        /// Кол-во проходящих приемку
        /// </summary>
        public long ProcessingCount
        {
            get { return _info.ProcessingCount; }
        }

        /// <summary>
        /// Кол-во ошибочных
        /// </summary>
        public long ErrorCount
        {
            get { return _info.ErrorCount; }
        }
        /// <summary>
        /// Кол-во плавающих
        /// </summary>
        public long DirtyCount
        {
            get { return _info.DirtyCount; }
        }
        /// <summary>
        /// Кол-во требований
        /// </summary>
        public long RequirementsCount
        {
            get { return _info.RequirementsCount; }
        }
        /// <summary>
        /// Кол-во жалоб
        /// </summary>
        public long ComplaintsCount
        {
            get { return _info.ComplaintsCount; }
        }

        /// <summary>
        /// Кол-во не просмотренных
        /// </summary>
        public long NotViewedCount
        {
            get { return _info.NotViewedCount; }
        }

        /// <summary>
        /// Общее кол-во
        /// </summary>
        public long TotalCount
        {
            get { return _info.TotalCount; }
        }

        /// <summary>
        /// Общее кол-во документов в ЭДО
        /// (Входящие письма, Входящие извещения, Ожидают ответа на жалобу, Уведомления на приеме)
        /// </summary>
        public long EdoTotalCount
        {
            get { return _info.EdoTotalCount; }
        }

        /// <summary>
        /// Кол-во не отметеных документов в модуле ЭДО
        /// </summary>
        public long NotProcessedCount
        {
            // This exposes GetReportingCountEventArg.NotProcessed under a Count-suffixed name.
            get { return _info.NotProcessed; }
        }

        /// <summary>
        /// Кол-во входящих писем
        /// </summary>
        public long ComingLetterssCount
        {
            // The name differs from its source property: InComingLetterssCount.
            get { return _info.InComingLetterssCount; }
        }

        /// <summary>
        /// Кол-во входящих извещений
        /// </summary>
        public long ComingMalingCount
        {
            // The name differs from its source property: InComingMalingCount.
            get { return _info.InComingMalingCount; }
        }

        /// <summary>
        /// Кол-во ожидающих ответа на жалобу
        /// </summary>
        public long WaitingComplaintAnswersCount
        {
            get { return _info.WaitingComplaintAnswersCount; }
        }

        /// <summary>
        /// Кол-во уведомлений на приеме
        /// </summary>
        public long NoticeCount
        {
            get { return _info.NoticeCount; }
        }
    }
}
