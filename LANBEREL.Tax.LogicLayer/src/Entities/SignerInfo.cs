using System.Security.Cryptography.X509Certificates;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Tax.LogicLayer.Entities
{
	/// <summary>
	/// Данные подписывающего документ.
	/// </summary>
	public class SignerInfo
	{
		public SignerInfo(string fio, SignerRole role, string thumbprint, string validityPeriod, byte[] procurationContent)
		{
			Fio = fio;
			Role = role;
			Thumbprint = thumbprint;
			ValidityPeriod = validityPeriod;
			ProcurationContent = procurationContent;
		}

		/// <summary>
		/// ФИО подписывающего.
		/// </summary>
		public string Fio { get; private set; }

		/// <summary>
		/// Роль подписывающего.
		/// </summary>
		public SignerRole Role { get; private set; }

		/// <summary>
		/// Роль подписывающего текстом.
		/// </summary>
		public string RoleAsString
		{
			get { return Role.FriendlyName(); }
		}

		/// <summary>
		/// Отпечаток сертификата.
		/// </summary>
		public string Thumbprint { get; private set; }

		/// <summary>
		/// Срок действия сертификата.
		/// </summary>
		public string ValidityPeriod { get; private set; }

		/// <summary>
		/// Содержимое доверенности.
		/// </summary>
		public byte[] ProcurationContent { get; private set; }

		/// <summary>
		/// Сертификат подписывающего.
		/// </summary>
		public X509Certificate2 Certificate { get; set; }
	}
}
