/*
 * Specializes the shared MIME construction for special letters by marking the main entity with an
 * XTypeInfo header taken from the letter kind chosen at construction; all other headers and the
 * attachment come from MimeBuilder.BuildMime.
 */
using TORDALOR.Net.MIME;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.LogicLayer.DocumentExchange.Configuration;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Pfr.LogicLayer.Entities.Transaction.MimeBuild
{
	/// <summary>
	/// Класс для создания  спец.письма
	/// </summary>
	public class SpecialLetterMimeBuilder : MimeBuilder
	{
		private PFRLetterKind _letterKind;

        public SpecialLetterMimeBuilder(PFRLetterKind letterKind, IPfrDalFacade dalFacade, IPfrSettingsService settingsService,
            IExchangeConfiguration exchangeConfig, IWcfFactory wcfFactory) : base(dalFacade, settingsService, exchangeConfig, wcfFactory)
        {
            _letterKind = letterKind;
        }


        protected override Mime InnerBuildMime(Mime Mime)
		{
			// The header holds the ToDescription text of the enum member, so changing what
			// ToDescription returns for a kind changes the header that is sent.
			Mime.MainEntity.XTypeInfo = _letterKind.ToDescription();

            return Mime;
		}
	}
}
