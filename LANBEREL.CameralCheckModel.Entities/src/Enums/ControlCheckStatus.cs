namespace LANBEREL.CameralCheckModel.Enums
{
    /// <summary>
    /// Outcome of one control ratio.
    /// </summary>
    public enum ControlCheckStatus
    {
        Undefined,
        Success,
        Error,
        NotPerformed,
        ParsingError,
        InterpretationError,

        Warning
    }
}
