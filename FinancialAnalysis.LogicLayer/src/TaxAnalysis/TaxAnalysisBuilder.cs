/*
 * Builds a company's tax report from tax filings, pension exchanges, FSS documents and a
 * trading-fee amount supplied through setters before Build is called. Build filters the tax
 * filings by form code, runs one calculator per tax and stores each total in a result object. The
 * result object derives group totals on demand. Calculator messages and any thrown exception
 * message go into an error list that travels with the report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Entities;
using PfrDocumentExchange = LANBEREL.Pfr.DAL.Entities.IDocumentExchange;
using PribevioDocument = LANBEREL.Pribevio.DAL.Entities.IDocument;
using TaxDocument = LANBEREL.Tax.DAL.Entities.IDocument;

namespace FinancialAnalysis.LogicLayer.TaxAnalysis
{
    /// <summary>
    /// Builds the tax analysis of one company: each tax is summed by its calculator over the
    /// filings of its form (KND), and the totals are grouped into federal, special, regional and
    /// local taxes.
    /// </summary>
    public class TaxAnalysisBuilder : ITaxAnalysisBuilder
    {
        private readonly ICompany _company;
        /// <summary>
        /// Every input source starts as an empty sequence, so Build works even when some setters
        /// are never called.
        /// </summary>
        private IEnumerable<TaxDocument> _zendatra = Enumerable.Empty<TaxDocument>();
        private IEnumerable<PfrDocumentExchange> _pfr = Enumerable.Empty<PfrDocumentExchange>();
        private IEnumerable<PribevioDocument> _pribevio = Enumerable.Empty<PribevioDocument>();
        /// <summary>
        /// The trading fee stays null unless SetTrading runs, and it reaches the report unchanged
        /// without passing through a calculator.
        /// </summary>
        private int? _trading;

        public TaxAnalysisBuilder(ICompany company)
        {
            _company = company;
        }

        public void SetZENDATRA(IEnumerable<TaxDocument> data)
        {
            // A null argument is replaced by an empty sequence, which keeps the later LINQ calls
            // from throwing on null.
            _zendatra = data ?? Enumerable.Empty<TaxDocument>();
        }

        public void SetTrading(int value)
        {
            _trading = value;
        }

        public void SetPFR(IEnumerable<PfrDocumentExchange> data)
        {
            _pfr = data ?? Enumerable.Empty<PfrDocumentExchange>();
        }

        public void SetPRIBEVIO(IEnumerable<PribevioDocument> data)
        {
            _pribevio = data ?? Enumerable.Empty<PribevioDocument>();
        }

        /// <summary>
        /// The calculators share one error list. An exception from any of them skips every later
        /// calculator, so those totals stay null, but a report carrying the exception message is
        /// still returned.
        /// </summary>
        public ITaxAnalysisCompanyReport Build()
        {
            var errors = new List<string>();
            var result = new РезультатНалоговогоАнализа();
            try
            {
                result.НалогНаПрибыльОрганизаций = new PribCalculator().Calculate(ПоКнд("1151006"), ref errors);
                result.НДС = new NdsCalculator().Calculate(ПоКнд("1151001"), ref errors);
                result.НДФЛ = new NdflCalculator().Calculate(ПоКнд("1151020"), ref errors);
                result.НДПИ = new NdpiCalculator().Calculate(ПоКнд("1151054"), ref errors);
                result.УСН = new UsnCalculator().Calculate(ПоКнд("1152017"), ref errors);
                result.ЕСХН = new EshnCalculator().Calculate(ПоКнд("1151059"), ref errors);
                result.ЕНВД = new EnvdCalculator().Calculate(ПоКнд("1152016"), ref errors);
                result.ТранспортныйНалог = new TrandCalculator().Calculate(ПоКнд("1152004"), ref errors);
                result.НалогНаИгорныйБизнес = new IgrCalculator().Calculate(ПоКнд("1152013"), ref errors);
                // The annual return is preferred to the advance-payment calculations of the year.
                var имущество = ПоКнд("1152026");
                result.НалогНаИмущество = new ImuCalculator().Calculate(имущество.Any() ? имущество : ПоКнд("1152028"), ref errors);
                // The land-tax calculator receives no error list, so it cannot add messages to the
                // report.
                result.ЗемельныйНалог = new ZemndCalculator().Calculate(ПоКнд("1153005"));
                result.ТорговыйСбор = _trading;
                // The pension and FSS inputs are passed whole, because they are not tax filings
                // and carry no form code to filter on.
                result.ВзносыНаОПСиОМС = new PfrCalculator().Calculate(_pfr);
                result.ВзносыФСС = new PribevioCalculator().Calculate(_pribevio);
            }
            catch (Exception ex)
            {
                errors.Add(ex.Message);
            }
            return new TaxAnalysisCompanyReport(_company, result, errors);
        }

        private IEnumerable<TaxDocument> ПоКнд(string кнд)
        {
            // The filter runs again over the stored filings on every call. ToList fixes the
            // matching set, so the Any() check and the calculator see the same documents.
            return _zendatra.Where(d => d.Knd == кнд).ToList();
        }

        private class TaxAnalysisCompanyReport : ITaxAnalysisCompanyReport
        {
            public TaxAnalysisCompanyReport(ICompany company, ИРезультатНалоговогоАнализа table, IEnumerable<string> errors)
            {
                Company = company;
                Table = table;
                // The report keeps its own list, so messages added to the caller's list afterwards
                // do not show up in it.
                Errors = errors.ToList();
            }

            public ICompany Company { get; private set; }
            public ИРезультатНалоговогоАнализа Table { get; private set; }
            public bool HasErrors { get { return Errors.Any(); } }
            public IEnumerable<string> Errors { get; private set; }
        }
    }

    /// <summary>
    /// Totals of the tax analysis; a group total is null when none of its taxes has data.
    /// </summary>
    public class РезультатНалоговогоАнализа : ИРезультатНалоговогоАнализа
    {
        public int? НалогНаПрибыльОрганизаций { get; set; }
        public int? НДС { get; set; }
        public int? НДФЛ { get; set; }
        public int? НДПИ { get; set; }
        public int? УСН { get; set; }
        public int? ЕСХН { get; set; }
        public int? ЕНВД { get; set; }
        public int? ТранспортныйНалог { get; set; }
        public int? НалогНаИгорныйБизнес { get; set; }
        public int? НалогНаИмущество { get; set; }
        public int? ЗемельныйНалог { get; set; }
        public int? ТорговыйСбор { get; set; }
        public double? ВзносыНаОПСиОМС { get; set; }
        public double? ВзносыФСС { get; set; }

        /// <summary>
        /// For example, if only НДС is 500 and the other three are null, Налоги is 500.
        /// </summary>
        public int? Налоги { get { return Сумма(НалогНаПрибыльОрганизаций, НДС, НДФЛ, НДПИ); } }

        public int? СпециальныеНалоги { get { return Сумма(УСН, ЕСХН, ЕНВД); } }

        public int? РегиональныеНалоги { get { return Сумма(ТранспортныйНалог, НалогНаИгорныйБизнес, НалогНаИмущество); } }

        public int? МестныеНалоги { get { return Сумма(ЗемельныйНалог, ТорговыйСбор); } }

        /// <summary>
        /// Insurance contributions are kept as double, unlike the integer tax totals.
        /// </summary>
        public double? СтраховыеВзносы { get { return Сумма(ВзносыНаОПСиОМС, ВзносыФСС); } }

        /// <summary>
        /// The integer group totals widen to double? here, so Всего is null only when all five
        /// groups are null.
        /// </summary>
        public double? Всего { get { return Сумма(Налоги, СпециальныеНалоги, РегиональныеНалоги, МестныеНалоги, СтраховыеВзносы); } }

        private static int? Сумма(params int?[] значения)
        {
            // Enumerable.Sum over nullable values skips nulls, so Сумма(null, 3, 4) is 7. The Any
            // check is needed because Sum alone would return 0 when every value is null.
            return значения.Any(з => з.HasValue) ? значения.Sum() : null;
        }

        private static double? Сумма(params double?[] значения)
        {
            return значения.Any(з => з.HasValue) ? значения.Sum() : null;
        }
    }
}
