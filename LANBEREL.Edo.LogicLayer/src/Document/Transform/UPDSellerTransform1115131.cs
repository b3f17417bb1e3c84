/*
 * Fills the seller-side fields of a Файл body from the document's connection, its associated
 * contracting party and the EDO settings. TransformBody checks the update-mode flags in a fixed
 * order: identifier, connection, contracting party, special operator, then version. The order
 * matters because UpdateConectionInfo replaces documentBody.Документ with a new object.
 * UpdateContractingPartyInfo then adds the buyer to that same Документ, so running them the other
 * way round would drop the buyer. Whatever the flags, the body leaves with at least one signer,
 * and GetVersion reports a fixed 5.01.
 */
using System;
using System.IO;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.Repository.Services;
using System.Linq;
using LANBEREL.Repository;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Edo.LogicLayer.Enums;
using Edo.Repository.Xml.Format.ON_NSCHFDOPPR_1_997_01_05_01_03;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.LogicLayer.Utility;
using LANBEREL.FormInfrastructure.FormParams;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Collections;

namespace LANBEREL.Edo.LogicLayer.Document.Transform
{
   /// <summary>
   /// Трансформация УПД-Продавца.
   /// Формат 1115131 актуальный на 2014 год.
   /// </summary>
   public class UPDSellerTransform1115131 : AbstractBodyTransform<Файл>
   {
      /// <summary>
      /// Supplies the special operator's identifier, name and INN for UpdateSpecopInfo.
      /// </summary>
      private IEdoSettingsService _settings;

      /// <summary>
      /// Supplies the tax system and product version written into ВерсПрог.
      /// </summary>
      private IVariableResources _varResources;

      /// <summary>
      /// Словарь для константных значений из других сборок: ТФОМС и ПФ.
      /// </summary>
      private IParamsCatalog<object> _formParamsCatalog;

      /// <summary>
      /// This overload leaves _formParamsCatalog null, so the seller's ОКПО is written as an empty
      /// string.
      /// </summary>
      public UPDSellerTransform1115131(ISerializationService serializer, UpdateDocBodyMode updateMode,
         IEdoSettingsService settings, IVariableResources varResources)
         : base(serializer, updateMode)
      {
         _settings = settings;
         _varResources = varResources;
      }

      /// <summary>
      /// Runs the four-argument constructor first, then adds the catalog that supplies the seller's
      /// ОКПО.
      /// </summary>
      public UPDSellerTransform1115131(
            ISerializationService serializer, UpdateDocBodyMode updateMode, IEdoSettingsService settings,
            IVariableResources varResources, IParamsCatalog<object> formParamsCatalog
            ) : this(serializer, updateMode, settings, varResources)
      {
         _formParamsCatalog = formParamsCatalog;
      }

      protected override Файл TransformBody(Файл documentBody, IDocument document)
      {
         if (_updateMode.Contains(UpdateDocBodyMode.IndifierUpdate))
         {
            documentBody.ИдФайл = Path.GetFileNameWithoutExtension(document.Name);
         }

         // When this flag is off, Документ must already exist in the input, because the later
         // steps and the signer check read it without a null test.
         if (_updateMode.Contains(UpdateDocBodyMode.ConectionInfoUpdate))
         {
            UpdateConectionInfo(documentBody, document);
         }

         if (_updateMode.Contains(UpdateDocBodyMode.ContractingPartyInfoUpdate))
         {
            UpdateContractingPartyInfo(documentBody, document);
         }

         if (_updateMode.Contains(UpdateDocBodyMode.SpecopInfoUpdate))
         {
            UpdateSpecopInfo(documentBody, document);
         }

         if (_updateMode.Contains(UpdateDocBodyMode.DocumentInfoUpdate))
         {
            // The template joins the tax system and the product version with one space.
            documentBody.ВерсПрог = "{0} {1}".SetParams(
                _varResources.XTaxSystem.ToString(),
                _varResources.ProductVersion.ToString());
         }

         // This runs after every other step and does not depend on any flag. UpdateConectionInfo
         // leaves Подписант null, so in that case one empty signer is added here.
         if (documentBody.Документ.Подписант == null || !documentBody.Документ.Подписант.Any())
            documentBody.Документ.Подписант = new[] { new ФайлДокументПодписант() };
         return documentBody;
      }

      /// <summary>
      /// Обновление информации о специальном операторе
      /// </summary>
      private void UpdateSpecopInfo(Файл documentBody, IDocument document)
      {
         // An existing СвУчДокОбор is kept so that ИдОтпр and ИдПол set by the other steps
         // survive. СвОЭДОтпр itself is replaced on every call.
         documentBody.СвУчДокОбор = documentBody.СвУчДокОбор ?? new ФайлСвУчДокОбор();
         documentBody.СвУчДокОбор.СвОЭДОтпр = new ФайлСвУчДокОборСвОЭДОтпр()
            {
               ИдЭДО = _settings.SpecopIdentifier,
               НаимОрг = _settings.SpecopName,
               ИННЮЛ = _settings.SpecopInn
            };
      }

