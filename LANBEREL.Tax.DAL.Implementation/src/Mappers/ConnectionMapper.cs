/*
 * Converts a tax connection between its business form (IConnection) and its Linq2Sql row
 * (Connection) in both directions. Writing to storage copies the scalar fields, resolves the
 * company row from the data context, reconciles routes by identifier and creates the SyncInfo row
 * when it is missing. Both read overloads share MapSharedStorageToBusines. One fills an existing
 * entity. The other builds a ProxyConnectionEntity whose procuration is supplied through a
 * callback. The shared step also maps the connection of the company that represents this one, by
 * calling the building overload on it. Route conversion goes through the injected route mapper in
 * both directions, and company lookup on read uses the application state.
 */
using System;
using System.Linq;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Tax.DAL.Implementation.Content.DataContext;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;

namespace LANBEREL.Tax.DAL.Implementation.Mappers
{
  /// <summary>
  /// Маппер между хранилищем Linq2Sql на локальную БД и бизнес-сущностью подключения
  /// </summary>
  internal class ConnectionMapper : LinqToSqlMapper<IConnection, Connection, TaxDataContext>
  {
		/// <summary>
		/// Маппер полей подключения
		/// </summary>
		protected IRepositoryMapper<ITaxRoute, TaxRoute> _routeMapper;

    /// <summary>
    /// Supplies the companies visible to the current user. Reading a connection whose company is
    /// not in that list throws from First.
    /// </summary>
    private readonly IApplicationDataState _appState;

    #region ctors
    /// <summary>
    /// Конструктор по умолчанию
    /// </summary>
    /// <param name="routeMapper">Маппер полей подключения</param>
    /// <param name="context">Контекст данных</param>
    public ConnectionMapper(IRepositoryMapper<ITaxRoute, TaxRoute> routeMapper,
                            IApplicationDataState appState,
                            TaxDataContext context)
      : base(context)
    {
			this._routeMapper = routeMapper;
      _appState = appState;
    }
    #endregion

    /// <summary>
    /// Guid identifiers are stored as strings, and every identifier comparison in this method uses
    /// the string form of the business Guid.
    /// </summary>
    public override void MapBusinesToStorage(IConnection bEntity, Connection sEntity)
    {
      sEntity.Identifier = bEntity.Identifier.ToString();
      // First throws InvalidOperationException when no stored company has this identifier, so the
      // company row must exist before its connection is saved.
      sEntity.Company = DataContext.Companies.First(c => c.Identifier == bEntity.Company.Identifier.ToString());
      sEntity.Email = bEntity.Email;
      sEntity.Order693Guid = bEntity.Order693Guid;
      sEntity.AccountantThumbprint = bEntity.AccountantCertificateThumbprint;
      sEntity.OneWindowTaxCode = bEntity.OneWindowTaxCode;
      sEntity.CanCustomSign = bEntity.CanCustomSign;
      // The procuration column is only touched when the business entity reports a change.
      // Otherwise the stored bytes are kept as they are.
      if (bEntity.IsProcurationChanged)
      {
        if (bEntity.ProcurationContent != null && bEntity.ProcurationContent.Length > 0)
        {
          // Rewinds the stream so the read starts at the beginning.
          bEntity.ProcurationContent.Position = 0;
          sEntity.ProcurationContent = new System.Data.Linq.Binary(bEntity.ProcurationContent.ReadAllBytes());
        }
        else
        {
          // A null or zero-length stream clears the column rather than storing an empty binary.
          sEntity.ProcurationContent = null;
        }
      }
      sEntity.ChangeProcurationAcordingRoute = bEntity.ChangeProcurationAcordingRoute;
      sEntity.ChangeProcurationRepresentativeAcordingRoute = bEntity.ChangeProcurationRepresentativeAcordingRoute;
      sEntity.UseProcurationForAllRoutes = bEntity.UseProcurationForAllRoutes;
      // Each business route is matched to a stored row by identifier. A route with no row gets a
      // new TaxRoute linked to this connection, and the route mapper then fills it.
      foreach (var r in bEntity.Routes)
      {
        TaxRoute sr = sEntity.TaxRoutes.FirstOrDefault(rr => rr.Identifier == r.Identifier.ToString());
        if (sr.IsNull())
        {
          sr = new TaxRoute();
          sr.Connection = sEntity;
        }
        _routeMapper.MapBusinesToStorage(r, sr);
      }
      // Stored rows whose identifier matches no business route are queued for deletion, which
      // takes effect on SubmitChanges. For example, with stored A and B and business routes B and
      // C, B is updated, C is created and A is deleted.
      foreach (var sr in sEntity.TaxRoutes.Where(sr => !bEntity.Routes.Any(br => sr.Identifier == br.Identifier.ToString())))
      {
        this.DataContext.TaxRoutes.DeleteOnSubmit(sr);
      }
      sEntity.IsCeo = bEntity.IsCeo;
      sEntity.CanExchangeMail = bEntity.CanExchangeMail;

      // Requires bEntity.SyncInfo to be non-null, because its fields are read without a check.
      this.MapSyncInfoBusinessToStorage(sEntity, bEntity);

      sEntity.LastSyncTransactionNumber = bEntity.LastSyncTransactionNumber;
      
      sEntity.ConnectionRegistered = bEntity.ConnectionRegistered;
      sEntity.AdditionalRegistrationMessage = bEntity.AdditionalRegistrationMessage;
    }

