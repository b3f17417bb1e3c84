namespace LANBEREL.Admin.LogicLayer.Activities
{
    /// <summary>
    /// Набор действий программы администрирования.
    /// </summary>
    public interface IAdminActivitiesSet
    {
    }
}
