using System;
using System.Collections;
using TALMETRA.Etalon;
using LANBEREL.FormInfrastructure.Xml.Checking;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_TRNDS_1_888_00_05_04_01;

namespace LANBEREL.Tax.FormInfrastructure.Forms.On_trnds_1_888_00_05_04_01
{
    /// <summary>
    /// Заключительный документ пакета документов, предназначенных для заявления 
    /// о возмещении оплаченного покупателем, приобретающим товары, работы, услуги 
    /// на территории Российской Федерации, НДС, сумма которого включена в цену 
    /// таких товаров (работ, услуг), с территории Российской Федерации
    /// </summary>
    public class On_trnds_1_888_00_05_04_01SectionsFactory : SectionsFactory
    {
        /// <summary>
        /// Fills the table the base factory reads to pick a section's XML class by its identifier.
        /// Hashtable.Add throws ArgumentException on a duplicate key, so a second call on the same
        /// table, or a repeated identifier, fails instead of silently replacing the mapping. Each
        /// section's identifier must map to a distinct type.
        /// </summary>
        public override void InitMapping(Hashtable reglamentSectionClass)
        {
            // Документ о принятии на учет товаров (работ, услуг) (ф. 1735, ф. 1736)
            reglamentSectionClass.Add(new Guid("498636bf-fc95-44e0-8e99-4c877ec0c129"), typeof(ФайлДокументПрилТребНДССведРазд12ВыстСчФ_1735));
            // Счет-фактура, выставленный продавцом при ввозе товаров на территорию Российской Федерации
            reglamentSectionClass.Add(new Guid("e838eddd-60a2-4d14-8523-f89d28ba6018"), typeof(ФайлДокументПрилТребНДССведРазд10ЖУчВыстСчФСтр));
            // Счет-фактура или корректировочный счет-фактура, полученный покупателем, 
            // приобретающим товары (работы, услуги) на территории Российской Федерации,
            // для которого при ввозе на территорию Российской Федерации товаров таможенные платежи
            // не являются платежами в целях налогообложения в Российской Федерации
            reglamentSectionClass.Add(new Guid("b6f09aa1-6392-4612-9b31-1eee83bdf16a"), typeof(ФайлДокументПрилТребНДССведРазд11ЖУчПолучСчФСтр));
            // Книга продаж для учета операций возмещения НДС, оплаченного покупателем, 
            // приобретающим товары (работы, услуги) на территории Российской Федерации
            reglamentSectionClass.Add(new Guid("6e8b1ae5-8b58-4991-8f99-ac309065eae9"), typeof(ФайлДокументПрилТребНДССведРазд91КнПродДЛСтр));
        }
    }
}
