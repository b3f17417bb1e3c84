namespace LANBEREL.TalmetraCheck
{
    /// <summary>
    /// How a form's documents are checked; named in the forms configuration.
    /// </summary>
    public enum CheckStrategyType
    {
        /// <summary>
        /// By the XSD schema, then, when it finds nothing, by the reference checker.
        /// </summary>
        ByXsd,

        /// <summary>
        /// By the reference checker only.
        /// </summary>
        ByEtalon,

        /// <summary>
        /// By the XSD schema, then by the checks written in code for the form.
        /// </summary>
        ByXsdWithInCode
    }
}
