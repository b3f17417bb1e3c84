using System;
using System.Collections.Generic;
using System.Linq;

using LANBEREL.CameralCheckModel.Entities;
using LANBEREL.Tax.DAL.Entities;

using LANBEREL.CameralCheckModel.Entities.NO_NDFL6_1_152_00_05_01_01;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.ControlChecks.CheckObject.InCodeChecks.Implementation
    {
    public class NO_NDFL6_1_152_00_05_01_01_Check : BaseDeclarationCheck
        {
        public override IEnumerable<ICameralCheckResult> Execute(IEnviroment env, IDocument document, IEnumerable<IDocument> relatedDocuments)
            {

            // The predicate d => true applies no filter, and the cast throws InvalidCastException
            // if the deserialized representation is not this declaration type.
            var declaration = (LANBEREL.CameralCheckModel.Entities.NO_NDFL6_1_152_00_05_01_01.NO_NDFL6_1_152_00_05_01_01)env.GetDeclaration(d => true).DeserializedRepresentation;
            List<ICameralCheckResult> results = new List<ICameralCheckResult>();


            double р1стр010 = 0;
            double р1стр020 = 0;
            double р1стр030 = 0;
            double р1стр040 = 0;
            double р1стр050 = 0;
            // These values are read once outside the loop and give check 1.3 its tolerance for
            // every row.
            double р1стр060 = Convert.ToDouble(declaration.Раздел1.Р1Стр060);
            int р2count = declaration.Раздел2.Count();

            foreach (Р1Строки item in declaration.Раздел1.Р1Строки)
                {
                // Null rows are skipped and add no result at all, not even a not-executed one.
                if (item != null)
                    {
                    р1стр010 = item.Р1Стр010;
                    р1стр020 = item.Р1Стр020;
                    р1стр030 = item.Р1Стр030;
                    р1стр040 = item.Р1Стр040;
                    р1стр050 = item.Р1Стр050;

                    // 1.2 Р1.строка 020 => строка 030
                    CheckNum1_2(results, р1стр020, р1стр030);
                    // 1.3 Р1.(строка 020 - строка 030) / 100 * строка 010 = строка 040
                    CheckNum1_3(results, р1стр010, р1стр020, р1стр030, р1стр040, р1стр060, р2count);
                    // 1.4 Р1.строка 040 => строка 050
                    CheckNum1_4(results, р1стр040, р1стр050);
                    }
                }

            return results;
            }
        /// <summary>
        /// 1.2 Р1.строка 020 => строка 030
        /// </summary>
        private void CheckNum1_2(List<ICameralCheckResult> results, double р1стр020, double р1стр030)
            {
            // A zero in either line is treated as not filled, so no comparison is made and the
            // check is reported as not executed.
            if ((р1стр020 != 0) && (р1стр030 != 0))
                {
                if (р1стр020 >= р1стр030)
                    AddSuccessResult(results, "1.2", @"Р1.строка 020 => строка 030");
                else
                    AddErrorResult(results, "1.2", @"Р1. строка 020 < строка 030, завышена сумма налоговых вычетов");
                }
            else
                AddNotExecuteResult(results, "1.2");
            }
        /// <summary>
        /// 1.3 Р1.(строка 020 - строка 030) / 100 * строка 010 = строка 040
        /// </summary>
        private void CheckNum1_3(List<ICameralCheckResult> results, double р1стр010, double р1стр020, double р1стр030, double р1стр040, double р1стр060, int count)
            {
            if (р1стр040 != 0)
                {
                // For example, with 020 = 10000, 030 = 2000 and 010 = 13, x = 8000 / 100 * 13 =
                // 1040. If 040 = 1040, 060 = 1 and count = 3, then y = 1043 and z = 1037, so the
                // check passes. Math.Round rounds halves to even by default.
                double x = Math.Round((р1стр020 - р1стр030) / 100 * р1стр010);
                double y = Math.Round(р1стр040 + р1стр060 * count);
                double z = Math.Round(р1стр040 - р1стр060 * count);

                if ((x <= y) && (x >= z))
                    AddSuccessResult(results, "1.3", @"Р1.(строка 020 - строка 030) / 100 * строка 010 = строка 040");
                else
                    AddErrorResult(results, "1.3", @"Р1.  строка 020 - строка 030 / 100 * строка 010 < > строка 040 (с учетом соотношения 1.2), то завышена/занижена сумма начисленного налога.");
                }
            else
                AddNotExecuteResult(results, "1.3");
            }
        /// <summary>
        /// 1.4 Р1.строка 040 => строка 050
        /// </summary>
        private void CheckNum1_4(List<ICameralCheckResult> results, double р1стр040, double р1стр050)
            {
            // As in check 1.2, a zero in either line skips the comparison and reports the check as
            // not executed.
            if (р1стр040 != 0 && р1стр050 != 0)
                {
                if (р1стр040 >= р1стр050)
                    AddSuccessResult(results, "1.4", @"Р1.строка 040 >= строка 050");
                else
                    AddErrorResult(results, "1.4", @"Р1. строка 040 < строка 050, завышена сумма фиксированного авансового платежа");
                }
            else
                AddNotExecuteResult(results, "1.4");
            }

        }
    }
