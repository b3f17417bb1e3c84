/*
 * Answers a contractor lookup by INN by asking two remote services and returning their combined
 * abonent lists on the event argument. Both proxies are built from the same primary and
 * alternative host and port settings. Each proxy is disposed when its using block ends.
 */
using LANBEREL.InfoServiceProxy.EDOServiceReference;
using LANBEREL.InfoServiceProxy.InfoService;
using Microsoft.Practices.Prism.Logging;
using TORDALOR.Utility.Misc;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Infrastructure.Interface.Events.Args;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Prism;
using System;
using System.Collections.Generic;
using System.Linq;
using EdoAbonentInfo = LANBEREL.InfoServiceProxy.InfoService.EdoAbonentInfo;

namespace LANBEREL.Edo.Module.EventHandlers
{
	public class GetContractorsEventHandler : IPracticesEventHandler<GetContractorsArg>
	{
		private readonly IEdoSettingsService _settingsService;
		private readonly IWcfFactory _wcfFactory;
		private readonly ILoggerFacade _logger;

		public GetContractorsEventHandler(IWcfFactory wcfFactory, IEdoSettingsService settingsService, ILoggerFacade logger)
		{
			_wcfFactory = wcfFactory;
			_settingsService = settingsService;
			_logger = logger;
		}

		public void Handle(GetContractorsArg parameter)
		{
			try
			{
				var contrs = new List<EdoAbonentInfo>();
				using (IWCFProxyHelper<EDOServiceClient, IEDOService> helper = 
					_wcfFactory.CreateEDOServiceProxy(
						_settingsService.EDOServerHost, 
						_settingsService.EDOServerPort,
						_settingsService.EDOServerAlternativeHost,
						_settingsService.EDOServerAlternativePort))
				{
					// Roaming abonents come back as the EDO service's own type. They are copied
					// field by field into the InfoService EdoAbonentInfo so that both sources fit
					// one list.
					contrs = helper.Proxy.GetEdoRoamingAbonent(parameter.Inn).Abonents
						.Select(a => new EdoAbonentInfo
						{
							AbonentIdentifier = a.AbonentIdentifier,
							CertificateThumbprint = a.CertificateThumbprint,
							Email = a.Email,
							MainKpp = a.MainKpp,
							Name = a.Name,
							Ogrn = a.Ogrn
						}).ToList();
				}
				using (IWCFProxyHelper<InfoServiceClient, IInfoService> helper = 
					_wcfFactory.CreateInfoServiceProxy(
						_settingsService.EDOServerHost, 
						_settingsService.EDOServerPort,
						_settingsService.EDOServerAlternativeHost,
						_settingsService.EDOServerAlternativePort))
				{
					// Info service results are appended after the roaming ones, and duplicates
					// between the two are not removed.
					contrs.AddRange(helper.Proxy.SearchEdoAbonent(parameter.Inn).Abonents);
				}
				// Contractors is set only after both calls succeed, so a failure in the second
				// call discards the roaming results as well.
				parameter.Contractors = contrs;
				parameter.IsSuccess = true;
			}
			catch (Exception e)
			{
				// On any exception the caller gets IsSuccess false and an empty list rather than
				// null, and the full exception message is logged.
				parameter.IsSuccess = false;
				parameter.Contractors = new List<EdoAbonentInfo>();
				_logger.Log(string.Format("Произошла ошибка при получении идентификаторов контрагентов: {0}", e.FullMessage()),
					Category.Exception, Priority.Medium);
			}
		}
	}
}
