/*
 * Builds output file names for a range of forms from a catalog of named parameters. Most creators
 * here derive from BaseSZV_Namecreator, whose CreateFormName reads, checks and converts the
 * parameters and then calls the override. The override only chooses the file-name builder and the
 * order in which the two code strings are passed to it. The rest implement IFormNameCreator
 * directly and each reads its own parameters. They differ on missing input: some return an empty
 * string, some throw, and PreRetirementRequestNameCreator checks nothing.
 */
using System;
using System.Globalization;
using System.Linq;
using LANBEREL.FormInfrastructure.Enums;
using LANBEREL.FormInfrastructure.Interfaces;
using LANBEREL.Pfr.Repository;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Repository.CommonTypes;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Pfr.FormInfrastructure.NameCreation
{
    public class AuthorityNotificationNameCreator : BaseSZV_Namecreator
    {
        protected override string FormNameByParametrs(string departmentNumber, string pfrRegNumber, DateTime date, string guidString)
        {
            // Passes pfrRegNumber before departmentNumber. guidString must parse as a Guid, or the
            // Guid constructor throws FormatException.
            return AuthorityNotification_FileName.BuildBy(pfrRegNumber, departmentNumber, date, new Guid(guidString));
        }
    }

    public class CancelAuthorityNotificationNameCreator : BaseSZV_Namecreator
    {
        protected override string FormNameByParametrs(string departmentNumber, string pfrRegNumber, DateTime date, string guidString)
        {
            return CancelAuthorityNotification_FileName.BuildBy(pfrRegNumber, departmentNumber, date, new Guid(guidString));
        }
    }

    public class ConnectStatementNameCreator : BaseSZV_Namecreator
    {
        protected override string FormNameByParametrs(string departmentNumber, string pfrRegNumber, DateTime date, string guidString)
        {
            return ConnectStatement_FileName.BuildBy(pfrRegNumber, departmentNumber, date, new Guid(guidString));
        }
    }

    /// <summary>
    /// There are no null checks here: string.Format writes a missing parameter as an empty string,
    /// so a name with empty segments comes back instead of an error.
    /// </summary>
    public class CoordinationFioAndSnilsNameCreator : IFormNameCreator
    {
        public string CreateFormName(IParamsCatalog<FormNameCreateParams> paramsCatalog)
        {
            var oktmo = paramsCatalog.GetParameter(FormNameCreateParams.OKTMO);
            var pfrCode = paramsCatalog.GetParameter(FormNameCreateParams.UFR_IOGV_Code);

            return string.Format("Запрос_{0}_{1}.xml", pfrCode, oktmo);
        }
    }

    public class DisconnectStatementNameCreator : BaseSZV_Namecreator
    {
        protected override string FormNameByParametrs(string departmentNumber, string pfrRegNumber, DateTime date, string guidString)
        {
            return DisconnectStatement_FileName.BuildBy(pfrRegNumber, departmentNumber, date, new Guid(guidString));
        }
    }

    public class ODV1_NameCreator : BaseSZV_Namecreator
    {
        protected override string FormNameByParametrs(string departmentNumber, string pfrRegNumber, DateTime date, string guidString)
        {
            return ODV1_FileName.BuildBy(pfrRegNumber, departmentNumber, date, new Guid(guidString));
        }
    }

    public class PFRLetterNameCreator : IFormNameCreator
    {
        public string CreateFormName(IParamsCatalog<FormNameCreateParams> paramsCatalog)
        {
            object currentYear = paramsCatalog.GetParameter(FormNameCreateParams.wLetterYear);
            object pfrRegNumber = paramsCatalog.GetParameter(FormNameCreateParams.UFR_IOGV_Code);
            object snils = paramsCatalog.GetParameter(FormNameCreateParams.Snils);
            object letterNumber = paramsCatalog.GetParameter(FormNameCreateParams.wLetterNumber);
            object pfrTypeOfSeniority = paramsCatalog.GetParameter(FormNameCreateParams.PFRTypeOfSeniority);
            object currentDate = paramsCatalog.GetParameter(FormNameCreateParams.wLetterCurrentDate);

            // Any value that is not a Snils becomes null here. That makes both branches below
            // fail, and the method returns an empty string.
            Snils wSnils = snils.IsNotNull() ? snils as Snils : null;

            // The full name needs all six parameters. The unboxing cast below also requires
            // currentDate to hold a DateTime.
            if (AllIsNotNull(currentYear, pfrRegNumber, wSnils, letterNumber, pfrTypeOfSeniority, currentDate))
            {
                string wCurrentYear = Convert.ToString(currentYear);
                string wPFRRegNumber = Convert.ToString(pfrRegNumber);
                string wLetterNumber = Convert.ToString(letterNumber);
                // Uses the member's StringValue with the lowest index, or the member name when it
                // has none.
                string wStaegAsString = StringValueAttribute.GetStringValueFrom((PFRTypeOfSeniority)pfrTypeOfSeniority);
                // Eight digits: year, then month, then day.
                string wCurrentDateAsString = ((DateTime)currentDate).ToString("yyyyMMdd");

                // Segment order is year, registration code, SNILS, date, seniority code, letter
                // number. This differs from the order in which the parameters were read.
                return StringFormatExtension.SetParams("Pens_{0}_{1}_{2}_{3}_{4}_{5}", wCurrentYear, wPFRRegNumber,
                    wSnils.ToString(false, true), wCurrentDateAsString, wStaegAsString, wLetterNumber);
            }

            // Fallback when the date or the seniority type is missing: a shorter name with four
            // segments.
            if (AllIsNotNull(currentYear, pfrRegNumber, wSnils, letterNumber))
            {
                string wCurrentYear = Convert.ToString(currentYear);
                string wPFRRegNumber = Convert.ToString(pfrRegNumber);
                string wLetterNumber = Convert.ToString(letterNumber);

                return StringFormatExtension.SetParams("Заявление_о_назначении_пенсии_{0}_{1}_{2}_{3}", wCurrentYear,
                    wPFRRegNumber, wSnils.ToString(false, true), wLetterNumber);
            }

            // An empty string, not an exception, signals that neither set of parameters was
            // complete.
            return String.Empty;
        }

        private bool AllIsNotNull(params object[] args)
        {
            return args.All(a => a != null);
        }
    }

    public class PFRNameCreator : IFormNameCreator
    {
        public string CreateFormName(IParamsCatalog<FormNameCreateParams> paramsCatalog)
        {
            object confirmDate = paramsCatalog.GetParameter(FormNameCreateParams.ConfirmDate);
            object pfrRegNumber = paramsCatalog.GetParameter(FormNameCreateParams.UFR_IOGV_Code);/*630*/
            object subDivZIP = paramsCatalog.GetParameter(FormNameCreateParams.SubDivZIP);
            object numberInYear = paramsCatalog.GetParameter(FormNameCreateParams.NumberInYear);
            object subDivNumber = paramsCatalog.GetParameter(FormNameCreateParams.SubDivPFRNumber); /*008*/ 
            // All five values must be present; otherwise the method returns an empty string rather
            // than throwing.
            if (confirmDate != null && pfrRegNumber != null && subDivZIP != null && numberInYear != null && subDivNumber != null)
            {
                DateTime wConfirmDate = Convert.ToDateTime(confirmDate);
                string wPfrRegNumber = Convert.ToString(pfrRegNumber);
                // Convert.ToInt32 throws when a value is not numeric, so non-numeric codes fail
                // here instead of producing a name.
                int wSubDivZip = Convert.ToInt32(subDivZIP);
                int wNumberInYear = Convert.ToInt32(numberInYear);
                int wSubDivNumber = Convert.ToInt32(subDivNumber);

                // Only the four-digit year of the confirmation date is used. Invariant format info
                // keeps it in Gregorian digits whatever the current culture is.
                return PFRFileName.BuildBy(wConfirmDate.ToString("yyyy", DateTimeFormatInfo.InvariantInfo), wPfrRegNumber, wSubDivZip, wNumberInYear, wSubDivNumber);
            }

            return string.Empty;
        }
    }

    public class PreRetirementRequestNameCreator : IFormNameCreator
    {
        public string CreateFormName(IParamsCatalog<FormNameCreateParams> paramsCatalog)
        {
            object confirmDate = paramsCatalog.GetParameter(FormNameCreateParams.ConfirmDate);
            object oktmo = paramsCatalog.GetParameter(FormNameCreateParams.OKTMO);
            object departmentNumber = paramsCatalog.GetParameter(FormNameCreateParams.UFR_IOGV_Code);
            object guid = paramsCatalog.GetParameter(FormNameCreateParams.GUID);
            // Nothing is checked here. Convert.ToString turns a missing OKTMO into an empty
            // string, Convert.ToDateTime turns a missing date into DateTime.MinValue, and a
            // missing GUID leaves its segment empty. Hyphens are stripped, so "12-345" becomes
            // "12345".
            return string.Format("ПФР_{0}_{1}_ЗППВ_{2}_{3}.xml", departmentNumber,
                Convert.ToString(oktmo).Replace("-", ""), Convert.ToDateTime(confirmDate).ToString("yyyyMMdd"), guid);
        }

    }

    public class RSV2_NameCreator : IFormNameCreator
    {
        public string CreateFormName(IParamsCatalog<FormNameCreateParams> paramsCatalog)
        {
            object okato = paramsCatalog.GetParameter(FormNameCreateParams.OKTMO);
            object confirmationDate = paramsCatalog.GetParameter(FormNameCreateParams.ConfirmDate);
            object guid = paramsCatalog.GetParameter(FormNameCreateParams.GUID);

            // Unlike PFRNameCreator, missing input throws here. The GUID text must also parse, or
            // new Guid throws FormatException.
            if (AllIsNotNull(okato, confirmationDate, guid))
            {
                // Hyphens are removed before building the name, so "12-345" is passed as "12345".
                string wOkato = Convert.ToString(okato).Replace("-", "");
                DateTime wConfirmationDate = Convert.ToDateTime(confirmationDate);
                string wGUID = Convert.ToString(guid);

                return RSV2_FileName.BuildBy(wOkato, wConfirmationDate, new Guid(wGUID));
            }

            throw new Exception("Невозможно сформировать имя документа, поскольку отсутствуют необходимые параметры.");
        }

        private bool AllIsNotNull(params object[] args)
        {
            return args.All(a => a != null);
        }
    }

    public class RV3_NameCreator : IFormNameCreator
    {
        public string CreateFormName(IParamsCatalog<FormNameCreateParams> paramsCatalog)
        {
            object okato = paramsCatalog.GetParameter(FormNameCreateParams.OKTMO);
            object confirmationDate = paramsCatalog.GetParameter(FormNameCreateParams.ConfirmDate);
            object guid = paramsCatalog.GetParameter(FormNameCreateParams.GUID);

            // Same steps as RSV2_NameCreator, but the name comes from RV3_FileName.
            if (AllIsNotNull(okato, confirmationDate, guid))
            {
                string wOkato = Convert.ToString(okato).Replace("-", "");
                DateTime wConfirmationDate = Convert.ToDateTime(confirmationDate);
                string wGUID = Convert.ToString(guid);

                return RV3_FileName.BuildBy(wOkato, wConfirmationDate, new Guid(wGUID));
            }

            throw new Exception("Невозможно сформировать имя документа, поскольку отсутствуют необходимые параметры.");
        }

        private bool AllIsNotNull(params object[] args)
        {
            return args.All(a => a != null);
        }
    }
}
