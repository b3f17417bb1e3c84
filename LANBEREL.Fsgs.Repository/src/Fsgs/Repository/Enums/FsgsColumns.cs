using LANBEREL.Utility.Reflection;

namespace LANBEREL.Fsgs.Repository.Enums
{
    /// <summary>
    /// Определяет значения короткого имени для алиасов колонок.
    /// </summary>
    public enum FsgsColumns
    {
        /// <summary>
        ///  Department.
        /// </summary>
        [StringValue("Department")]
        Department = 1,

        /// <summary>
        ///  RouteRegNumber.
        /// </summary>
        [StringValue("RouteRegNumber")]
        RouteRegNumber = 2,

        /// <summary>
        ///  Region.
        /// </summary>
        [StringValue("Region")]
        Region = 3,

        /// <summary>
        ///  DocName.
        /// </summary>
        [StringValue("DocName")]
        DocName = 4,

        /// <summary>
        ///  RepPeriod.
        /// </summary>
        [StringValue("ReportingPeriod")]
        ReportingPeriod = 5,

        /// <summary>
        ///  RepYear.
        /// </summary>
        [StringValue("ReportingYear")]
        ReportingYear = 6,

        /// <summary>
        ///  Date.
        /// </summary>
        [StringValue("Date")]
        Date = 7,

        /// <summary>
        ///  State.
        /// </summary>
        [StringValue("State")]
        State = 8,

        /// <summary>
        ///  UserLogin.
        /// </summary>
        [StringValue("UserLogin")]
        UserLogin = 9,

        /// <summary>
        ///  TransactionType.
        /// </summary>
        [StringValue("TransactionType")]
        TransactionType = 10,

        /// <summary>
        ///  TransactionState.
        /// </summary>
        [StringValue("TransactionState")]
        TransactionState = 11,

        /// <summary>
        ///  TransactionDate.
        /// </summary>
        [StringValue("TransactionDate")]
        TransactionDate = 12,

        /// <summary>
        ///  FileName.
        /// </summary>
        [StringValue("FileName")]
        FileName = 13,

        /// <summary>
        ///  TransactionSender.
        /// </summary>
        [StringValue("TransactionSender")]
        TransactionSender = 14
    }
}
