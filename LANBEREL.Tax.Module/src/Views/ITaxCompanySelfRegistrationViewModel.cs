/*
 * Reuses the company edit view model contract unchanged; it adds no members.
 */
namespace LANBEREL.Tax.Module.Views
{
    public interface ITaxCompanySelfRegistrationViewModel : ITaxCompanyEditViewModel
    {
    }
}
