/*
 * Maps each document include option to a new decorator instance: content, signatures, the related
 * connection identifier or the related transaction identifier. Each decorator's Configurate adds
 * one member selector to its inner include, while content uses the generic IncludeContent. Every
 * property read returns a new object, so chains built from one read do not share instances with
 * another.
 */
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Repository.DAL.Includes;
using LANBEREL.UnitOfWork;


namespace LANBEREL.Pfr.DAL.Includes
{
	class DocumentIncludesSet : IDocumentIncludesSet
	{
		public IInclude<IDocument> LoadContent
		{
			get
			{
				return new IncludeContent<IDocument>();
			}
		}

		public IInclude<IDocument> LoadSignatures
		{
			get
			{
				return new DocumentLoadSignatures();
			}
		}

		public IInclude<IDocument> LoadConnection
		{
			get
			{
				return new DocumentLoadConnection();
			}
		}

        public IInclude<IDocument> LoadTransaction
        {
            get
            {
                return new DocumentLoadTransaction();
            }
        }
	}

    class DocumentLoadTransaction : DecoratorInclude<IDocument>
    {
        protected override void Configurate()
        {
            this._include
                                .With(o => o.RelatedTransactionIdentifier);
        }
    }

	class DocumentLoadConnection : DecoratorInclude<IDocument>
	{
		protected override void Configurate()
		{
			this._include
								.With(o => o.RelatedConnectionIdentifier);
		}
	}

	class DocumentLoadSignatures : DecoratorInclude<IDocument>
	{
		protected override void Configurate()
		{
			this._include
								.With(o => o.Signatures);
		}
	}
}
