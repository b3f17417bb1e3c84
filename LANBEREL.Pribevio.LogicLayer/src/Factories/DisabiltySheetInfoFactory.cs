/*
 * Builds a DisabiltySheetInfoAdapter by deserializing a sheet's Content into the row type for its
 * Version and copying fields across. Versions "2.00" and "1.00" differ only in the row class and
 * its field names. The mapping is the same for both, including the gender rule and the dates
 * derived from treatment periods. Any other version throws before an adapter is returned.
 */
using System;
using System.Linq;
using TORDALOR.Utility.Helpers;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DocumentObjectMode.ELN;
using LANBEREL.Pribevio.DocumentObjectMode.ELN_2_00;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Pribevio.LogicLayer.Factories
{
    public class DisabiltySheetInfoFactory : IDisabiltySheetInfoFactory
    {
        public IDisabiltySheetInfoAdapter Create(IDisabiltySheet disabiltySheet)
        {
            var infoAdapter = new DisabiltySheetInfoAdapter();
            var version = disabiltySheet.Version;
            switch (version)
            {
                case "2.00":
                {
                    // SerializationHelper.Load turns the stored Content into the version 2.00
                    // ResponseRow.
                    var row = SerializationHelper.Load<ResponseRow>(disabiltySheet.Content);
                    infoAdapter.LastName = row.surname;
                    infoAdapter.FirstName = row.name;
                    infoAdapter.Patronymic = row.patronymic;
                    infoAdapter.INN = row.innPerson;
                    infoAdapter.Birthday = row.birthday;
                    infoAdapter.SNILS = row.snils;
                    // Only a gender code of 0 gives Male; every other value, whatever it is, gives
                    // Female.
                    infoAdapter.Gender = row.gender == 0
                        ? Gender.Male
                        : Gender.Female;

                    infoAdapter.RegNumber = row.emplRegNo;
                    infoAdapter.State = row.lnState;
                    infoAdapter.Number = row.lnCode;
                    infoAdapter.IssueDate = row.lnDate;
                    // StartDate is the earliest treatDt1 over all periods, and EndDate below is
                    // the latest treatDt2. Min and Max over nullable values skip nulls, so periods
                    // without treatPeriod are ignored. Example: periods from day 1 to day 10 and
                    // from day 11 to day 20 give StartDate day 1 and EndDate day 20. A null
                    // periods list makes the whole expression null.
                    infoAdapter.StartDate = row.treatPeriods?
                        .Min(t => t.treatPeriod?.treatDt1);
                    infoAdapter.EndDate = row.treatPeriods?
                        .Max(t => t.treatPeriod?.treatDt2);
                    infoAdapter.State = row.lnState;
                    break;
                }
                case "1.00":
                {
                    // Version 1.00 uses the upper-case ROW schema and mirrors the 2.00 mapping
                    // field for field.
                    var row = SerializationHelper.Load<ROW>(disabiltySheet.Content);
                    infoAdapter.LastName = row.SURNAME;
                    infoAdapter.FirstName = row.NAME;
                    infoAdapter.Patronymic = row.PATRONIMIC;
                    infoAdapter.INN = row.INN_PERSON;
                    infoAdapter.Birthday = row.BIRTHDAY;
                    infoAdapter.SNILS = row.SNILS;
                    infoAdapter.Gender = row.GENDER == 0
                        ? Gender.Male
                        : Gender.Female;

                    infoAdapter.RegNumber = row.EMPL_REG_NO;
                    infoAdapter.State = row.LN_STATE;
                    infoAdapter.Number = row.LN_CODE;
                    infoAdapter.IssueDate = row.LN_DATE;
                    // The same earliest-start and latest-end rule applies here, over TREAT_DT1 and
                    // TREAT_DT2.
                    infoAdapter.StartDate = row.TREAT_PERIODS?
                        .Min(t => t.TREAT_PERIOD?.TREAT_DT1);
                    infoAdapter.EndDate = row.TREAT_PERIODS?
                        .Max(t => t.TREAT_PERIOD?.TREAT_DT2);
                    infoAdapter.State = row.LN_STATE;
                    break;
                }
                default:
                    throw new Exception(string.Format("Получение данных из ЭЛН версии {0} не поддерживается", version));
            }
            return infoAdapter;
        }
    }
}
