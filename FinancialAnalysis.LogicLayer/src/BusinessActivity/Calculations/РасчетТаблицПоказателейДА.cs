/*
 * Builds the business-activity indicator rows for one report file and tracks the last processed
 * year between calls. The first file after ПодготовкаКРасчету gives current-year indicators, and
 * the previous year too when its balance and form 2 columns are filled. A later file, once
 * последнийОбработанный is set, gives only its previous-year indicators, or nothing. The year two
 * back is attached to the previous-year object only when its balance column is filled.
 */
using System.Collections.Generic;
using FinancialAnalysis.LogicLayer.Extensions;
using FinancialAnalysis.LogicLayer.Shared;
using LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01;

namespace FinancialAnalysis.LogicLayer.BusinessActivity.Calculations
{
    // расчет таблицы финансовых показателей
    public class РасчетТаблицПоказателейДА : РасчетТаблицы<ИДеловаяАктовность>
    {
        /// <summary>
        /// Reset to null by ПодготовкаКРасчету and assigned only when a previous-year object is
        /// yielded, so it records that an earlier file already supplied a previous year.
        /// </summary>
        private ДАПредыдущийГод последнийОбработанный = null;

        protected override IEnumerable<ИДеловаяАктовность> РасчетОтчета(NO_BUHOTCH_1_105_00_05_05_01 отчет)
        {
            var файлНоль = new NO_BUHOTCH_Empty(отчет);

            // The branch depends on the Отсутствует check of последнийОбработанный; the branch
            // then ends with yield break, so the current-year block below never runs for that
            // file.
            if (!последнийОбработанный.Отсутствует())
            {
                if (файлНоль.ПредыдущийГодБалансаЗаполнен && файлНоль.ПредыдущийГодФормы2Заполнен)
                {
                    var заПредыдущийГод = new ДАПредыдущийГод(отчет);

                    if (файлНоль.ПредшествующийПредыдущемуГодБалансаЗаполнен)
                    {
                        var заПредшествующийПредыдущемуГоду = new ДАПредшествующийПредыдущемуГод(отчет);
                        заПредыдущийГод.ДобавитьОтчетЗаПредыдущийГод(заПредшествующийПредыдущемуГоду);
                    }

                    последнийОбработанный = заПредыдущийГод;
                    последнийОбработанныйГод = заПредыдущийГод.Год;
                    yield return заПредыдущийГод;
                }
                yield break;
            }

            // For example, with both previous-year flags filled, the caller gets two items in
            // order: current year (Графа4), then previous year (Графа5, Год one lower).
            var заТекущийГод = new ДАТекущийГод(отчет);
            if (файлНоль.ПредыдущийГодБалансаЗаполнен)
            {
                if (файлНоль.ПредыдущийГодФормы2Заполнен)
                {
                    var заПредыдущийГод = new ДАПредыдущийГод(отчет);
                    заТекущийГод.ДобавитьОтчетЗаПредыдущийГод(заПредыдущийГод);
                    if (файлНоль.ПредшествующийПредыдущемуГодБалансаЗаполнен)
                    {
                        var заПредшествующийПредыдущемуГоду = new ДАПредшествующийПредыдущемуГод(отчет);
                        заПредыдущийГод.ДобавитьОтчетЗаПредыдущийГод(заПредшествующийПредыдущемуГоду);
                    }
                    последнийОбработанный = заПредыдущийГод;
                    последнийОбработанныйГод = заПредыдущийГод.Год;
                    yield return заТекущийГод;
                    yield return заПредыдущийГод;
                }
                else
                {
                    последнийОбработанныйГод = заТекущийГод.Год;
                    yield return заТекущийГод;
                }
            }
            else
            {
                последнийОбработанныйГод = заТекущийГод.Год;
                yield return заТекущийГод;
            }
        }

        protected override int ГодОтчета(NO_BUHOTCH_1_105_00_05_05_01 отчет)
        {
            // The report's year is taken as one less than its ОтчетныйГод.
            return отчет.ОтчетныйГод - 1;   
        }

        protected override void ПодготовкаКРасчету()
        {
            // Clears the state carried between files, so each run starts in the current-year
            // branch.
            последнийОбработанный = null;
            последнийОбработанныйГод = null;
        }

    }
}
