using System;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.OrgStructure.DAL.Entities
{
	/// <summary>
	/// Адрес работника
	/// </summary>
	internal class AddressEntity : BaseAddressEntity, IAddress
	{
		public AddressEntity()
		{
		}

		/// <summary>
		/// Идентификатор
		/// </summary>
		public Guid Identifier { get; set; }

		/// <summary>
		/// Квартира
		/// </summary>
		public string Apartment { get; set; }

		/// <summary>
		/// Тип адреса
		/// </summary>
		public AddressType AddressType { get; set; }

		/// <summary>
		/// Адрес за пределами РФ (для иностранного рабортника)
		/// </summary>
		public string ForeignAddress { get; set; }

		/// <summary>
		/// Идентификатор ФИАС
		/// </summary>
		public Guid? FiasIdentifier { get; set; }

		/// <summary>
		/// Two addresses are equal only when the base address fields, the type, the apartment and
		/// the foreign address all match. The identifier and the FIAS identifier are not compared.
		/// GetHashCode is not overridden here.
		/// </summary>
		public override bool Equals(object obj)
		{
			var o = obj as IAddress;

			return
				o != null &&
				base.Equals(obj) &&
				AddressType == o.AddressType &&
				Apartment == o.Apartment &&
				ForeignAddress == o.ForeignAddress;
		}
	}
}
