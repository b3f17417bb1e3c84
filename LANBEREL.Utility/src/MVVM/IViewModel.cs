namespace LANBEREL.Utility.MVVM
{
    /// <summary>
    /// Marks the view models that views are bound to.
    /// </summary>
    public interface IViewModel
    {
    }
}
