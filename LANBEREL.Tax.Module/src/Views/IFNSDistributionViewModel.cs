namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Distribution sent by the tax authority; it is shown like a group distribution.
    /// </summary>
    public interface IFNSDistributionViewModel : ITaxGroupDistributionViewModel
    {
    }
}
