/*
 * Answers a form-existence query for the Pfr module by setting the event argument's IsFormExist
 * flag from the list of forms the company can create.
 */
using System.Linq;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Pfr.FormInfrastructure.Forms;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Pfr.Module.EventHandling
{
    public class FormExistEventHandler : IPracticesEventHandler<FormExistEventArg>
    {
        private readonly IPfrCompanyFormsRepository _formInfoRepository;

        public FormExistEventHandler(IPfrCompanyFormsRepository formInfoRepository)
        {
            _formInfoRepository = formInfoRepository;
        }

        public void Handle(FormExistEventArg arg)
        {
            // Only Pfr arguments are answered; for any other module IsFormExist keeps its earlier
            // value. The flag is true when any form info returned for arg.Company has an
            // Identifier equal to arg.ReportIdentifier, and false when the list is empty.
            if (arg.Module == ModuleType.Pfr)
                arg.IsFormExist =
                    _formInfoRepository.GetInfosForCreatingByCompany(arg.Company).Any(r => r.Identifier == arg.ReportIdentifier);
        }
    }
}
