/*
 * Carries an ИПоказателиПримененияЕНВД value into a wizard step as its context; the value is set
 * once by the constructor and cannot be changed from outside the class.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Entities;
using FinancialAnalysis.LogicLayer.ENVD;
using LANBEREL.Utility.MVVM;
using FinancialAnalysis.LogicLayer.Entities;

namespace FinancialAnalysis.Module.Views
{
    public class ApplyingENVDReportContext
    {
        public ApplyingENVDReportContext(ИПоказателиПримененияЕНВД показателиПримененияЕНВД)
        {
            ПоказателиПримененияЕНВД = показателиПримененияЕНВД;
        }

        public ИПоказателиПримененияЕНВД ПоказателиПримененияЕНВД { get; private set; }
    }
}
