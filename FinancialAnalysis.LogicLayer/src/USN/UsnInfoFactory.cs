/*
 * Assembles the indicators used to judge a company's move to УСН for a given year. The protected
 * FillInfo override creates a fresh ПоказателиПереходаНаУСН for the company and year. It passes
 * that table with the connection to the private FillInfo, which runs the inherited calculations
 * against the connection's accepted tax documents. The filled table is then wrapped in an
 * UsnTransitionCompany. GetError turns an exception into a result that carries only the exception
 * message.
 */
using System;
using System.Collections.Generic;
using FinancialAnalysis.LogicLayer.TaxAnalysis;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Services;

namespace FinancialAnalysis.LogicLayer.USN
{
    public class UsnInfoFactory : InfoFactory<IUsnTransitionInfoForCompany> 
    {
        public UsnInfoFactory(ITaxDalFacade dalFacade, ITaxUoWService uowService, ДефляторыУСН дефляторы) 
            : base(dalFacade, uowService, дефляторы)
        {            
        }

        /// <summary>
        /// Public entry point; the lookup itself is done by the inherited GetInfoForCompany.
        /// </summary>
        public IUsnTransitionInfoForCompany GetTransitionInfoForCompany(ICompany company, int year)
        {
            return GetInfoForCompany(company, year);
        }

        private IUsnTransitionInfoForCompany FillInfo(IConnection connection, ИПоказателиПереходаНаУСН показатель)
        {
            // Every calculation below receives this same query: documents linked to this
            // connection's identifier, for the table's own year, newest first, and only accepted
            // ones.
            var param = new TaxDocumentQueryParam
                            {
                                RelatedConnectionsIdentifiers = new List<string> { connection.Identifier.ToString() },
                                Year = показатель.Год,
                                OrderByCreationDate = OrderBy.Desc,
                                AcceptState = DocumentAcceptState.Accepted,
                            };

            показатель.СредЧислРаботников = this.NO_SRCHIS_Calculation(param);
            
            // This flag is set to a constant false rather than computed, as are
            // ЧастныеНотариусыАдвокаты and the organization flags below.
            показатель.СтраховаяКомпания = false;

            показатель.ТоварыИлиДобычаИскопаемых = this.NO_NDPI_NO_AKCIZ_Calculation(param);

            показатель.ЧастныеНотариусыАдвокаты = false;

            показатель.ПрименениеЕСХН = this.NO_ESHN_Calculation(param);

            // Доход9Мес and ОстаточнаяСтоимость are computed only for organizations. For any other
            // taxpayer type they keep whatever value the table had after construction.
            if (показатель.Компания.TaxpayerType == TaxpayerTypeEnum.Organization)
            {
                показатель.Доход9Мес = this.NO_PRIB_Calculation(param);
                показатель.ОстаточнаяСтоимость = this.No_IMUR_Calculation(param);
                показатель.ФилиалыПредствительства = false;
                показатель.БанковскаяДеятельность = false;
                показатель.ПенсионныйФонд = false;
                показатель.УчастникРынкаЦенныхБумаг = false;
                показатель.ПроведениеАзартныхИгр = false;
                показатель.УчастникРазделаПродукции = false;
                показатель.ДоляУчастияДругихОрганизаций25 = false;
                показатель.КазенноеБюджетноеУчреждение = false;
                показатель.ИностраннаяОрганизация = false;
            }

            return new UsnTransitionCompany(показатель); 
        }

        protected override IUsnTransitionInfoForCompany FillInfo(ICompany company, IConnection connection, int year)
        {
            var table = new ПоказателиПереходаНаУСН(company, year);

            return FillInfo(connection, table); 
        }

        /// <summary>
        /// Only ex.Message is kept; the stack trace and inner exceptions are dropped, and the
        /// result has no indicator table.
        /// </summary>
        protected override IUsnTransitionInfoForCompany GetError(ICompany company, Exception ex)
        {
            return new UsnTransitionCompany(company, new[] { ex.Message });
        }
    }
}
