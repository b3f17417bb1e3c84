namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Модель представляемой организации.
    /// </summary>
    public interface IPribevioRepresentedCompanyViewModel : IPribevioCompanyEditViewModel
    {
    }
}
