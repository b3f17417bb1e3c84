using LANBEREL.Edo.Repository.Enums;

namespace LANBEREL.Edo.Repository.Package {
	/// <summary>
	/// Содержит сведения об администраторе УОП
	/// </summary>
	public interface IСorrespondenceParty {
		/// <summary>
		/// Минимальное и уникальное описание участника. 
		/// В случае юр.лица - ротэг OrganizationAdmin, ФЛ - PersonAdmin, ИП - SelfEmployedAdmin
		/// </summary>
		string Identifier { get; set; }

		/// <summary>
		/// Роль участника обмена файлами. 
		/// </summary>
		ParticipantRole Role { get; set; }

		/// <summary>
		/// Create clone of current party
		/// </summary>
		/// <returns>Clone of current party</returns>
		IСorrespondenceParty Clone();
	}
}
