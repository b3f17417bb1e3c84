namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Модель представляемой организации.
    /// </summary>
    public interface IFsgsRepresentedCompanyViewModel : IFsgsCompanyEditViewModel
    {
    }
}
