/*
 * Provides the shared template for several form-name creators, along with some of its subclasses.
 * BaseSZV_Namecreator.CreateFormName reads four parameters and throws when any is missing. It then
 * strips hyphens from the OKTMO value, converts the date and hands all four values to the abstract
 * FormNameByParametrs. Each subclass only picks a file-name builder and whether departmentNumber
 * or pfrRegNumber goes first: the SIo creators pass departmentNumber first, the SZV ones
 * pfrRegNumber first. SZV_TD_NameCreator stands apart because it reads no OKTMO value.
 */
using LANBEREL.FormInfrastructure.Enums;
using LANBEREL.FormInfrastructure.Interfaces;
using LANBEREL.Pfr.Repository;
using LANBEREL.Utility.Collections;
using System;
using System.Linq;

namespace LANBEREL.Pfr.FormInfrastructure.NameCreation
{
    public class SIoRUN_NameCreator : BaseSZV_Namecreator
    {
        protected override string FormNameByParametrs(string departmentNumber, string pfrRegNumber, DateTime date, string guidString)
        {
            // Passes departmentNumber first, as do the other two SIo creators.
            return SIoRUN_FileName.BuildBy(departmentNumber, pfrRegNumber, date, new Guid(guidString));
        }
    }

    public class SIoVMRNameCreator : BaseSZV_Namecreator
    {
        protected override string FormNameByParametrs(string departmentNumber, string pfrRegNumber, DateTime date, string guidString)
        {
            return SIoVMR_FileName.BuildBy(departmentNumber, pfrRegNumber, date, new Guid(guidString));
        }
    }

    public class SIoZPNameCreator : BaseSZV_Namecreator
    {
        protected override string FormNameByParametrs(string departmentNumber, string pfrRegNumber, DateTime date, string guidString)
        {
            return SioZP_FileName.BuildBy(departmentNumber, pfrRegNumber, date, new Guid(guidString));
        }
    }

    public abstract class BaseSZV_Namecreator : IFormNameCreator
    {
        /// <summary>
        /// Receives values already checked for null, with departmentNumber free of hyphens.
        /// guidString is still unparsed, so overrides convert it with new Guid, which throws
        /// FormatException on malformed text.
        /// </summary>
        protected abstract string FormNameByParametrs(string departmentNumber, string pfrRegNumber, DateTime date, string guidString);

        public string CreateFormName(IParamsCatalog<FormNameCreateParams> paramsCatalog)
        {
            // The OKTMO parameter, not a department code, is what fills departmentNumber.
            object departmentNumber = paramsCatalog.GetParameter(FormNameCreateParams.OKTMO); /*007*/
            object pfrRegNumber = paramsCatalog.GetParameter(FormNameCreateParams.UFR_IOGV_Code);//ПФР 630
            object confirmationDate = paramsCatalog.GetParameter(FormNameCreateParams.ConfirmDate);
            object guid = paramsCatalog.GetParameter(FormNameCreateParams.GUID);

            // All four values must be present; a missing one throws a plain Exception rather than
            // returning an empty name.
            if (AllIsNotNull(departmentNumber, pfrRegNumber, confirmationDate, guid))
            {
                // Hyphens are removed, so "45-000" becomes "45000". The registration code is kept
                // as given.
                string wDepartmentNumber = Convert.ToString(departmentNumber).Replace("-", "");
                string wPfrRegNumber = Convert.ToString(pfrRegNumber);
                // A string value is parsed with the current culture, and Convert.ToDateTime throws
                // FormatException when it cannot parse it.
                DateTime wConfirmationDate = Convert.ToDateTime(confirmationDate);
                string wGUID = Convert.ToString(guid);

                return FormNameByParametrs(wDepartmentNumber, wPfrRegNumber, wConfirmationDate, wGUID);
            }

            throw new Exception("Невозможно сформировать имя документа, поскольку отсутствуют необходимые параметры.");
        }

        /// <summary>
        /// True when every argument is non-null, including when no argument is passed.
        /// </summary>
        protected bool AllIsNotNull(params object[] args)
        {
            return args.All(a => a != null);
        }
    }

    public class SZV_ISH_NameCreator : BaseSZV_Namecreator
    {
        protected override string FormNameByParametrs(string departmentNumber, string pfrRegNumber, DateTime date, string guidString)
        {
            return SZV_ISH_FileName.BuildBy(pfrRegNumber, departmentNumber, date, new Guid(guidString));
        }
    }

    public class SZV_KOR_NameCreator : BaseSZV_Namecreator
    {
        protected override string FormNameByParametrs(string departmentNumber, string pfrRegNumber, DateTime date, string guidString)
        {
            return SZV_KOR_FileName.BuildBy(pfrRegNumber, departmentNumber, date, new Guid(guidString));
        }
    }

    public class SZV_TD_NameCreator : IFormNameCreator
    {
        public string CreateFormName(IParamsCatalog<FormNameCreateParams> paramsCatalog)
        {
            // Reads UFR_IOGV_Code as departmentNumber and needs no OKTMO, so this creator
            // implements the interface directly and repeats the null check itself.
            object departmentNumber = paramsCatalog.GetParameter(FormNameCreateParams.UFR_IOGV_Code);
            object confirmationDate = paramsCatalog.GetParameter(FormNameCreateParams.ConfirmDate);
            object guid = paramsCatalog.GetParameter(FormNameCreateParams.GUID);

            if (AllIsNotNull(departmentNumber, confirmationDate, guid))
            {
                string wDepartmentNumber = Convert.ToString(departmentNumber);
                DateTime wConfirmationDate = Convert.ToDateTime(confirmationDate);
                string wGUID = Convert.ToString(guid);

                // Only the code, the date and the GUID are passed; this builder takes no second
                // code.
                return SZV_TD_FileName.BuildBy(wDepartmentNumber, wConfirmationDate, new Guid(wGUID));
            }

            throw new Exception("Невозможно сформировать имя документа, поскольку отсутствуют необходимые параметры.");
        }

        private bool AllIsNotNull(params object[] args)
        {
            return args.All(a => a != null);
        }
    }

    public class SZV_M_NameCreator : BaseSZV_Namecreator
    {
        protected override string FormNameByParametrs(string departmentNumber, string pfrRegNumber, DateTime date, string guidString)
        {
            return SZV_M_FileName.BuildBy(pfrRegNumber, departmentNumber, date, new Guid(guidString));
        }
    }

    public class SZV_STAGE_NameCreator : BaseSZV_Namecreator
    {
        protected override string FormNameByParametrs(string departmentNumber, string pfrRegNumber, DateTime date, string guidString)
        {
            return SZV_STAGE_FileName.BuildBy(pfrRegNumber, departmentNumber, date, new Guid(guidString));
        }
    }
}
