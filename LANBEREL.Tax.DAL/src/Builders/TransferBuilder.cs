/*
 * Fluent builder for an ITransfer that stores only the connection's Identifier, not the connection
 * object.
 */
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Repository.DAL.Builders;

namespace LANBEREL.Tax.DAL.Builders {
	public class TransferBuilder : BaseEntityBuilder<ITransfer>, ITransferBuilder
	{
		public TransferBuilder(ITransfer entity) : base(entity) { }

		public ITransferBuilder ForConnection(LANBEREL.Tax.DAL.Entities.IConnection relatedConnection)
		{
			_entity.ConnectionIdentifier = relatedConnection.Identifier;
			return this;
		}
	}
}
