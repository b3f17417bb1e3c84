using LANBEREL.Utility.Reflection;

namespace LANBEREL.FormInfrastructure
{
    /// <summary>
    /// Opening mode of a form; the string values are the names of the members.
    /// </summary>
    public enum ViewMode
    {
        [StringValue("View")]
        View,
        [StringValue("CreateNew")]
        CreateNew,
        [StringValue("Edit")]
        Edit,
        [StringValue("GenerateNew")]
        GenerateNew,
        /// <summary>
        /// Modes the form engine opens forms in: no mode given, built for a service (no user),
        /// built for an executor, data written into the form, an activity added, user input,
        /// printing.
        /// </summary>
        [StringValue("Undefined")]
        Undefined,
        [StringValue("Service")]
        Service,
        [StringValue("Executor")]
        Executor,
        [StringValue("Write")]
        Write,
        [StringValue("AddActivity")]
        AddActivity,
        [StringValue("Inputting")]
        Inputting,
        [StringValue("Print")]
        Print,
        [StringValue("Save")]
        Save,
        [StringValue("DeclarationNew")]
        DeclarationNew,
        [StringValue("DeclarationEdit")]
        DeclarationEdit,
        AddNew,
        AddVersion,
        AddWithDictionary,
        Auditor,
        Copy,
        Create,
        Created,
        Default,
        New,
        Observation,
        Open,
        OpenWithErrors,
        Operator,
        Show,
        UserEditable,
        UserReadOnly,
        EditCorrection,
        /// <summary>
        /// Modes the tax module opens documents in: read only, a new copy from a template, a deferred
        /// or updated document, repair of a faulty one, a requirement reply, a statement, processing by
        /// the user, viewing without saving, a card, an answer for an inventory, browsing attachments.
        /// </summary>
        ReadOnly,
        NewFromTemplate,
        Deferred,
        Update,
        Repair,
        Zendatra,
        Statement,
        Processing,
        ViewWithoutSave,
        CardView,
        AnswerForInventory,
        Browse,
        Normal = View
    }
}
