/*
 * Converts the local tax data-layer entities (connections, routes, taxes, documents, attachments,
 * history records, signatures, messages) to and from the sync service proxy's DTO classes. Each
 * mapper has one copy method per direction, which writes field by field into an object the caller
 * passes in, and most add a Get helper that creates the target and calls the copy method. Guid
 * identifiers travel as strings: ToString on the way out, new Guid on the way in. Attachment
 * parameters are the one non-flat part: each value is binary-serialized to a byte array and read
 * back through AttachmentDataBinder, which limits the types that can be rebuilt. The only state
 * any mapper holds is DocumentDtoMapper's document factory.
 */
using System;

using System.Collections.Generic;

using LANBEREL.Tax.DAL.Entities;
using LANBEREL.TaxSyncServiceProxy.TaxSyncService;

using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace LANBEREL.Tax.LogicLayer.Synchronization
{
    /// <summary>
    /// Both methods take the connection first and the DTO second, so the method name, not the
    /// argument order, sets the direction of the copy.
    /// </summary>
    internal class ConnectionInfoMapper
    {
        public void MapConnectionToInfo(IConnection connection, ConnectionDTO info)
        {
            info.IsCeo = connection.IsCeo;
            info.Email = connection.Email;
            info.OneWindowTaxCode = connection.OneWindowTaxCode;
            info.Order693Guid = connection.Order693Guid;
            info.ChangeProcurationAcordingRoute = connection.ChangeProcurationAcordingRoute;
            info.AccountantCertificateThumbprint = connection.AccountantCertificateThumbprint;
        }

        /// <summary>
        /// Overwrites all six fields on an existing connection, so the connection is updated in
        /// place rather than replaced.
        /// </summary>
        public void MapInfoToConnection(IConnection connection, ConnectionDTO info)
        {
            connection.IsCeo = info.IsCeo;
            connection.Email = info.Email;
            connection.OneWindowTaxCode = info.OneWindowTaxCode;
            connection.Order693Guid = info.Order693Guid;
            connection.ChangeProcurationAcordingRoute = info.ChangeProcurationAcordingRoute;
            connection.AccountantCertificateThumbprint = info.AccountantCertificateThumbprint;
        }
    }


    internal class RouteDTOMapper
    {
        /// <summary>
        /// The Guid becomes its default hyphenated string, for example
        /// "3f2504e0-4f89-11d3-9a0c-0305e82c3301", and the local KppString goes into the DTO's Kpp.
        /// </summary>
        public void MapToDTO(ITaxRoute local, RouteDTO dto)
        {
            dto.Comment = local.Comment;
            dto.Identifier = local.Identifier.ToString();
            dto.Kpp = local.KppString;
            dto.TaxCode = local.TaxCode;
        }

        /// <summary>
        /// The new Guid call throws on a null or malformed Identifier, and because it runs after
        /// Comment, the local route is then left with only Comment changed.
        /// </summary>
        public void MapFromDTO(ITaxRoute local, RouteDTO dto)
        {
            local.Comment = dto.Comment;
            local.Identifier = new Guid(dto.Identifier);
            local.KppString = dto.Kpp;
            local.TaxCode = dto.TaxCode;
        }

        public RouteDTO GetDTO(ITaxRoute local)
        {
            var dto = new RouteDTO();
            MapToDTO(local, dto);
            return dto;
        }

        /// <summary>
        /// Always builds a TaxRouteEntity, so the route it returns is that concrete entity type
        /// whatever ITaxRoute implementation the caller uses elsewhere.
        /// </summary>
        public ITaxRoute GetRoute(RouteDTO dto)
        {
            var route = new TaxRouteEntity();
            MapFromDTO(route, dto);
            return route;
        }
    }

    internal class TaxDTOMapper
    {
        /// <summary>
        /// Copies the tax's identifying fields (correction number, KND, period code, year) and its
        /// identifier as a string.
        /// </summary>
        public void MapToDTO(ITax local, TaxDTO dto) 
        {
            dto.CorrectionNumber = local.CorrectionNumber;
            dto.Identifier = local.Identifier.ToString();
            dto.Knd = local.Knd;
            dto.Name = local.Name;
            dto.Order693PeriodCode = local.Order693PeriodCode;
            dto.Year = local.Year;
        }

        /// <summary>
        /// Assigns in order, so if the Identifier string cannot be parsed, CorrectionNumber is
        /// already set and the remaining fields keep their old values.
        /// </summary>
        public void MapFromDTO(ITax local, TaxDTO dto) 
        {
            local.CorrectionNumber = dto.CorrectionNumber;
            local.Identifier = new Guid(dto.Identifier);
            local.Knd = dto.Knd;
            local.Name = dto.Name;
            local.Order693PeriodCode = dto.Order693PeriodCode;
            local.Year = dto.Year;
        }

        /// <summary>
        /// A null tax gives a null DTO instead of an exception, so a caller can pass an optional
        /// tax straight through.
        /// </summary>
        public TaxDTO GetDTO(ITax local)
        {
            if (local == null)
            {
                return null;
            }

            var dto = new TaxDTO();
            MapToDTO(local, dto);
            return dto;
        }
    }

    internal class DocumentDtoMapper
    {
        /// <summary>
        /// Factory that builds an empty document for a given route, which lets the caller decide
        /// which IDocument implementation is created and how it is linked to the route.
        /// </summary>
        private readonly Func<ITaxRoute, IDocument> _createDocumentFunc;

        public DocumentDtoMapper(Func<ITaxRoute, IDocument> createDocumentFunc)
        {
            _createDocumentFunc = createDocumentFunc;
        }

        /// <summary>
        /// Copies every listed document field, including the state flags and all the dates. The
        /// route is not part of the DTO, so only the factory in GetDocument links a document to a
        /// route on the way back.
        /// </summary>
        public void MapToDTO(IDocument local, DocumentDTO dto)
        {
            dto.AcceptState = local.AcceptState;
            dto.CheckState = local.CheckState;
            dto.ContentType = local.ContentType;
            dto.CreationDate = local.CreationDate;
            dto.CryptDate = local.CryptDate;
            dto.Description = local.Description;
            dto.Direction = local.Direction;
            dto.IsError = local.IsError;
            dto.IsReceived = local.IsReceived;
            dto.IsWaiting = local.IsWaiting;
            dto.Knd = local.Knd;
            dto.Name = local.Name;
            dto.Order693ContentType = local.Order693ContentType;
            dto.OriginalName = local.OriginalName;
            dto.PostServerConfirmDate = local.PostServerConfirmDate;
            dto.RelayTaxDepartmentCode = local.RelayTaxDepartmentCode;
            dto.SentReceiveDate = local.SentReceiveDate;
            dto.SignatureDate = local.SignatureDate;
            dto.TaxDepartmentCode = local.TaxDepartmentCode;
            dto.TaxDepartmentConfirmDate = local.TaxDepartmentConfirmDate;
            dto.Version = local.Version;
            dto.Viewed = local.Viewed;
            dto.Identifier = local.Identifier.ToString();
            dto.InitialDocumentIdentifier = local.InitialDocumentIdentifier;
        }

        /// <summary>
        /// Identifier is parsed near the end, so a bad identifier string throws only after every
        /// earlier field has been overwritten on the local document.
        /// </summary>
        public void MapFromDTO(IDocument local, DocumentDTO dto)
        {
            local.AcceptState = dto.AcceptState;
            local.CheckState = dto.CheckState;
            local.ContentType = dto.ContentType;
            local.CreationDate = dto.CreationDate;
            local.CryptDate = dto.CryptDate;
            local.Description = dto.Description;
            local.Direction = dto.Direction;
            local.IsError = dto.IsError;
            local.IsReceived = dto.IsReceived;
            local.IsWaiting = dto.IsWaiting;
            local.Knd = dto.Knd;
            local.Name = dto.Name;
            local.Order693ContentType = dto.Order693ContentType;
            local.OriginalName = dto.OriginalName;
            local.PostServerConfirmDate = dto.PostServerConfirmDate;
            local.RelayTaxDepartmentCode = dto.RelayTaxDepartmentCode;
            local.SentReceiveDate = dto.SentReceiveDate;
            local.SignatureDate = dto.SignatureDate;
            local.TaxDepartmentCode = dto.TaxDepartmentCode;
            local.TaxDepartmentConfirmDate = dto.TaxDepartmentConfirmDate;
            local.Version = dto.Version;
            local.Viewed = dto.Viewed;
            local.Identifier = new Guid(dto.Identifier);
            local.InitialDocumentIdentifier = dto.InitialDocumentIdentifier;
        }

        public DocumentDTO GetDTO(IDocument local)
        {
            var dto = new DocumentDTO();
            MapToDTO(local, dto);
            return dto;
        }

        /// <summary>
        /// The factory runs first and MapFromDTO then overwrites every mapped field, Identifier
        /// included, so only what the factory sets outside those fields, such as the route link,
        /// survives from it.
        /// </summary>
        public IDocument GetDocument(DocumentDTO dto, ITaxRoute route)
        {
            IDocument doc = _createDocumentFunc(route);
            MapFromDTO(doc, dto);
            return doc;
        }
    }

    internal class AttachmentDTOMapper
    {
        /// <summary>
        /// A null parameter dictionary still produces an empty array, never a null one. Each value
        /// is serialized on its own into a fresh stream, so each array entry holds one
        /// self-contained serialized object tagged with its AttachmentParam key.
        /// </summary>
        public void MapToDTO(IAttachment local, AttachmentDTO dto)
        {
            List<AdditionalAttachmentDataDTO> lst = new List<AdditionalAttachmentDataDTO>();
            if (local.CommonAttachData != null)
            {
                foreach (KeyValuePair<LANBEREL.Tax.DAL.Enums.AttachmentParam, Object> kv in local.CommonAttachData)
                {

                    using (MemoryStream stream = new MemoryStream())
                    {
                        BinaryFormatter formatter = new BinaryFormatter();
                        formatter.Serialize(stream, kv.Value);
                        stream.Position = 0;
                        lst.Add(new AdditionalAttachmentDataDTO { Type = kv.Key, Content = stream.ToArray() });
                    }
                }
            }
            dto.CommonAttachData = lst.ToArray();
            dto.ContentType = local.ContentType;
            dto.CreationDate = local.CreationDate;
            dto.Name = local.Name;
            dto.OriginalName = local.OriginalName;
            dto.Type = local.Type;
            dto.Identifier = local.Identifier.ToString();
            dto.Knd = local.Knd;
            dto.Version = local.Version;
        }

        /// <summary>
        /// The parameter dictionary is replaced before anything else, so a DTO with a null array
        /// leaves the attachment with an empty dictionary, not null, and any parameters it held
        /// before are dropped.
        /// </summary>
        public void MapFromDTO(IAttachment local, AttachmentDTO dto)
        {
            local.CommonAttachData = new Dictionary<LANBEREL.Tax.DAL.Enums.AttachmentParam, Object>();
            if (dto.CommonAttachData != null)
            {

                foreach (AdditionalAttachmentDataDTO el in dto.CommonAttachData)
                {
                    // The stream reads from the entry's byte array.
                    using (MemoryStream stream = new MemoryStream(el.Content))
                    {
                        // The binder runs for each type the stream names and throws a
                        // SerializationException for any type outside its list. That error passes
                        // out of this method after the dictionary has been replaced and only
                        // partly filled.
                        BinaryFormatter formatter = new BinaryFormatter { Binder = new AttachmentDataBinder() };
                        // Dictionary.Add throws if two entries carry the same Type, so the DTO
                        // must hold each AttachmentParam at most once.
                        local.CommonAttachData.Add(el.Type, formatter.Deserialize(stream));
                    }
                }
            }
            local.ContentType = dto.ContentType;
            local.CreationDate = dto.CreationDate;
            local.Name = dto.Name;
            local.OriginalName = dto.OriginalName;
            local.Type = dto.Type;
            local.Identifier = new Guid(dto.Identifier);
            local.Knd = dto.Knd;
            local.Version = dto.Version;
        }

        public AttachmentDTO GetDTO(IAttachment local)
        {
            var dto = new AttachmentDTO();
            MapToDTO(local, dto);
            return dto;
        }
    }

    /// <summary>
    /// Reads received attachment parameters back only as the values the store keeps for them:
    /// primitives, strings, decimals, dates, times, GUIDs and enums.
    /// </summary>
    internal class AttachmentDataBinder : SerializationBinder
    {
        /// <summary>
        /// Resolves the type from its full name plus assembly, for example "System.Int32" in
        /// "mscorlib" gives int, which IsPrimitive allows. A name that does not resolve gives null
        /// and falls through to the throw, as does any resolved type outside the list, such as a
        /// generic list.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = Type.GetType(typeName + ", " + assemblyName);
            // IsPrimitive also admits bool, char, double and the other built-in numeric types, and
            // IsEnum admits an enum from any assembly that can be loaded.
            if (type != null && (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime)
                || type == typeof(DateTimeOffset) || type == typeof(TimeSpan) || type == typeof(Guid)))
                return type;
            throw new SerializationException("Недопустимый тип параметра приложенного файла: " + typeName);
        }
    }

    internal class HistoryDTOMapper
    {
        /// <summary>
        /// Copies the action, date and details of one history entry, with its Guid written as a
        /// string.
        /// </summary>
        public void MapToDTO(IHistoryRecord local, HistoryRecordDTO dto)
        {
            dto.Action = local.Action;
            dto.Date = local.Date;
            dto.Details = local.Details;
            dto.Identifier = local.Identifier.ToString();

        }
        /// <summary>
        /// As in the other mappers, the Guid is parsed last, so a malformed Identifier throws after
        /// Action, Date and Details have already been changed.
        /// </summary>
        public void MapFromDTO(IHistoryRecord local, HistoryRecordDTO dto)
        {
            local.Action = dto.Action;
            local.Date = dto.Date;
            local.Details = dto.Details;
            local.Identifier = new Guid(dto.Identifier);
        }
        public HistoryRecordDTO GetDTO(IHistoryRecord local)
        {
            var dto = new HistoryRecordDTO();
            MapToDTO(local, dto);
            return dto;
        }

        /// <summary>
        /// Always creates a HistoryRecordEntity, the concrete type callers get back for records
        /// read from a DTO.
        /// </summary>
        public IHistoryRecord GetHistory(HistoryRecordDTO dto)
        {
            var record = new HistoryRecordEntity();
            MapFromDTO(record, dto);
            return record;
        }

    }

    internal class SignatureDTOMapper
    {
        /// <summary>
        /// Carries the certificate details, the validity flag and the error text of one signature,
        /// plus its Guid as a string.
        /// </summary>
        public void MapToDTO(ISignature local, SignatureDTO dto)
        {
            dto.CertificateNote = local.CertificateNote;
            dto.CertificateThumbprint = local.CertificateThumbprint;
            dto.ErrorDescription = local.ErrorDescription;
            dto.IsValid = local.IsValid;
            dto.Name = local.Name;
            dto.SignerRole = local.SignerRole;
            dto.Identifier = local.Identifier.ToString();
        }
        /// <summary>
        /// Overwrites the stored validity and error text with the values from the DTO.
        /// </summary>
        public void MapFromDTO(ISignature local, SignatureDTO dto)
        {
            local.CertificateNote = dto.CertificateNote;
            local.CertificateThumbprint = dto.CertificateThumbprint;
            local.ErrorDescription = dto.ErrorDescription;
            local.IsValid = dto.IsValid;
            local.Name = dto.Name;
            local.SignerRole = dto.SignerRole;
            local.Identifier = new Guid(dto.Identifier);
        }
        public SignatureDTO GetDTO(ISignature local)
        {
            var dto = new SignatureDTO();
            MapToDTO(local, dto);
            return dto;
        }
    }

    internal class MessageDTOMapper
    {
        /// <summary>
        /// Outgoing messages carry their header fields as plain strings and flags, copied one to
        /// one.
        /// </summary>
        public void MapToDTO(IMessage local, MessageDTO dto)
        {
            dto.BodyText = local.BodyText;
            dto.ContentDisposition_FileName = local.ContentDisposition_FileName;
            dto.Date = local.Date;
            dto.Direction = local.Direction;
            dto.Flags = local.Flags;
            dto.FromEmail = local.FromEmail;
            dto.FromName = local.FromName;
            dto.FromThumbprint = local.FromThumbprint;
            dto.Identifier = local.Identifier.ToString();
            dto.MessageID = local.MessageID;
            dto.Subject = local.Subject;
            dto.ToEmail = local.ToEmail;
            dto.ToName = local.ToName;
            // The parent message is flattened to its identifier string, or null when there is no
            // parent.
            dto.TopMessageIdentifier = local.TopMessage == null ? null : local.TopMessage.Identifier.ToString();
            dto.ToThumbprint = local.ToThumbprint;
            dto.Viewed = local.Viewed;
            dto.XMessageID = local.XMessageID;
            dto.XTaxCode = local.XTaxCode;
            dto.XTaxReceiver = local.XTaxReceiver;
            dto.XTaxSender = local.XTaxSender;
            dto.XTaxSystem = local.XTaxSystem;
            dto.XTaxType = local.XTaxType;
        }

        /// <summary>
        /// Does not touch TopMessage, so whatever parent link the local message already has is
        /// kept. TopMessageIdentifier from the DTO is not read here.
        /// </summary>
        public void MapFromDTO(IMessage local, MessageDTO dto)
        {
            local.BodyText = dto.BodyText;
            local.ContentDisposition_FileName = dto.ContentDisposition_FileName;
            local.Date = dto.Date;
            local.Direction = dto.Direction;
            local.Flags = dto.Flags;
            local.FromEmail = dto.FromEmail;
            local.FromName = dto.FromName;
            local.FromThumbprint = dto.FromThumbprint;
            // Throws on a null or malformed Identifier, after the fields above it have already
            // been assigned.
            local.Identifier = new Guid(dto.Identifier);
            local.MessageID = dto.MessageID;
            local.Subject = dto.Subject;
            local.ToEmail = dto.ToEmail;
            local.ToName = dto.ToName;
            local.ToThumbprint = dto.ToThumbprint;
            local.Viewed = dto.Viewed;
            local.XMessageID = dto.XMessageID;
            local.XTaxCode = dto.XTaxCode;
            local.XTaxReceiver = dto.XTaxReceiver;
            local.XTaxSender = dto.XTaxSender;
            local.XTaxSystem = dto.XTaxSystem;
            local.XTaxType = dto.XTaxType;
        }

        public MessageDTO GetDTO(IMessage local)
        {
            var dto = new MessageDTO();
            MapToDTO(local, dto);
            return dto;
        }
    }
}
