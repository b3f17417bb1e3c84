namespace LANBEREL.CameralCheckModel.Entities
{
    /// <summary>
    /// A declaration that the checks can read: its format, period and deserialized content.
    /// </summary>
    public interface IDeclarationInfo
    {
        /// <summary>
        /// Format name, e.g. "NO_NDS_1_003_00_05_04_01".
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Period code as written in the declaration, e.g. "21".
        /// </summary>
        string Period { get; }

        string Year { get; }

        string CorrectionNumber { get; }

        /// <summary>
        /// The declaration as an object of its format's entity class.
        /// </summary>
        object DeserializedRepresentation { get; }
    }
}