    /// <summary>
    /// Bytes are written at the current position of the existing ProcurationContent stream, without
    /// truncating it, and the stream is then rewound. The stream must be non-null whenever stored
    /// content exists.
    /// </summary>
    public override void MapStorageToBusines(Connection sEntity, IConnection bEntity)
    {
      MapSharedStorageToBusines(sEntity, bEntity);
      if (sEntity.ProcurationContent != null)
      {
        var buffer = sEntity.ProcurationContent.ToArray();
        bEntity.ProcurationContent.Write(buffer, 0, buffer.Length);
        bEntity.ProcurationContent.Position = 0;
      }
    }

    /// <summary>
    /// Маппинг из хранилища в бизнес сущность
    /// </summary>
    /// <param name="sEntity"></param>
    /// <returns></returns>
    public override IConnection MapStorageToBusines(Connection sEntity)
    {
      // The callback captures sEntity and writes its procuration bytes into whatever stream it is
      // given. Nothing is written when the column is null.
      var result = new ProxyConnectionEntity(stream =>
        {
          if (sEntity.ProcurationContent.IsNotNull())
          {
            stream.WriteData(sEntity.ProcurationContent.ToArray());
          }
        });
      MapSharedStorageToBusines(sEntity, result);
      return result;
    }

    private void MapSharedStorageToBusines(Connection sEntity, IConnection bEntity)
    {
      // new Guid throws FormatException if the stored identifier is not a valid Guid string.
      bEntity.Identifier = new Guid(sEntity.Identifier);
      bEntity.Company = _appState.CompaniesAvailableForCurrentUser.First(c => c.Identifier == new Guid(sEntity.Company.Identifier));
      bEntity.Email = sEntity.Email;
      bEntity.Order693Guid = sEntity.Order693Guid;
      bEntity.AccountantCertificateThumbprint = sEntity.AccountantThumbprint;
      bEntity.OneWindowTaxCode = sEntity.OneWindowTaxCode; bEntity.CanCustomSign = sEntity.CanCustomSign;
      bEntity.ChangeProcurationAcordingRoute = sEntity.ChangeProcurationAcordingRoute;
      bEntity.ChangeProcurationRepresentativeAcordingRoute = sEntity.ChangeProcurationRepresentativeAcordingRoute;
      bEntity.UseProcurationForAllRoutes = sEntity.UseProcurationForAllRoutes;
      // Each stored route is converted by the route mapper and passed to AddRoute in the order the
      // association enumerates them.
      foreach (var r in sEntity.TaxRoutes)
      {
        var br = _routeMapper.MapStorageToBusines(r);
        bEntity.AddRoute(br);
      }
      bEntity.IsCeo = sEntity.IsCeo;
      bEntity.CanExchangeMail = sEntity.CanExchangeMail;


      this.MapSyncInfoStorageToBusiness(sEntity, bEntity);

      bEntity.LastSyncTransactionNumber = sEntity.LastSyncTransactionNumber;
      bEntity.ConnectionRegistered = sEntity.ConnectionRegistered;
      bEntity.AdditionalRegistrationMessage = sEntity.AdditionalRegistrationMessage;

      // When the company is represented by another company, that company's connection is mapped in
      // full and attached. Because the building overload runs this helper again, a chain of
      // representatives is mapped link by link. SingleOrDefault throws if the representing company
      // has more than one connection.
      if (!sEntity.Company.RepresentedByIdentifier.IsNullEmpty())
      {
        var mainConnEnt = DataContext.Connections.SingleOrDefault(e => e.Company.Identifier == sEntity.Company.RepresentedByIdentifier);
        if (mainConnEnt.IsNotNull())
        {
          var conn = this.MapStorageToBusines(mainConnEnt);
          bEntity.RepresentedBy = conn;
        }
      }
    }
    #region Sync Maps

    /// <summary>
    /// SyncInfo is always replaced with a new object. When the row has no SyncInfo, the new object
    /// keeps its defaults.
    /// </summary>
    private void MapSyncInfoStorageToBusiness(Connection sEntity, IConnection bEntity)
    {
      bEntity.SyncInfo = new ConnectionSyncInfo();
      if (sEntity.SyncInfo != null)
      {
        // Stored ints are cast straight to SyncStates without a range check.
        bEntity.SyncInfo.ExchangesSyncState = (SyncStates)sEntity.SyncInfo.ExchangesSyncState;
        bEntity.SyncInfo.LastExchangesSyncDate = sEntity.SyncInfo.LastExchangesSyncDate;
        bEntity.SyncInfo.LastParametersSyncDate = sEntity.SyncInfo.LastParametersSyncDate;
        bEntity.SyncInfo.ParametersSyncState = (SyncStates)sEntity.SyncInfo.ParametersSyncState;
      }
    }

    /// <summary>
    /// Creates the SyncInfo row on the first save of a connection that has none.
    /// </summary>
    private void MapSyncInfoBusinessToStorage(Connection sEntity, IConnection bEntity)
    {
      if (sEntity.SyncInfo == null)
      {
        sEntity.SyncInfo = new SyncInfo();
      }
      sEntity.SyncInfo.ExchangesSyncState = (int)bEntity.SyncInfo.ExchangesSyncState;
      sEntity.SyncInfo.LastExchangesSyncDate = bEntity.SyncInfo.LastExchangesSyncDate;
      sEntity.SyncInfo.LastParametersSyncDate = bEntity.SyncInfo.LastParametersSyncDate;
      sEntity.SyncInfo.ParametersSyncState = (int)bEntity.SyncInfo.ParametersSyncState;
    }

    #endregion
  }
}
