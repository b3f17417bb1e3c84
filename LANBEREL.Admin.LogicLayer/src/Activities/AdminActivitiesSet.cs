namespace LANBEREL.Admin.LogicLayer.Activities
{
    /// <summary>
    /// Набор действий программы администрирования.
    /// </summary>
    public class AdminActivitiesSet : IAdminActivitiesSet
    {
    }
}
