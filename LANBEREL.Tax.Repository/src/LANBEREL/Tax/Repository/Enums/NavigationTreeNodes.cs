namespace LANBEREL.Tax.Repository.Enums
{
    using LANBEREL.Utility.Reflection;

    /// <summary>
    /// Узлы дерева навигации налоговой отчетности. Each node is one bit, so a set of nodes is
    /// their bitwise OR; the values are stored as numbers with the disabled columns.
    /// </summary>
    public enum NavigationTreeNodes
    {
        TaxBrowserRoot = 1 << 0,
        DeclarationsRoot = 1 << 1,
        Connection = 1 << 2,
        TaxOffice = 1 << 3,
        Documents = 1 << 4,
        DirtyDocuments = 1 << 5,
        ReadyToSend = 1 << 6,
        DocumentPackage = 1 << 7,
        DraftRequirement = 1 << 8,
        Export = 1 << 9,
        PortalIncomes = 1 << 10,
        [EnumDescription("Управление отчетностью")]
        ReportingManagement = 1 << 11,
        [EnumDescription("Онлайн-сервисы")]
        Online = 1 << 12,
        OutTreeNode = 1 << 13,
        Clean = 1 << 14,
        SertificatesTN = 1 << 15,
        SigningSertificatesTN = 1 << 16,
        SentSert = 1 << 17,
        SignedSert = 1 << 18,
        SignedSert2 = 1 << 19,
        SuccessException = 1 << 20,
        EmptyRecipientException = 1 << 21,
        NotSentTN = 1 << 22,
        UnknownTN = 1 << 23,
        WrittenTOTN = 1 << 24,
        SuccessTN = 1 << 25,
        SentTN = 1 << 26,
        ArchiveTN = 1 << 27,
        NotProcessedTN = 1 << 28
    }
}
