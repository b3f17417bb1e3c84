namespace LANBEREL.FormInfrastructure.Interfaces
{
    /// <summary>
    /// Tracks unsaved changes and whether loading is complete.
    /// </summary>
    public interface IControlState
    {
        bool FormHasChanged { get; }
        void SetToNotChangedState();
        void SetToChangedState();
        bool IsLoadComplete { get; }
        /// <summary>
        /// True when the form holds document content.
        /// </summary>
        bool IsNotEmpty { get; }
    }
}
