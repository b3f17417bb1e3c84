/*
 * Builds include chains that tell the data layer which related data of a document exchange to
 * load. LoadTransactions chains two decorators, so loading transactions also rewinds each
 * transaction's MIME and ZIP content streams to position 0. LoadDocuments loads the transactions
 * and then applies a signatures-plus-content include to every document of each transaction. Each
 * property builds a new chain on every read.
 */
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Repository.DAL.Includes;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Pfr.DAL.Includes
{
	class DocumentExchangeIncludesSet : IDocumentExchangeIncludesSet
	{
		public IInclude<IDocumentExchange> LoadTransactions
		{
			get
			{
				return new ExchangeLoadMimeTransactions()
						.With(new ExchangeLoadZipTransactions());
			}
		}

		public IInclude<IDocumentExchange> LoadDocuments
		{
			get
			{
				return new ExchangeLoadDocuments();
			}
		}
	}

	class ExchangeLoadMimeTransactions : DecoratorInclude<IDocumentExchange>
	{
		protected override void Configurate()
		{
			this._include
								.With(o =>
								{
									var result = o.Transactions;
									// Rewinding lets a consumer read the content from the start
									// rather than from wherever the stream position was left.
									foreach (var transaction in result)
										transaction.MimeContent.Position = 0;

									return result;
								});
		}
	}

	class ExchangeLoadDocuments : DecoratorInclude<IDocumentExchange>
	{
		private readonly IInclude<IDocument> _loadDocuemnt;

		public ExchangeLoadDocuments()
		{
			// Built once per instance and reused for every document, loading signatures and then
			// content.
			_loadDocuemnt = new DocumentLoadSignatures().With(new IncludeContent<IDocument>());
		}

		protected override void Configurate()
		{
			this._include
								.With(o =>
								{
									var result = o.Transactions;
									// Подгружаем подписи
									foreach (var docuemnt in result)
										foreach (var t in docuemnt.Documents)
											_loadDocuemnt.Include(t);

									return result;
								});
		}
	}

	class ExchangeLoadZipTransactions : DecoratorInclude<IDocumentExchange>
	{
		protected override void Configurate()
		{
			this._include
								.With(o =>
								{
									var result = o.Transactions;
									foreach (var transaction in result)
										transaction.ZipContent.Position = 0;
									return result;
								});
		}

	}
}
