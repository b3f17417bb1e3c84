/*
 * Copies transaction fields between the local ITransaction entity and the TransactionDTO of the
 * sync service, one property at a time in each direction. GetDTO creates a DTO and fills it
 * through MapToDTO, while MapFromDTO writes an incoming DTO onto an existing entity. Four enum
 * fields are converted by explicit casts. No identifier of the transaction itself is mapped; its
 * link to an exchange is carried as the string form of RelatedExchangeidentifier.
 */
using System;
using LANBEREL.FsgsSyncServiceProxy.FsgsSyncService;
using LANBEREL.Fsgs.DAL.Entities;

namespace LANBEREL.Fsgs.LogicLayer.Synchronization
{
    /// <summary>
    /// Класс мапирования полей DTO и сущности
    /// </summary>
    internal class TransactionDTOMapper
    {
        /// <summary>
        /// Устанавливает свойства DTO объекта значениями локального объекта
        /// </summary>
        public void MapToDTO(ITransaction local, TransactionDTO dto)
        {
            dto.Content = local.Content;
            dto.CreateDate = local.CreateDate;
            // An enum cast keeps the numeric value, so the local and proxy enums must number
            // matching members alike. For example, a local member numbered 1 arrives as whichever
            // proxy member is numbered 1.
            dto.Direction = (LANBEREL.FsgsSyncServiceProxy.FsgsSyncService.TransactionDirection)local.Direction;
            dto.FromEmail = local.FromEmail;
            dto.FromRegNumber = local.FromRegNumber;
            dto.IsSignaturesOk = local.IsSignaturesOk;
            dto.PackageName = local.PackageName;
            dto.PackageVersion = (LANBEREL.FsgsSyncServiceProxy.FsgsSyncService.PackageVersion)local.PackageVersion;
            dto.ReceiveDate = local.ReceiveDate;
            // The related exchange's Guid is sent as text, and MapFromDTO parses it back with the
            // Guid constructor.
            dto.RelatedExchangeidentifier = local.RelatedExchangeidentifier.ToString();
            dto.RemoteTransferId = local.RemoteTransferId;
            dto.SendDate = local.SendDate;
            dto.Status = (LANBEREL.FsgsSyncServiceProxy.FsgsSyncService.TransactionStatus)local.Status;
            dto.Subject = local.Subject;
            dto.ToEmail = local.ToEmail;
            dto.ToRegNumber = local.ToRegNumber;
            dto.Type = (LANBEREL.FsgsSyncServiceProxy.FsgsSyncService.TransactionType)local.Type;
            dto.Viewed = local.Viewed;
            dto.Warning = local.Warning;
        }

        /// <summary>
        /// Устанавливает свойства локального объекта значениями DTO объекта
        /// </summary>
        public void MapFromDTO(ITransaction local, TransactionDTO dto)
        {
            local.Content = dto.Content;
            local.CreateDate = dto.CreateDate;
            local.Direction = (TORDALOR.FSGS.DAL.Enums.TransactionDirection)dto.Direction;
            local.FromEmail = dto.FromEmail;
            local.FromRegNumber = dto.FromRegNumber;
            local.IsSignaturesOk = dto.IsSignaturesOk;
            local.PackageName = dto.PackageName;
            local.PackageVersion = (LANBEREL.Fsgs.DAL.Enums.PackageVersion)dto.PackageVersion;
            local.ReceiveDate = dto.ReceiveDate;
            // A null RelatedExchangeidentifier throws ArgumentNullException and an unparsable one
            // throws FormatException. The fields assigned above keep their new values, and the
            // ones below are not set.
            local.RelatedExchangeidentifier = new Guid(dto.RelatedExchangeidentifier);
            local.RemoteTransferId = dto.RemoteTransferId;
            local.SendDate = dto.SendDate;
            local.Status = (TORDALOR.FSGS.DAL.Enums.TransactionStatus)dto.Status;
            local.Subject = dto.Subject;
            local.ToEmail = dto.ToEmail;
            local.ToRegNumber = dto.ToRegNumber;
            local.Type = (LANBEREL.Fsgs.DAL.Enums.TransactionType)dto.Type;
            local.Viewed = dto.Viewed;
            local.Warning = dto.Warning;
        }

        /// <summary>
        /// Обогащение DTO объекта из локального объекта
        /// </summary>
        public TransactionDTO GetDTO(ITransaction local)
        {
            var dto = new TransactionDTO();
            MapToDTO(local, dto);
            return dto;
        }
    }
}
