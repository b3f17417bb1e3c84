using System;
using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Аргумент события запроса количественной информации об отчетности
    /// </summary>
    public class GetReportingCountEventArg : EventArgs
    {
        /// <summary>
        /// This is optional. A null delegate means the operation can never be cancelled.
        /// </summary>
        private readonly Func<bool> _cancel;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="cancelFunc">Делегат, проверяющий необходимость остановки операции выборки количественной информации</param>
        public GetReportingCountEventArg(Func<bool> cancelFunc = null)
        {
            // TargetCompanies stays null when this constructor is used, so handlers must accept a
            // request with no company list.
            _cancel = cancelFunc;
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="companies">Перечень компаний</param>
        /// <param name="cancelFunc">Делегат, проверяющий необходимость остановки операции выборки количественной информации</param>
        public GetReportingCountEventArg(List<ICompany> companies, Func<bool> cancelFunc = null)
            : this(cancelFunc)
        {

            // The list is stored without copying, so the caller and the handlers share the same
            // instance.
            TargetCompanies = companies;
        }

        #region Read only
        /// <summary>
        /// Необходимо ли остановить выборку информации
        /// </summary>
        public bool IsCancel { get { return !_cancel.IsNull() && _cancel(); } }

        /// <summary>
        /// Перечень компаний
        /// </summary>
        public List<ICompany> TargetCompanies { get; private set; }

        /// <summary>
        /// Кол-во принятых
        /// </summary>
        public long AcceptedCount { get; private set; }

        /// <summary>
        /// Кол-во отвергнутых
        /// </summary>
        public long RejectedCount { get; private set; }

        /// <summary>
        /// Кол-во требующих уточнения
        /// </summary>
        public long SpecificationRequaredCount { get; private set; }

        /// <summary>
        /// Кол-во проходящих приемку
        /// </summary>
        public long ProcessingCount { get; private set; }

        /// <summary>
        /// Кол-во с ошибками
        /// </summary>
        public long ErrorCount { get; private set; }

        /// <summary>
        /// не подготовленных
        /// </summary>
        public long NotProcessed { get; private set; }
        /// <summary>
        /// Кол-во плавающих
        /// </summary>
        public long DirtyCount { get; private set; }
        /// <summary>
        /// Кол-во требований
        /// </summary>
        public long RequirementsCount { get; private set; }
        /// <summary>
        /// Кол-во жалоб
        /// </summary>
        public long ComplaintsCount { get; private set; }

        /// <summary>
        /// Кол-во не просмотренных
        /// </summary>
        public long NotViewedCount { get; private set; }

        /// <summary>
        /// Общее кол-во
        /// </summary>
        public long TotalCount { get; private set; }

        /// <summary>
        /// Кол-во входящие письма
        /// </summary>
        public long InComingLetterssCount { get; private set; }

        /// <summary>
        /// Кол-во входящие извещения
        /// </summary>
        public long InComingMalingCount { get; private set; }

        /// <summary>
        /// Общее кол-во документов в ЭДО
        /// (Входящие письма, Входящие извещения, Ожидают ответа на жалобу, Уведомления на приеме)
        /// </summary>
        public long EdoTotalCount { get; private set; }

        /// <summary>
        /// Кол-во ожидающих ответа на жалобу
        /// </summary>
        public long WaitingComplaintAnswersCount { get; private set; }

        /// <summary>
        /// Кол-во уведомлений на приеме
        /// </summary>
        public long NoticeCount { get; private set; }
        #endregion

        #region Methods

        /// <summary>
        /// Добавить кол-во принятых
        /// </summary>
        /// <param name="count">Кол-во</param>
        public void AddAccepted(long count)
        {
            // These counters accumulate across all handlers, and every counter starts at 0.
            // Negative counts are accepted and reduce the total. Nothing locks here, so handlers
            // on parallel threads can lose updates.
            AcceptedCount += count;
        }

        /// <summary>
        /// Добавить кол-во отвергнутых
        /// </summary>
        /// <param name="count">Кол-во</param>
        public void AddRejected(long count)
        {
            RejectedCount += count;
        }

        /// <summary>
        /// Добавить кол-во требующих уточнения
        /// </summary>
        /// <param name="count">Кол-во</param>
        public void AddSpecificationRequared(long count)
        {
            SpecificationRequaredCount += count;
        }

        /// <summary>
        /// Добавить кол-во проходящих приемку
        /// </summary>
        /// <param name="count">Кол-во</param>
        public void AddProcessing(long count)
        {
            ProcessingCount += count;
        }

        /// <summary>
        /// Добавить кол-во с ошибками
        /// </summary>
        /// <param name="count">Кол-во</param>
        public void AddError(long count)
        {
            ErrorCount += count;
        }

        public void AddNotProcessed(long count)
        {
            NotProcessed += count;
        }
        /// <summary>
        /// Добавить Кол-во плавающих
        /// </summary>
        /// <param name="count">Кол-во</param>
        public void AddDirty(long count)
        {
            DirtyCount += count;
        }
        /// <summary>
        /// Добавить кол-во требований
        /// </summary>
        /// <param name="count">Кол-во</param>
        public void AddRequirements(long count)
        {
            RequirementsCount += count;
        }

        /// <summary>
        /// Добавить кол-во жалоб
        /// </summary>
        /// <param name="count">Кол-во</param>
        public void AddComplaints(long count)
        {
            ComplaintsCount += count;
        }

        /// <summary>
        /// Добавить кол-во не просмотренных
        /// </summary>
        /// <param name="count">Кол-во</param>
        public void AddNotViewed(long count)
        {
            NotViewedCount += count;
        }

        /// <summary>
        /// Добавить общее кол-во
        /// </summary>
        /// <param name="count">Кол-во</param>
        public void AddTotal(long count)
        {
            // TotalCount is only increased through AddTotal. It is never derived from the
            // per-status counters, so it need not equal their sum.
            TotalCount += count;
        }

        /// <summary>
        /// Добавить кол-во входящих писем
        /// </summary>
        /// <param name="count">Кол-во</param>
        public void AddComingLetters(long count)
        {
            InComingLetterssCount += count;
        }

        /// <summary>
        /// Добавить кол-во входящих извещений
        /// </summary>
        /// <param name="count">Кол-во</param>
        public void AddComingMaling(long count)
        {
            InComingMalingCount += count;
        }

        /// <summary>
        /// Добавить общее кол-во документов ЭДО
        /// </summary>
        /// <param name="count">Кол-во</param>
        public void AddEdoTotalCount(long count)
        {
            // EdoTotalCount is fed separately too. For example, AddComingLetters(3) followed by
            // AddNoticeCount(2) leaves it at 0 unless AddEdoTotalCount(5) is also called.
            EdoTotalCount += count;
        }

        /// <summary>
        /// Добавить кол-во ожидающих ответа на жалобу
        /// </summary>
        /// <param name="count">Кол-во</param>
        public void AddWaitingComplaintAnswersCount(long count)
        {
            WaitingComplaintAnswersCount += count;
        }

        /// <summary>
        /// Добавить кол-во уведомлений на приеме
        /// </summary>
        /// <param name="count">Кол-во</param>
        public void AddNoticeCount(long count)
        {
            NoticeCount += count;
        }

        #endregion
    }
}