      /// <summary>
      /// Builds the buyer block (СвПокуп) from the associated contracting party and sets the
      /// recipient identifier. It expects LegalInfo and PhoneNumbers to be non-null.
      /// </summary>
      private void UpdateContractingPartyInfo(Файл documentBody, IDocument document)
      {
         //Т.к. FormParams при заполнении подпроцесса не одтягиваются - мы не можем найти ОГРН у Продавца.
         documentBody.СвУчДокОбор = documentBody.СвУчДокОбор ?? new ФайлСвУчДокОбор();
         // The contracting party's abonent identifier becomes the recipient ИдПол.
         documentBody.СвУчДокОбор.ИдПол =
             document.AssociateContractingParty.AbonentIdentifier;

         // An existing СвСчФакт is reused so that the seller array written by UpdateConectionInfo
         // stays in place.
         documentBody.Документ.СвСчФакт = documentBody.Документ.СвСчФакт ??
                                          new ФайлДокументСвСчФакт();

         var address = document.AssociateContractingParty.JuridicalAddress;
         // The address is chosen three ways. A missing address leaves Item null. A Russian address
         // maps field by field, with apartment and housing converted by a null-safe ToString. Any
         // other address type becomes a foreign address with only the country code and free text.
         var adress = address == null
                      ? null
                      : address.AddressType == LANBEREL.Edo.DAL.Enums.AddressType.Russian
                           ? (object)new АдрРФТип
                           {
                              Город = address.City,
                              Дом = address.Home,
                              Индекс = address.Index,
                              Кварт = address.Apartment?.ToString(),
                              КодРегион = address.Region,
                              Корпус = address.Housing?.ToString(),
                              НаселПункт = address.InhabitedLocality,
                              Район = address.Area,
                              Улица = address.Street
                           }
                           : new АдрИнфТип
                           {
                              КодСтр = address.Country,
                              АдрТекст = address.ForeignAddress
                           };

         var legalInfo = document.AssociateContractingParty.LegalInfo;

         object identifier = null;
         // ИНИОЮЛ is the default choice. The Legal branch keeps it, and a law type matching
         // neither case leaves identifier null with this choice.
         var choiceType = ItemChoiceType.ИНИОЮЛ;
         switch (legalInfo.PartyLawType)
         {
            case LANBEREL.Edo.DAL.Enums.LawType.Individual:
               {
                  identifier = new СвИПТип
                  {
                     ИННФЛ = legalInfo.Inn,
                     ФИО = new ФИОТип
                     {
                        Имя = legalInfo.FirstName,
                        Отчество = legalInfo.MiddleName,
                        Фамилия = legalInfo.LastName
                     }
                  };
                  // An individual entrepreneur is tagged by ИННФЛ so the serializer emits the
                  // element that matches СвИПТип.
                  choiceType = ItemChoiceType.ИННФЛ;
                  break;
               }
            case LANBEREL.Edo.DAL.Enums.LawType.Legal:
               identifier = new УчастникТипИдСвСвЮЛУч
               {
                  НаимОрг = legalInfo.OrganizationName,
                  КПП = legalInfo.Kpp,
                  ИННЮЛ = legalInfo.Inn
               };
               break;
         }

         //  Контакт
         var firstPhone = document.AssociateContractingParty.PhoneNumbers.FirstOrDefault();

         //  Реквизиты
         var bankRequisites = document.AssociateContractingParty.LegalInfo.Requisites;

         // Any existing buyer array is replaced with exactly one participant, which the
         // bank-details step below addresses as index 0.
         documentBody.Документ.СвСчФакт.СвПокуп = new[]{
            new УчастникТип {
               //  Адрес участника
               Адрес = new АдресТип {
                  Item = adress
               },
               //  Идентификационные сведения об участнике документооборота
               ИдСв = new УчастникТипИдСв {
                  Item = identifier,
                  ItemElementName = choiceType
               },
               //  Контакт
               Контакт = new КонтактТип {
                  Тлф = firstPhone == null ? "" : firstPhone.PhoneNumber
               }
            }
         };

         // Bank details are added only when requisites exist. Each null field becomes "" rather
         // than being left out.
         if (bankRequisites != null)
         {
            documentBody.Документ.СвСчФакт.СвПокуп[0].БанкРекв = new УчастникТипБанкРекв
            {
               НомерСчета = bankRequisites.Account == null ? "" : bankRequisites.Account,
               СвБанк = new УчастникТипБанкРеквСвБанк
               {
                  НаимБанк = bankRequisites.BankName == null ? "" : bankRequisites.BankName,
                  БИК = bankRequisites.BIK == null ? "" : bankRequisites.BIK,
                  КорСчет = bankRequisites.KorrAccount == null ? "" : bankRequisites.KorrAccount
               }
            };
         }
      }

