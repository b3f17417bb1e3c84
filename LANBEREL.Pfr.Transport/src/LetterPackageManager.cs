/*
 * Supplies the base package manager with a letter category fixed at construction, so every
 * exchange it handles reports that same category.
 */
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.Repository;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.Transport.Packaging;
using LANBEREL.Utility.Crypto;

namespace LANBEREL.Pfr.Transport
{
	/// <summary>
	/// PackageManager для письма отправляемого, принимаемого посредством.
	/// </summary>
	class LetterPackageManager : PackageManager
	{
		private readonly PFRLetterKind _category;

		public LetterPackageManager(ITransaction mainTransaction, IDocumentExchange docEx, IConnection connection, ICryptoService cryptoService,
			IPackageFactory packageFactory, PFRLetterKind category)
			: base(mainTransaction, docEx, connection, cryptoService, packageFactory)
		{
			_category = category;
		}

		/// <summary>
		/// Ignores responseExchangeID and returns the category passed to the constructor, whatever
		/// the exchange identifier.
		/// </summary>
		protected override PFRLetterKind GetLetterCategory(string responseExchangeID)
		{
			return _category;
		}
	}
}
