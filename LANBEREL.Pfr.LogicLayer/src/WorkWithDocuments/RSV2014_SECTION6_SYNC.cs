/*
 * Merges the section 6 packs of an RSV-1 calculation into its section 2.5. Run takes one main
 * document and all part-6 documents from the constructor set. Each part-6 document is parsed and
 * validated by LoadSection6, then sorted as original or correcting. ProcessSourceSection6 and
 * ProcessCorrectionSection6 fill a fresh section 2.5 element, which replaces any existing one in
 * section 2. Run may also write the total worker count of the original packs into КоличествоЗЛ,
 * and then writes the serialized tree back into the main document's content.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.Xml.Linq;
using System.Xml;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Repository.DAL;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Utility.IO.Converters;
using System.IO;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.SystemXMLExtensions;
using LANBEREL.Resources.Pfr;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Practices.Unity;


namespace LANBEREL.Pfr.LogicLayer.WorkWithDocuments
{
    /// <summary>
    /// Реализация слиятия разделов 6 паетов документов формы РСВ-2014
    /// </summary>
    internal class RSV2014_SECTION6_SYNC : IDocumentsSync
    {
        

        /// <summary>
        /// Documents passed in at construction; Run picks the main document and the part-6
        /// documents from this set by DocumentType.
        /// </summary>
        private IEnumerable<IDocument> _docs;
        /// <summary>
        /// Serializes the finished XML root; its bytes become the new content of the main document
        /// at the end of Run.
        /// </summary>
        XElementToStreamConverter _converter;
        /// <summary>
        /// Local name of the root calculation element. It is not set in the constructor but in Run,
        /// from the main document's type, so it holds a value only once Run has started.
        /// </summary>
        private string rsv_Name;

        /// <summary>
        /// These three values of ТипСведений decide how a pack is classified. Any value other than
        /// the correcting or cancelling one is treated as original.
        /// </summary>
        private string source_Section6 = "ИСХОДНАЯ";
        private string correction_Section6 = "КОРРЕКТИРУЮЩАЯ";
        private string cancel_Section6 = "ОТМЕНЯЮЩАЯ";

        /// <summary>
        /// Local names of the elements that are read or created. Every new element gets the main
        /// document's default namespace.
        /// </summary>
        private string count_Worker_Name = "КоличествоЗЛ";
        private string section2_Name = "Раздел2РасчетПоТарифуИдопТарифу";
        private string section2_5_Name = "Раздел_2_5";

        //Элементы раздела 6 исходные
        private string packEnumeration_Name = "ПереченьПачекИсходныхСведенийПУ";
        private string packCount_Name= "КоличествоПачек";
        private string infoOriginal_Name = "СведенияОпачкеИсходных";
        private string position_Name = "НомерПП";
        private string limit_Name = "БазаДляНачисленияСтраховыхВзносовНеПревышающаяПредельную";
        private string ops_Name = "СтраховыхВзносовОПС";
        private string countInPack_Name = "КоличествоЗЛвПачке";
        private string fileName_Name = "ИмяФайла";
        /// <summary>
        /// Each occurrence of this element in a pack is counted as one insured person. The count
        /// goes into КоличествоЗЛвПачке and into the totals.
        /// </summary>
        private string sumInfo_Name = "СВЕДЕНИЯ_О_СУММЕ_ВЫПЛАТ_И_СТРАХОВОМ_СТАЖЕ_ЗЛ";
        private string totalInfo = "ИтогоСведенияПоПачкам";


        //Элементы раздела 6 корректирующие
        private string packcorrEnumeration_Name = "ПереченьПачекКорректирующихСведенийПУ";
        private string infoCorrectional_Name = "СведенияОпачкеКорректирующих";
        private string totalCorrectionInfo = "ИтогоСведенияПоПачкамКорректирующих";
        /// <summary>
        /// Read by LoadSection6 to choose which elements are required, and by Run to split packs
        /// into original and correcting.
        /// </summary>
        private string section6_type = "ТипСведений";
        private string correctionPeriod = "КорректируемыйОтчетныйПериод";
        private string quarter = "Квартал";
        private string year = "Год";
        /// <summary>
        /// Element name of the period title. ProcessCorrectionSection6 declares a local string with
        /// the same name, so this field is reached there as this.title.
        /// </summary>
        private string title = "Название";
        private string AddingDeposite = "ДоначисленоСтраховыхВзносовОПС";
        private string addingInsDepositing = "ДоначисленоНаСтраховуюЧасть";
        private string addingAccDepositiong = "ДоначисленоНаНакопительнуюЧасть";
        private string correctionInfo = "СведенияОкорректировках";
        private string corr_ops_Name = "СуммаДоначисленныхВзносовОПС";
        private string AddishionalDepositeOnAccumulate = "СуммаДоначисленныхВзносовНаНакопительную";
        private string AddishionalDepositeOnInshur = "СуммаДоначисленныхВзносовНаСтраховую";
        /// <summary>
        /// Correcting packs are matched to original payment records by the value of the first
        /// element with this name.
        /// </summary>
        private string snils = "СтраховойНомер";

        /// <summary>
        /// Only stores the documents; all parsing and validation happen in Run.
        /// </summary>
        public RSV2014_SECTION6_SYNC(IEnumerable<IDocument> docs)
        {
            _docs = docs;
            _converter = new XElementToStreamConverter(false);
        }


        /// <summary>
        /// Order of steps: find the documents, load the main XML, check for section 2 and
        /// КоличествоЗЛ, remove the old 2.5, build the new one, update the count, then rewrite the
        /// content.
        /// </summary>
        public void Run(IDocumentsSyncEnvironment environment)
        {
            // Only the first 2014 or 2015 main document is taken and rewritten. Part-6 documents
            // of both years are collected whatever the year of the main document.
            var doc_31 = _docs.FirstOrDefault(e => e.DocumentType == PFRDocumentType.RSV_1_2014 || e.DocumentType == PFRDocumentType.RSV_1_2015);
            var doc_32_33 = _docs.Where(e => e.DocumentType == PFRDocumentType.RSV_1_2014_Part6 || e.DocumentType == PFRDocumentType.RSV_1_2015_Part6).ToList();

            
            // The year of the main document selects the root element name used to find
            // КоличествоЗЛ.
            if (doc_31.DocumentType == PFRDocumentType.RSV_1_2015)
            {
                rsv_Name = "РАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛ_2015";

            }
            else
            {
                rsv_Name = "РАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛ_2014";
            }
 
            
            //загрузка данных в дерево
            //удаляем раздел 6
            //для каждого документа выбираем док-ты 32 и 33
            //для каждой пачки выполняем загрузку данных по разделу
            //если типstring == Характеристика пакета == ОТМЕНЯЮЩАЯ или КОРРЕКТИРУЮЩАЯ, то суммируем в отдельную табл
            //если типstring == ИСХОДНАЯ, то суммируем в другую табл

            XDocument root_31 = XDocument.Load(XmlReader.Create(doc_31.Content));
            // Without section 2 the merge stops with an error that names the element and the file.
            var section_2 = root_31.Root.DescendantsByLocalName(section2_Name)
                .FirstOrDefault();
            if (section_2.IsNull())
            {
                throw new Exception(string.Format(Text.Error_SyncDocs_Elements, section2_Name, Path.GetFileName(doc_31.FileName)));
            }

            // КоличествоЗЛ is searched only among the direct children of the first root
            // calculation element found under rsv_Name.
            var count_Worker_Element = root_31.Root.DescendantsByLocalName(rsv_Name).FirstOrDefault().ElementsByLocalName(count_Worker_Name).FirstOrDefault();
            if (count_Worker_Element.IsNull())
            {
                throw new Exception(string.Format(Text.Error_SyncDocs_Elements, count_Worker_Name, Path.GetFileName(doc_31.FileName)));
            }

            // The old 2.5 is removed so the rebuilt one replaces it instead of sitting beside it.
            // This also happens when there are no part-6 documents, which leaves section 2 without
            // a 2.5.
            var section_2_5 = section_2.DescendantsByLocalName(section2_5_Name)
                .FirstOrDefault();
            if (section_2_5.IsNotNull())
            {
                section_2_5.Remove();
            }
            // Stays 0 when there are no part-6 documents, so 0 is then written to КоличествоЗЛ if
            // syncing is on.
            decimal count_Worker = 0;
            // Each part-6 document is loaded and validated once. A pack counts as original when
            // its first ТипСведений is anything other than the correcting or cancelling value, and
            // Except puts every other pack into the correcting set, so each pack lands in exactly
            // one set.
            if (doc_32_33.Count > 0) // На случай если отсутсуют корректировки и исходные пачки (0 шт)
            {
                //подготавливаем обработанный словарь
                var section_6_Dcoument_6 = doc_32_33.ToDictionary(
                            e => e,
                            e => LoadSection6(e));
                //отделяем друг от друга пачки
                //исходные
                var source_Data = section_6_Dcoument_6.Where(e => e.Value.DescendantsByLocalName(section6_type).FirstOrDefault().Value == source_Section6 ||
                                                                  (e.Value.DescendantsByLocalName(section6_type).FirstOrDefault().Value != correction_Section6 &&
                                                                   e.Value.DescendantsByLocalName(section6_type).FirstOrDefault().Value != cancel_Section6)).ToDictionary(e => e.Key, e => e.Value);
                //корректирующие
                var correction_Data = section_6_Dcoument_6.Except(source_Data).ToDictionary(x => x.Key, x => x.Value);
                // New elements take the main document's default namespace so they match the
                // surrounding section 2.
                XNamespace defaultNameSpace = root_31.Root.GetDefaultNamespace();
                XElement newSection2_5 = new XElement(defaultNameSpace + section2_5_Name);

                // Only original packs feed count_Worker. Correcting pack counts appear in the 2.5
                // totals but never in КоличествоЗЛ. The original list is added first, so it comes
                // before the correcting list.
                count_Worker = ProcessSourceSection6(source_Data, newSection2_5, defaultNameSpace);
                // The correcting list is built only when correcting packs exist.
                // ProcessCorrectionSection6 also throws when there is no original pack to match
                // against.
                if ((correction_Data.Count()) != 0)
                {
                    ProcessCorrectionSection6(correction_Data, source_Data, newSection2_5, defaultNameSpace);
                }

                // The finished 2.5 is appended as the last child of section 2.
                section_2.Add(newSection2_5);
            }
            // Для документа РСВ-1 если части 1-го раздела 2015 всегда НЕ синхронизируем КоличествоЗЛ
            // Для документа РСВ-1 если части 1-го раздела 2014 синхронизируем КоличествоЗЛ всегда
            if (!environment.Contains("pfr:Rsv1NeedSyncCountWorker") || (bool)environment.GetParameter("pfr:Rsv1NeedSyncCountWorker"))
            {
                // If the environment has no such parameter the count is written; if it has one,
                // its boolean value decides.
                count_Worker_Element.Value = count_Worker.ToString();
            }
            // The modified tree is serialized and written into the main document's own content
            // after ClearContent. Part-6 documents are only read.
            doc_31.ClearContent();
            doc_31.Content.WriteData(_converter.Convert(root_31.Root).ReadAllBytes());
            
        }


        /// <summary>
        /// For each correcting pack, builds a numbered entry with the corrected period, three
        /// additional contribution amounts taken from the matching original record, the pack worker
        /// count and the file name. Sums of these follow all entries in a totals element.
        /// </summary>
        private void ProcessCorrectionSection6(Dictionary<IDocument, XElement> correctionSection6, Dictionary<IDocument, XElement> sourceSection6, XElement newSection2_5, XNamespace defaultNameSpace)
        {
            
            // The pack count is the number of correcting packs, written ahead of the entries.
            var corrHeader = new XElement(defaultNameSpace + packcorrEnumeration_Name,
                    new XElement(defaultNameSpace + packCount_Name, correctionSection6.Count()));
            newSection2_5.Add(corrHeader);

            // Numbering starts at 1 and runs across all correcting packs in dictionary order.
            int position = 1;
            int count_worker = 0;
            decimal ammount_of_deposited_insurance_fee = 0;
            decimal ammount_of_insurance_fee = 0;
            decimal ammount_of_credit_insurance_fee = 0;
            
            XElement totalElem;
            foreach (var item in correctionSection6)
            {
                //подготавка элементов раздела 2.5
                var infoCorrection = new XElement(defaultNameSpace + infoCorrectional_Name,
                    new XElement(defaultNameSpace + position_Name, position++));
                
                //подготавиливаем корректируемые отчетные периоды для каждого пилота
                var correctionPeriodElement = new XElement(defaultNameSpace + correctionPeriod);

                // LoadSection6 has already required a period with quarter and year for correcting
                // and cancelling packs, so these reads find elements.
                var correctionPeriodInfo = item.Value.DescendantsByLocalName(correctionPeriod)
                    .FirstOrDefault();

                var reportingQuarter = correctionPeriodInfo.ElementByLocalName(quarter).With(x => x.Value);
                var reportingYear = correctionPeriodInfo.ElementByLocalName(year).With(x => x.Value);

                correctionPeriodElement.Add(new XElement(defaultNameSpace + quarter, reportingQuarter));
                correctionPeriodElement.Add(new XElement(defaultNameSpace + year, reportingYear));

                
                string title = null;
                // Codes 3, 6, 9 and 0 give a range from the first day of the year to the end of
                // the first quarter, half-year, nine months or full year. Any other code leaves
                // title null, so the Название element gets no text.
                if (reportingQuarter == "3")
                {
                    title = "С 01.01." + reportingYear + " ПО 31.03." + reportingYear;
                }
                else
                {
                    if (reportingQuarter == "6")
                    {
                        title = "С 01.01." + reportingYear + " ПО 30.06." + reportingYear;
                    }
                    else
                    {
                        if (reportingQuarter == "9")
                        {
                            title = "С 01.01." + reportingYear + " ПО 30.09." + reportingYear;
                        }
                        else
                        {
                            if (reportingQuarter == "0")
                            {
                                title = "С 01.01." + reportingYear + " ПО 31.12." + reportingYear;
                            }
                        }
                    }
                }
                
                // this.title is the element name; the local title is its text.
                correctionPeriodElement.Add(new XElement(defaultNameSpace + this.title, title));
                
                infoCorrection.Add(correctionPeriodElement);
                //получаем сведения о сумме выплат за корректируемый отчетный период
                var count_worker_in_pack_number = item.Value.DescendantsByLocalName(sumInfo_Name).Count();
                count_worker += count_worker_in_pack_number;
                //собираем сведения по пачке корректировочных документов
                var currentSnils = item.Value.DescendantsByLocalName(snils).FirstOrDefault();

                if (sourceSection6.Count == 0)
                {
                    throw new Exception("В документообороте отсутствует пачка с исходными сведениями.");
                }
                XElement source_Single = null;
                try
                {
                // The Single requires exactly one payment record with the SNILS of the correcting
                // pack across all original packs; a missing or duplicate match throws and is
                // reported below as originals not found.
                source_Single = sourceSection6.Values.SelectMany(
                    e => e.DescendantsByLocalName(sumInfo_Name).Where(
                        i => i.DescendantsByLocalName(snils).Any(s => currentSnils.Value == s.Value)))
                            .Single();
                }//Процедура поиска исходной сведений
                catch(Exception)
                {
                // Any exception from the search, whether no match or several, is replaced by this
                // message naming the SNILS; the first exception is not kept.
                StringBuilder exceptionString = new StringBuilder();
                exceptionString.AppendLine(string.Format("Для корректирующих сведений по СНИЛС {0} не найдены исходные сведения", currentSnils.Value));
                throw new Exception(exceptionString.ToString());
                }

                // Inside the matched original record, picks the СведенияОкорректировках entries
                // whose quarter and year text equals the correcting pack's period. Exactly one
                // must match, or the error names the period, SNILS and file.
                var correspond_correction = source_Single.DescendantsByLocalName(correctionInfo)
                .Where(e =>
                       {
                           var qrt = e.ElementByLocalName(quarter);
                           var yr = e.ElementByLocalName(year);
                           if (reportingQuarter.IsNull() || yr.IsNull())
                           {
                               return false;
                           }
                           else
                           {
                               return (qrt.Value == reportingQuarter && yr.Value == reportingYear);
                           }
                       }
                    );
                if (correspond_correction.Count() != 1)
                {
                throw new Exception(
                string.Format("Не возможно определить корректировочные сведения с кодом квартала {0} и годом {1} для страхователя {2} в документе {3}",
                reportingQuarter, 
                reportingYear,
                currentSnils.Value,
                Path.GetFileName(item.Key.FileName)));
                }

                    // Each of the three amounts comes from the first such element in the matched
                    // entry. When it is missing, 0 is written and nothing is added to the sum.
                    // Values are parsed with XmlConvert, so they use the XML decimal format with a
                    // dot separator; for example, 100.50 and 200 give a total of 300.50.
                    var data1_2014 = correspond_correction.SelectMany(x => x.DescendantsByLocalName(corr_ops_Name)).FirstOrDefault();
                    if (data1_2014.IsNotNull())
                    {
                        ammount_of_deposited_insurance_fee += XmlConvert.ToDecimal(data1_2014.Value);
                    }
                    infoCorrection.Add(new XElement(defaultNameSpace + AddingDeposite,
                        data1_2014.IsNotNull() ? data1_2014.Value : XmlConvert.ToString(decimal.Zero)));

                    var data2_2014 = correspond_correction.SelectMany(x => x.DescendantsByLocalName(AddishionalDepositeOnInshur)).FirstOrDefault();
                    if (data2_2014.IsNotNull())
                    {
                        ammount_of_insurance_fee += XmlConvert.ToDecimal(data2_2014.Value);
                    }
                    infoCorrection.Add(new XElement(defaultNameSpace + addingInsDepositing,
                        data2_2014.IsNotNull() ? data2_2014.Value : XmlConvert.ToString(decimal.Zero)));

                    var data3_2014 = correspond_correction.SelectMany(x => x.DescendantsByLocalName(AddishionalDepositeOnAccumulate)).FirstOrDefault();
                    if (data3_2014.IsNotNull())
                    {
                        ammount_of_credit_insurance_fee += XmlConvert.ToDecimal(data3_2014.Value);
                    }
                    infoCorrection.Add(new XElement(defaultNameSpace + addingAccDepositiong,
                        data3_2014.IsNotNull() ? data3_2014.Value : XmlConvert.ToString(decimal.Zero)));

                    // The pack worker count is written per entry, and the full FileName is
                    // written, not just the file name part used in the errors.
                    infoCorrection.Add(new XElement(defaultNameSpace + countInPack_Name, count_worker_in_pack_number));
                    infoCorrection.Add(new XElement(defaultNameSpace + fileName_Name, item.Key.FileName));
                    //добавляем в doctype_31
                    corrHeader.Add(infoCorrection);
            }
            // Totals come after every entry, giving the order: pack count, entries, totals. The
            // worker total is the sum of payment records across the correcting packs.
            totalElem = new XElement(defaultNameSpace + totalCorrectionInfo,
                    new XElement(defaultNameSpace + AddingDeposite, XmlConvert.ToString(ammount_of_deposited_insurance_fee)),
                    new XElement(defaultNameSpace + addingInsDepositing, XmlConvert.ToString(ammount_of_insurance_fee)),
                    new XElement(defaultNameSpace + addingAccDepositiong, XmlConvert.ToString(ammount_of_credit_insurance_fee)),
                    new XElement(defaultNameSpace + countInPack_Name, count_worker));
            corrHeader.Add(totalElem);
            return;
        }

        /// <summary>
        /// Builds the original pack list with one numbered entry per pack: base amount, OPS amount,
        /// worker count and file name. A totals element follows. Returns the total worker count,
        /// which Run may write to КоличествоЗЛ.
        /// </summary>
        private int ProcessSourceSection6(Dictionary<IDocument, XElement> sourceSections6, XElement newSection2_5, XNamespace defaultNamespace)
        {
            //подготавка элементов раздела 2.5
            var infoSections = new XElement(defaultNamespace + packEnumeration_Name,
                    new XElement(defaultNamespace + packCount_Name, sourceSections6.Count()));
            newSection2_5.Add(infoSections);

            //подготавка итоговых параметров
            decimal amount_of_INSTOP_FEE_OT = 0;
            decimal amount_OPS = 0;
            int count = 0;
            // Numbering starts at 1 and follows dictionary order.
            int position = 1;


            foreach (var item in sourceSections6)
            {
                var el = new XElement(
                    defaultNamespace + infoOriginal_Name,
                    new XElement(defaultNamespace + position_Name, position++));

                // LoadSection6 has required both elements for original packs. Adding an element
                // that already has a parent copies it, so the pack tree stays unchanged and the
                // copy keeps its own name and namespace.
                var data1_2014 = item.Value.DescendantsByLocalName(limit_Name).FirstOrDefault();
                // Sums use decimal, which keeps the scale: 1000.00 and 250.5 give 1250.50, written
                // by XmlConvert as "1250.50".
                amount_of_INSTOP_FEE_OT += XmlConvert.ToDecimal(data1_2014.Value);
                el.Add(data1_2014);
                var data2_2014 = item.Value.DescendantsByLocalName(ops_Name).FirstOrDefault();
                amount_OPS += XmlConvert.ToDecimal(data2_2014.Value);
                el.Add(data2_2014);
                // Each payment record in the pack counts as one worker; the total across packs is
                // returned.
                var countperPiple = item.Value.DescendantsByLocalName(sumInfo_Name).Count();
                count += countperPiple;
                el.Add(new XElement(defaultNamespace + countInPack_Name, countperPiple));
                el.Add(new XElement(defaultNamespace + fileName_Name, item.Key.FileName)); 
                infoSections.Add(el);
                //добавляем в doctype_31
            }
            var totalElem = new XElement(defaultNamespace + totalInfo,
                    new XElement(defaultNamespace + limit_Name, XmlConvert.ToString(amount_of_INSTOP_FEE_OT)),
                    new XElement(defaultNamespace + ops_Name, XmlConvert.ToString(amount_OPS)),
                    new XElement(defaultNamespace + countInPack_Name, count));
            infoSections.Add(totalElem);
            // The returned total is an int that Run stores in a decimal before writing it as text.
            return count;
        }

        /// <summary>
        /// Parses one part-6 document and checks its required elements, throwing with the element
        /// name and file name when one is absent. Every pack needs ТипСведений and a SNILS.
        /// Correcting and cancelling packs need a period with quarter and year; all others need the
        /// base and OPS amounts read by ProcessSourceSection6.
        /// </summary>
        private XElement LoadSection6(IDocument e)
        {
            // The reader is disposed when loading and checks are done; the returned XElement is
            // independent of it.
            using (XmlReader el = XmlReader.Create(e.Content))
            {
                XElement section6 = XElement.Load(el);
                XElement _section6_type = section6.DescendantsByLocalName(section6_type)
                                        .FirstOrDefault();
                if (_section6_type.IsNull())
                {
                    throw new Exception(string.Format(Text.Error_SyncDocs_Elements, section6_type, Path.GetFileName(e.FileName)));
                }
                if (section6.DescendantsByLocalName(snils).FirstOrDefault().IsNull())
                {
                    throw new Exception(string.Format(Text.Error_SyncDocs_Elements, snils, Path.GetFileName(e.FileName)));
                }
                //проверка на тип реквизита для корректирующих сведений
                if (_section6_type.Value == correction_Section6 || _section6_type.Value == cancel_Section6)
                {
                    var cp = section6.DescendantsByLocalName(correctionPeriod).FirstOrDefault();
                    if (cp.IsNull())
                    {   
                        throw new Exception(string.Format(Text.Error_SyncDocs_Elements, correctionPeriod, Path.GetFileName(e.FileName)));
                    }
                    if (cp.ElementByLocalName(quarter).IsNull())
                    {                        
                        throw new Exception(string.Format(Text.Error_SyncDocs_Elements, quarter, Path.GetFileName(e.FileName)));
                    }
                    if (cp.ElementByLocalName(year).IsNull())
                    {
                        throw new Exception(string.Format(Text.Error_SyncDocs_Elements, year, Path.GetFileName(e.FileName)));
                    }
                }
                else //проверка на наличие элементов для исходных сведений
                {
                
                if (section6.DescendantsByLocalName(limit_Name).FirstOrDefault().IsNull())
                {
                    throw new Exception(string.Format(Text.Error_SyncDocs_Elements, limit_Name, Path.GetFileName(e.FileName)));
                }
                    
                if (section6.DescendantsByLocalName(ops_Name).FirstOrDefault().IsNull())
                {
                    throw new Exception(string.Format(Text.Error_SyncDocs_Elements, ops_Name, Path.GetFileName(e.FileName)));
                }
                }
                return section6;
            }
        }




    }
}
