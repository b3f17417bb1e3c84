namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Модель регистрации организации самостоятельно.
    /// </summary>
    public interface IPribevioCompanySelfRegistrationViewModel : IPribevioCompanyEditViewModel
    {
    }
}
