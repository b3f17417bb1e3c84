using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.OrgStructure.DAL.Entities
{
    /// <summary>
    /// Должность
    /// </summary>
    internal class PostEntity : BaseEntity, IPost
	{
		/// <summary>
		/// Leaves the title and company identifier null; both are required by validation.
		/// </summary>
		public PostEntity()
		{
		}

		/// <summary>
		/// Назание должности
		/// </summary>
		public string PostTitle { get; set; }

		/// <summary>
		/// Идентификатор компании которой принадлежит должность
		/// </summary>
		public string RelatedCompanyIdentifier { get; set; }

        /// <summary>
        /// Returns the title, which is null until set.
        /// </summary>
        public override string ToString()
        {
            return PostTitle;
        }
	}
}
