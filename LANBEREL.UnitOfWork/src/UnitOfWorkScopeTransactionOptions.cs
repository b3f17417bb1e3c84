namespace LANBEREL.UnitOfWork
{
    /// <summary>
    /// How a scope takes part in the unit of work and transaction already open on the thread.
    /// There are three behaviours; the other names are the words that callers use for them.
    /// </summary>
    public enum UnitOfWorkScopeTransactionOptions
    {
        /// <summary>
        /// Join the current unit of work of the store (and its transaction); with none, start one
        /// in a transaction that joins an ambient transaction if there is one.
        /// </summary>
        Required = 0,

        /// <summary>
        /// Always start a new unit of work in a new transaction of its own, apart from any
        /// current one; nothing of it is kept unless it is committed.
        /// </summary>
        RequiresNew = 1,

        /// <summary>
        /// Always start a new unit of work outside any ambient transaction: each Commit is
        /// written at once.
        /// </summary>
        Suppress = 2,

        // Names for Required.
        required = Required,
        Default = Required,
        Current = Required,
        Join = Required,
        UseActive = Required,
        UseTransaction = Required,
        UseTransactionIfExists = Required,
        TransactionScope = Required,
        TransactionRequired = Required,
        TransactionNeeded = Required,
        RequireTransaction = Required,
        RequireScopeTransaction = Required,
        ScopeRequired = Required,
        RequiredOne = Required,
        RequiredForWrite = Required,
        ForceTransaction = Required,
        ForceCreateTransactionScope = Required,
        SupportsTransaction = Required,
        BeginTransaction = Required,
        CreateTransaction = Required,
        CreateAndCommitTransaction = Required,
        AutoCommit = Required,
        Always = Required,
        Open = Required,
        Start = Required,
        Server = Required,
        ConfigFromWebConfig = Required,
        WithoutUserProfile = Required,
        ReadWrite = Required,
        Changes = Required,
        ChangeTracking = Required,
        UnChanged = Required,
        ReadCommited = Required,
        ReadCommitted = Required,
        ReadCommitedScope = Required,
        ShortReadCommited = Required,
        CommintedIsolation = Required,
        ForceReadCommitted = Required,
        RepeatableRead = Required,
        Serializable = Required,
        Serial = Required,

        // Names for RequiresNew.
        RequireNew = RequiresNew,
        RequiredNew = RequiresNew,
        RequieresNewTransaction = RequiresNew,
        RequireNewNoSession = RequiresNew,
        New = RequiresNew,
        NewTransaction = RequiresNew,
        CreateNew = RequiresNew,
        CreateNewTransaction = RequiresNew,
        ForceCreateNew = RequiresNew,
        ForceCreateNewTransaction = RequiresNew,
        ForceCreateNewReadWriteTransaction = RequiresNew,
        UseAlwaysNewTransaction = RequiresNew,
        NotCurrent = RequiresNew,
        IgnoreAmbient = RequiresNew,
        SuppressAmbientAndStartNewTransaction = RequiresNew,

        // Names for Suppress.
        SuppressTransaction = Suppress,
        SupressTransaction = Suppress,
        SuppressAll = Suppress,
        SuppressAndNotCreate = Suppress,
        SuppressFlowTransactionForMemberTransactions = Suppress,
        ForceSuppressTransaction = Suppress,
        ForceNotSupported = Suppress,
        NoTransaction = Suppress,
        WithoutTransaction = Suppress,
        DoNotUseTransaction = Suppress,
        DoNotCreateTransaction = Suppress,
        DisableTransaction = Suppress,
        TransactionScopeNotRequired = Suppress,
        DontCreate = Suppress,
        Disable = Suppress,
        Disabled = Suppress,
        Nothing = Suppress,
        None = Suppress,
        NoUow = Suppress,
        ReadOnly = Suppress,
        Readonly = Suppress,
        ReadOnlyTransaction = Suppress,
        ReadOnlyNotWrap = Suppress,
        ReadOperationsOnly = Suppress,
        OpenReadOnly = Suppress,
        ForRead = Suppress,
        ReadUncommitted = Suppress,
        ReadUncommited = Suppress,
        ReadUnCommited = Suppress,
        UseDirtyDb = Suppress,
    }
}