      /// <summary>
      /// Обновление информации о подключении
      /// </summary>
      private void UpdateConectionInfo(Файл documentBody, IDocument document)
      {
         // The connection address is always mapped as a Russian address, whatever it contains. A
         // null address leaves Item null.
         var address = document.Connection.Address;
         var adress = address == null
            ? null
            : (object)new АдрРФТип
            {
               Город = address.City,
               Дом = address.House,
               Индекс = address.Postcode,
               Кварт = address.Office,
               КодРегион = address.RegionCode,
               Корпус = address.Housing,
               НаселПункт = address.Locality,
               Район = address.Region,
               Улица = address.Street
            };

         // If the taxpayer type matches neither case below, identifier stays null and the choice
         // stays ИНИОЮЛ.
         object identifier = null;
         var choiceType = ItemChoiceType.ИНИОЮЛ;

         switch (document.Connection.Company.TaxpayerType)
         {
            // The organization's КПП comes from ConnectionHelper.GetKppWithCheck rather than being
            // read directly from the company.
            case LANBEREL.Repository.Enums.TaxpayerTypeEnum.Organization:
               // Услуги юр. лицам, тип ЮЛ.
               identifier = new УчастникТипИдСвСвЮЛУч
               {
                  НаимОрг = document.Connection.Company.CompanyFullName,
                  //  КПП
                  КПП = ConnectionHelper.GetKppWithCheck(document.Connection),
                  ИННЮЛ = document.Connection.Company.InnString
               };
               break;
            case LANBEREL.Repository.Enums.TaxpayerTypeEnum.IndividualWithoutWorkers:
            // Individuals with and without workers are handled the same way: a person's name plus
            // ИННФЛ.
            case LANBEREL.Repository.Enums.TaxpayerTypeEnum.IndividualWithWorkers:
               // Услуги юр. лицам, тип ИП.
               identifier = new СвИПТип
               {
                  ФИО = new ФИОТип
                  {
                     Имя = document.Connection.Company.FirstName,
                     Фамилия = document.Connection.Company.LastName,
                     Отчество = document.Connection.Company.MiddleName
                  },
                  ИННФЛ = document.Connection.Company.InnString
               };
               choiceType = ItemChoiceType.ИННФЛ;
               break;
         }


         // A new Документ replaces the whole previous one, discarding its signers and any buyer
         // data. It holds a single seller entry. ОКПО is empty without a catalog; otherwise it is
         // the string form of the catalog's OKPO parameter.
         documentBody.Документ = new ФайлДокумент
         {
            //  Информация о счете-фактуре
            СвСчФакт = new ФайлДокументСвСчФакт
            {
               //  Сведения о продавце
               СвПрод = new[]{
                  //  Описание организации, индивидуального предпринимателя.
                  new УчастникТип{
                     //  Адрес участника
                     Адрес = new АдресТип
                     {
                        Item = adress
                     },
                     //  Идентификационные сведения об участнике документооборота
                     ИдСв = new УчастникТипИдСв {
                        Item = identifier,
                        ItemElementName = choiceType
                     },
                     //  Контакт
                     Контакт = new КонтактТип
                     {
                        Тлф = document.Connection.Company.PhoneNumber
                     },
                     //  Укрупненный код организации (по ОКПО)
                     ОКПО = _formParamsCatalog == null ? string.Empty :
                     _formParamsCatalog.GetParameter(FormParams.OrgCodes.OKPO).With(p => p.ToString())
                  }
               }
            }
         };

         // Only the first of the company's bank requisites is used. No requisites means no
         // БанкРекв element.
         var bankRequisites = document.Connection.Company.BankRequisites.FirstOrDefault();

         if (bankRequisites != null)
         {
            documentBody.Документ.СвСчФакт.СвПрод[0].БанкРекв = new УчастникТипБанкРекв
            {
               НомерСчета = bankRequisites.Account == null ? "" : bankRequisites.Account,
               СвБанк = new УчастникТипБанкРеквСвБанк
               {
                  НаимБанк = bankRequisites.BankName == null ? "" : bankRequisites.BankName,
                  БИК = bankRequisites.BIK == null ? "" : bankRequisites.BIK,
                  КорСчет = bankRequisites.KorrAccount == null ? "" : bankRequisites.KorrAccount
               }
            };
         }

         //  Сведения об участниках документооборота
         documentBody.СвУчДокОбор = documentBody.СвУчДокОбор ?? new ФайлСвУчДокОбор();
         // The connection's abonent identifier becomes the sender ИдОтпр. UpdateSpecopInfo fills
         // the operator block alongside it in the same СвУчДокОбор.
         documentBody.СвУчДокОбор.ИдОтпр = document.Connection.AbonentIdentifier;
      }

      /// <summary>
      /// The version is a constant and does not depend on the body's contents.
      /// </summary>
      protected override decimal? GetVersion(Файл documentBody)
      {
         return 5.01m;
      }
   }
}
