using LANBEREL.Infrastructure.DAL.Entities;
using System;
using System.Collections.Generic;

namespace LANBEREL.Infrastructure.Intreface
{
    /// <summary>
    /// Для активностей требующих выбора компании при импорте
    /// </summary>
    public interface IActivityWithChooseCompany
    {
        /// <summary>
        /// устанавливает делагат метода выбора компании из перчня компаний
        /// </summary>
        /// <param name="chooseCompanyFunc">список компаний => выбранная компания</param>
        void SetChooseCompanyFunc(Func<IEnumerable<ICompany>,ICompany> chooseCompanyFunc);
    }
}
