/*
 * Migrates one company's PFR data from a remote web service into the local store. InnerExecute
 * loads the company's connections and stops early if there are none. Otherwise it registers each
 * connection with its main department on the service, sends a migration request and polls its
 * status once a second. For each connection it then pages through the remote exchanges, ten per
 * request, skipping identifiers already stored. Each new exchange is rebuilt with its history,
 * transactions, documents and signatures, whose binary content is streamed in chunks by
 * GetContent. The Map and Get helpers copy fields between DTOs and entities, and each page is
 * saved and committed in its own unit-of-work scope.
 */
using System;
using LANBEREL.EMPfrServiceProxy.EMPfrServiceReference;
using LANBEREL.Infrastructure.Interface;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.LogicLayer.ReportingStatistic;
using System.IO;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.UnitOfWork;
using System.Collections.Generic;
using LANBEREL.Pfr.DAL.Builders;
using System.Linq;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pfr.LogicLayer.Activities
{
  /// <summary>
  /// Активность внешней миграции для ПФР
  /// </summary>
  public class PfrExternalMigrationActivity : BaseExternalMigrationActivity
  {
    #region Protected members

    protected IPfrDalFacade _dalFacade;

    protected IPfrUoWService _uowService;

    protected IPfrReportingStatisticRepository _statisticRep;

    /// <summary>
    /// Page size for exchange requests; the paging loop continues only while a page comes back
    /// completely full.
    /// </summary>
    protected const int _pfrPackDocumentsSize = 10;

    #endregion

    #region Class Lifecycle

    public PfrExternalMigrationActivity(ILoggerFacade logger, IApplicationSettingsService settings,
        IPfrDalFacade dalFacade, IPfrUoWService uowService, IPfrReportingStatisticRepository statisticRep)
      : base(logger, settings)
    {
      _dalFacade = dalFacade;
      _uowService = uowService;
      _statisticRep = statisticRep;
    }

    #endregion

    protected override void InnerExecute(IProgressReport progress)
    {
      progress.ReportProgress("ПФР. Начало миграции...");

      #region Get connection list

      IEnumerable<IConnection> connections = null;
      // This read-only scope uses no transaction option, and ToList materializes the connections
      // before it closes.
      using (_uowService.GetScope(UnitOfWork.UnitOfWorkScopeTransactionOptions.None))
      {
        connections = _dalFacade.Repositories.ConnectionRepository.Query(new PfrConnectionQueryParam
        {
          CompanyIdentifiers = new[] { _company.Identifier }
        }).ToList();
      }

      // With no connections, nothing is registered and no migration request is sent.
      if (!connections.Any())
      {
        progress.ReportProgress("ПФР. Подключения не найдены.");
        return;
      }
      #endregion


      using (var client = this.GetClient<EMPfrClientService>(@"EMPfrClientService.asmx"))
      {

        #region Register connections

        foreach (var conn in connections)
        {
          progress.ReportProgress(string.Format("ПФР. {0}. Обработка подключения...", conn.RegistrationNumber));
          // All connections are registered before the migration request below is sent.
          client.CreateConnection(GetConnectionDto(conn), GetDepartmentDto(conn.MainPfrDepartment));
        }
        #endregion

        #region Send migration request

        progress.ReportProgress("ПФР. Отправка запроса миграции...");
        var requestIdentifier = client.SendSBISMigrationRequest(_company.Identifier.ToString(), _sbisLogin, _sbisPassword);
        var isDone = false;
        // Polling has no attempt limit: it ends only when the status reports completion, or throws
        // and aborts the whole migration when it reports errors.
        do
        {
          System.Threading.Thread.Sleep(1000);
          var requestStatus = client.CheckMigrationRequestStatus(requestIdentifier);
          if (requestStatus.HasErrors)
            throw new Exception(string.Format("ПФР. Запрос миграции завершился с ошибкой: {0}", requestStatus.ErrorDescription));
          isDone = requestStatus.IsCompleted;
        }
        while (!isDone);

        #endregion


          #region Retrieve exchanges and save

        foreach (var conn in connections)
        {
          progress.ReportProgress(string.Format("ПФР. {0}. Получение документооборотов...", conn.RegistrationNumber));
          // index is the offset into the remote exchange list for this connection, and it restarts
          // at zero for each connection.
          int index = 0;
          int count = 0;
          do
          {
            // The halt flag is checked before each page, so a stop takes effect between pages;
            // pages fetched earlier were already committed.
            if (IsHalted)
              throw new Exception("Прервано пользователем");
              
            using (IUnitOfWorkScope scope = _uowService.GetScope())
            {

              var newExchDto = client.GetExchangesFor(_company.Identifier.ToString(), conn.Identifier.ToString(), _pfrPackDocumentsSize, index);
              // Identifiers already stored locally are filtered out; for example, a page of 10
              // with 3 known exchanges creates only 7.
              var existingIdentifiers = _dalFacade.Repositories.ExchangeRepository.GetExistingExchangeIdentifiers((newExchDto.Select(d => d.Identifier))).ToList();

              foreach (PfrExchangeDTO exchangeDto in newExchDto.Where(d => !existingIdentifiers.Contains(d.Identifier)).ToList())
              {
                var exchange = _dalFacade.Repositories.ExchangeRepository.CreateNewExternalMigrated().ForConnection(conn).Done();

                // The mapping overwrites the new exchange's Identifier with the remote one, which
                // is why the history and transaction calls below, keyed by exchange.Identifier,
                // address the remote exchange.
                MapExchangeFromDto(exchange, exchangeDto);

                #region Save exchange History

                var exchangeHistoryDto = client.GetHistoryForExchange(exchange.Identifier.ToString());
                foreach (var histDto in exchangeHistoryDto)
                {
                  exchange.AddPfrHistoryRecord(histDto.Action, histDto.Date, histDto.Details);
                }

                #endregion

                #region Save Exchange Transaction
                
                var tranDtos = client.GetTransactionFor(exchange.Identifier.ToString());
                foreach (var tranDto in tranDtos)
                {
                  // The transaction type is converted by its numeric value; the mapping below then
                  // sets the remote Identifier used to fetch its documents.
                  var transaction = exchange.AddTransaction((DAL.Enums.TransactionType)((byte)tranDto.Type));
                  MapTransactionFromDto(transaction, tranDto);

                  #region Save transaction documents

                  var docDtos = client.GetDocumentsForTransaction(transaction.Identifier.ToString());
                  foreach (var docDto in docDtos)
                  {
                    var newDoc = _dalFacade.Repositories.DocumentRepository.CreateNew().ForConnection(conn).CreationDate(docDto.CreationDate).Done();
                    // Mapping has to precede the content and signature requests, because they use
                    // the document Identifier taken from the DTO.
                    MapDocumentFromDto(newDoc, docDto);

                    GetContent(newDoc.Content, (offset) => client.GetDocumentContent(newDoc.Identifier.ToString(), offset));

                    var signDtos = client.GetSignaturesForDocument(newDoc.Identifier.ToString());
                    foreach (var signDto in signDtos)
                    {
                      using (MemoryStream ms = new MemoryStream())
                      {
                        // The signature is created from an empty stream; its bytes are fetched
                        // afterwards into newSign.Content.
                        var newSign = newDoc.AddSignature(ms, signDto.CertThumbprint, signDto.Name);
                        MapSignFromDto(newSign, signDto);
                        GetContent(newSign.Content, (offset) => client.GetDocumentSignatureContent(newDoc.Identifier.ToString(), newSign.Identifier.ToString(), offset));
                      }
                    }
                    transaction.AddDocument(newDoc);
                  }
                  #endregion

                }
                #endregion

                _dalFacade.Repositories.ExchangeRepository.Save(exchange);
                _statisticRep.UpdateOnGetNewExchange(conn, exchange);
              }
              // The commit happens once per page, after every new exchange in it has been saved
              // and counted in the statistics.
              scope.Commit();
              // count includes skipped duplicates, so they still advance index. For example, 10
              // then 4 results gives index 14 and ends the loop; with exactly 10 exchanges, one
              // more request returns 0 and ends it.
              count = newExchDto.Count();
              index += count;
              progress.ReportProgress(string.Format("ПФР. {1}. Получено документооборотов: {0}.",count, conn.RegistrationNumber));
            }
          } while (count == _pfrPackDocumentsSize);
          // The reported total equals index, so it includes exchanges skipped as already present.
          progress.ReportProgress(string.Format("ПФР. {1}. Всего получено документооборотов: {0}.", index, conn.RegistrationNumber));
        }

        #endregion
      }

      progress.ReportProgress("ПФР. Миграция завершена.");
    }

    /// <summary>
    /// Enum fields here and in the other Map helpers are converted by numeric value, so the remote
    /// and local enum numbers must agree; new Guid throws FormatException on a malformed identifier
    /// string.
    /// </summary>
    protected void MapSignFromDto(ISignature sign, PfrSignatureDTO dto)
    {
      sign.CertThumbprint = dto.CertThumbprint;
      sign.Identifier = new Guid(dto.Identifier);
      sign.Name = dto.Name;
      sign.Type = (Repository.Enums.SignerRole)dto.Type;
      sign.Verified = dto.Verified;
    }

    protected void MapDocumentFromDto(IDocument doc, PfrDocumentDTO dto)
    {
      doc.ContentType = (Repository.Enums.ContentType)((byte)dto.ContentType);
      doc.CreationDate = dto.CreationDate;
      doc.DocumentType = dto.DocumentType;
      doc.ExchangeDocType = (Repository.Enums.DocumentType)((byte)dto.ExchangeDocType);
      doc.FileName = dto.FileName;
      doc.Identifier = new Guid(dto.Identifier);
      doc.InPackageID = dto.InPackageID;
      doc.Version = dto.Version;
      doc.Viewed = dto.Viewed;
    }

    protected void MapTransactionFromDto(ITransaction tran, PfrTransactionDTO dto)
    {
      tran.Content = dto.Content;
      tran.CreateDate = dto.CreateDate;
      tran.From = dto.From;
      tran.FromRegNumber = dto.FromRegNumber;
      tran.Identifier = new Guid(dto.Identifier);
      tran.PackageVersion = (Repository.Enums.PackageVersion)((byte)dto.PackageVersion);
      tran.ReceiveDate = dto.ReceiveDate;
      tran.RecipientThumbprint = dto.RecipientThumbprint;
      tran.RemoteTransferID = dto.RemoteTransferID;
      tran.SendDate = dto.SendDate;
      tran.Status = (DAL.Enums.TransactionStatus)((byte)dto.Status);
      tran.Subject = dto.Subject;
      tran.To = dto.To;
      tran.ToRegNumber = dto.ToRegNumber;
      tran.Type = (DAL.Enums.TransactionType)((byte)dto.Type);
      tran.Warning = dto.Warning;
      tran.Viewed = dto.Viewed;
    }

    protected void MapExchangeFromDto(IDocumentExchange exchange, PfrExchangeDTO dto)
    {
      exchange.Identifier = new Guid(dto.Identifier);
      exchange.Categories = dto.Category;
      exchange.CheckState = dto.CheckState;
      exchange.CreateDate = dto.CreateDate;
      exchange.ExchangeID = dto.ExchangeID;
      exchange.FeatureEnum = dto.FeatureEnum;
      exchange.FinishDate = dto.FinishDate;
      exchange.IsArchive = dto.IsArchive;
      exchange.IsConcessionalProfessions = dto.IsConcessionalProfessions;
      exchange.IsEVDLayout = dto.IsEVDLayout;
      exchange.PackageVersion = (Repository.Enums.PackageVersion)((byte)dto.PackageVersion);
      exchange.ResponseTo = dto.ResponseTo;
      exchange.StartDate = dto.StartDate;
      exchange.Status = (DAL.Enums.DocumentExchangeStatus)((byte)dto.Status);
      exchange.Type = (Repository.Enums.ExchangeType)((byte)dto.Type);
      exchange.Warning = dto.Warning;
      exchange.Viewed = dto.Viewed;
      exchange.Year = dto.Year;
      exchange.CorrectionNumber = dto.CorrectionNumber;
    }

    /// <summary>
    /// CompanyIdentifier comes from the activity's company, not from the connection.
    /// </summary>
    protected PfrConnectionDTO GetConnectionDto(IConnection connection)
    {
      return new PfrConnectionDTO()
      {
        CompanyIdentifier = _company.Identifier.ToString(),
        Email = connection.Email,
        Identifier = connection.Identifier.ToString(),
        RegistrationNumber = connection.RegistrationNumber
      };
    }

    /// <summary>
    /// Copies the department fields the service needs to register the connection's main department.
    /// </summary>
    protected PfrDepartmentDTO GetDepartmentDto(IPFRDepartment department)
    {
      return new PfrDepartmentDTO()
      {
        Email = department.Email,
        Identifier = department.Identifier.ToString(),
        Name = department.Name,
        PackageVersion = department.PackageVersion,
        PFRCode = department.PFRCode,
        PFRMode = department.PFRMode,
        RegistrationNumber = department.RegistrationNumber,
        TimeZone = department.TimeZone
      };
    }

    #region Get Content
    /// <summary>
    /// Each request asks for the chunk starting at the stream's current length, so the stream must
    /// start empty. With 2500 bytes sent 1000 at a time, the offsets are 0, 1000 and 2000, and the
    /// third reply reports 0 remaining bytes. Position is then reset to 0 so later readers start at
    /// the beginning.
    /// </summary>
    private void GetContent(Stream content, Func<long, ContentDTO> getContent)
    {
      long offset = 0;
      bool endOfContent = false;
      do
      {
        var contenDto = getContent(offset);
        content.WriteData(contenDto.Content);
        offset = content.Length;
        endOfContent = contenDto.RemainingBytesCount == 0;
      }
      while (!endOfContent);
      content.Position = 0;
    } 
    #endregion
  }
}
