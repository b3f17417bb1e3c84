namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Модель регистрации организации самостоятельно.
    /// </summary>
    public interface IEdoCompanySelfRegistrationViewModel : IEdoCompanyEditViewModel
    {
    }
}
