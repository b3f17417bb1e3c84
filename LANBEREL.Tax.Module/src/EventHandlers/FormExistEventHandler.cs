using System.Linq;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Tax.Module.EventHandlers
{
    /// <summary>
    /// Answers whether a tax form exists for the company; other modules' requests are left alone.
    /// </summary>
    internal class FormExistEventHandler : IPracticesEventHandler<FormExistEventArg>
    {
        private readonly ITaxCompanyFormsRepository _formInfoRepository;

        public FormExistEventHandler(ITaxCompanyFormsRepository formInfoRepository)
        {
            _formInfoRepository = formInfoRepository;
        }

        public void Handle(FormExistEventArg arg)
        {
            // The form exists only if the company may create it.
            if (arg.Module == ModuleType.Tax)
                arg.IsFormExist =
                    _formInfoRepository.GetInfosForCreatingByCompany(arg.Company, null).Any(r => r.Identifier == arg.ReportIdentifier);
        }
    }
}
