using LANBEREL.Utility.Reflection;

namespace LANBEREL.Talrefen.DAL.Enums
{
    public enum DocumentState
    {
        /// <summary>
        /// Черновик (не подписан); строковое значение служит подписью при показе.
        /// </summary>
        [StringValue("Черновик")]
        Created,

        /// <summary>
        /// Подписан
        /// </summary>
        [StringValue("Подписан")]
        Signed,
    }
}
