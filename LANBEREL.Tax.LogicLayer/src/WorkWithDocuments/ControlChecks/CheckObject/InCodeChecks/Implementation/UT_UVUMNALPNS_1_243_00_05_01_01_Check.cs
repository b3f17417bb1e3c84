using System.Collections.Generic;
using LANBEREL.CameralCheckModel.Entities;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.CameralCheckModel.Entities.UT_UVUMNALPNS_1_243_00_05_01_01;
using Ф = LANBEREL.CameralCheckModel.Entities.UT_UVUMNALPNS_1_243_00_05_01_01.Файл;
using ФДокумент = LANBEREL.CameralCheckModel.Entities.UT_UVUMNALPNS_1_243_00_05_01_01.ФайлДокумент;
using ФДокументУвУмНалСумСтрВзнСумСтрВзнУмНал = LANBEREL.CameralCheckModel.Entities.UT_UVUMNALPNS_1_243_00_05_01_01.ФайлДокументУвУмНалСумСтрВзнСумСтрВзнУмНал;
using System.Globalization;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.ControlChecks.CheckObject.InCodeChecks.Implementation
{
    public class UT_UVUMNALPNS_1_243_00_05_01_01_Check : BaseDeclarationCheck
    {
        public override IEnumerable<ICameralCheckResult> Execute(IEnviroment env, IDocument document, IEnumerable<IDocument> relatedDocuments)
        {
            // The declaration comes from the environment through a predicate that accepts any
            // declaration. The cast throws InvalidCastException if its representation is another
            // type.
            Ф report = (Ф)env.GetDeclaration(d => true).DeserializedRepresentation;

            IList<ICameralCheckResult> result = new List<ICameralCheckResult>();

            ФДокументУвУмНалСумСтрВзнСумСтрВзнУмНал СумСтрВзнУмНал = report.Документ.УвУмНалСумСтрВзн.СумСтрВзнУмНал;

            //стр.120
            int рассч_ком_плат = СумСтрВзнУмНал.СумСтрВзнУмНал == null ? 0 : int.Parse(СумСтрВзнУмНал.СумСтрВзнУмНал);
            //стр.110
            int сумма_н_плат_фл_подп_на_ПУ = СумСтрВзнУмНал.ОбщСумНалПатУм == null ? 0 : int.Parse(СумСтрВзнУмНал.ОбщСумНалПатУм);

            switch (СумСтрВзнУмНал.ПрНП)
            {
                case ФДокументУвУмНалСумСтрВзнСумСтрВзнУмНалПрНП._1:
                    if (рассч_ком_плат <= (сумма_н_плат_фл_подп_на_ПУ / 2))
                        AddSuccessResult(result, "Признак налогоплательщика=1", "Условие стр.120<= стр. 110 / 2 выполнено.");
                    else
                        AddErrorResult(result, "Признак налогоплательщика=1", "При Признак налогоплательщика=1, стр.120<= стр. 110 / 2");
                    break;

                case ФДокументУвУмНалСумСтрВзнСумСтрВзнУмНалПрНП._2:
                    if (рассч_ком_плат <= сумма_н_плат_фл_подп_на_ПУ)
                        AddSuccessResult(result, "Признак налогоплательщика=2", "Условие стр.120<= стр. 110 выполнено.");
                    else
                        AddErrorResult(result, "Признак налогоплательщика=2", "При Признак налогоплательщика=2, стр.120<= стр. 110");
                    break;

                // This branch covers every sign value other than _1 and _2.
                default:
                    // Если плательщик не определен, то работа данного шаблона не имеет смысла
                    AddNotExecuteResult(result, "Признак налогоплательщика не заполнен");
                    break;
            }

            return result;
        }

        private double GetDoubleFromString(string value)
        {
            if (value == null) return 0;

            double r = 0;
            // NumberStyles.Number with the invariant culture accepts "1,234.5" as 1234.5. Null or
            // unparsable text returns 0.
            bool isParsed = double.TryParse(value, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out r);

            return isParsed ? r : 0;
        }
    }
}
