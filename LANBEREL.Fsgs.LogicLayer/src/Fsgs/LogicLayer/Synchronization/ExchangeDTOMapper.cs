/*
 * Converts document exchanges between the local IDocumentExchange entity and the ExchangeDTO of
 * the sync service. On the way out, GetDTO fills a new DTO and reduces the related connection to
 * its identifier string. On the way in, GetExchange gets a new entity from the injected factory,
 * attaches the connection the caller supplies, and then copies the DTO's fields with MapFromDTO.
 * So the connection link is set only by GetExchange, never by MapFromDTO.
 */
using System;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.FsgsSyncServiceProxy.FsgsSyncService;

namespace LANBEREL.Fsgs.LogicLayer.Synchronization
{
    /// <summary>
    /// Класс мапирования полей DTO и сущности
    /// </summary>
    internal class ExchangeDTOMapper
    {
        /// <summary>
        /// The constructor supplies this factory, and GetExchange calls it once per call to get the
        /// entity that will be filled.
        /// </summary>
        protected Func<IDocumentExchange> _createExchangeFunc;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="createExchangeFunc">Функция создания обмена </param>
        public ExchangeDTOMapper(Func<IDocumentExchange> createExchangeFunc)
        {
            _createExchangeFunc = createExchangeFunc;
        }


        /// <summary>
        /// Устанавливает свойства DTO объекта значениями локального объекта
        /// </summary>
        public void MapToDTO(IDocumentExchange local, ExchangeDTO dto)
        {
            dto.Category = (LANBEREL.FsgsSyncServiceProxy.FsgsSyncService.DocumentExchangeCategory)local.Category;
            dto.Comment = local.Comment;
            // Reading Connection.Identifier requires the exchange to have a connection, because a
            // null Connection throws NullReferenceException here.
            dto.ConnectionIdentifier = local.Connection.Identifier.ToString();
            dto.CreateDate = local.CreateDate;
            dto.Description = local.Description;
            dto.ExchangeID = local.ExchangeID;
            dto.FinishDate = local.FinishDate;
            dto.Identifier = local.Identifier.ToString();
            dto.IsArchive = local.IsArchive;
            dto.StartDate = local.StartDate;
            dto.Status = (LANBEREL.FsgsSyncServiceProxy.FsgsSyncService.DocumentExchangeStatus)local.Status;
            dto.Type = (LANBEREL.FsgsSyncServiceProxy.FsgsSyncService.ExchangeType)local.Type;
            dto.Viewed = local.Viewed;
            dto.Warning = local.Warning;
        }

        /// <summary>
        /// Устанавливает свойства локального объекта значениями DTO объекта
        /// </summary>
        public void MapFromDTO(IDocumentExchange local, ExchangeDTO dto)
        {
            local.Category = (TORDALOR.FSGS.DAL.Enums.DocumentExchangeCategory)dto.Category;
            local.Comment = dto.Comment;
            local.CreateDate = dto.CreateDate;
            local.Description = dto.Description;
            local.ExchangeID = dto.ExchangeID;
            local.FinishDate = dto.FinishDate;
            // The string identifier is parsed back into a Guid. A null or malformed value throws,
            // and the fields assigned above are already changed by then.
            local.Identifier = new Guid(dto.Identifier);
            local.IsArchive = dto.IsArchive;
            local.StartDate = dto.StartDate;
            local.Status = (TORDALOR.FSGS.DAL.Enums.DocumentExchangeStatus)dto.Status;
            local.Type = (LANBEREL.Fsgs.DAL.Enums.ExchangeType)dto.Type;
            local.Viewed = dto.Viewed;
            local.Warning = dto.Warning;
            //не надо указывать Connection 
        }

        /// <summary>
        /// Обогащение DTO объекта из локального объекта
        /// </summary>
        public ExchangeDTO GetDTO(IDocumentExchange local)
        {
            var dto = new ExchangeDTO();
            MapToDTO(local, dto);
            return dto;
        }

        /// <summary>
        /// Сборка локального объекта из DTO объекта
        /// </summary>
        public IDocumentExchange GetExchange(ExchangeDTO dto, IConnection connection)
        {
            // The DTO's ConnectionIdentifier is not read on the way in, so the caller must resolve
            // the connection and pass it here.
            IDocumentExchange local = _createExchangeFunc();
            local.Connection = connection;
            MapFromDTO(local, dto);
            return local;
        }
    }
}
