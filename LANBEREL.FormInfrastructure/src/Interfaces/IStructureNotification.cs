/*
 * Raises OnChangeStructureShowing with a flag telling whether the structure is now being shown.
 */
namespace LANBEREL.FormInfrastructure.Interfaces
{
    public delegate void ChangeStructureShowingHandler(bool isShowing);
    
    public interface IStructureNotification
    {
        event ChangeStructureShowingHandler OnChangeStructureShowing;
    }
}
