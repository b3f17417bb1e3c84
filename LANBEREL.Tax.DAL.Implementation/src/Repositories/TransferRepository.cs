/*
 * Stores and queries transfers in the tax database through a Linq to SQL repository base that
 * works with query objects. It creates incoming and outgoing transfer entities, and an outgoing
 * transfer takes a copy of its message's content. Deleting a transfer also queues removal of its
 * linked store row. MoveContentToFiles exports a stored transfer's content to a file at the path
 * given by the injected path builder, reading the content in blocks through stored procedures.
 * ExecuteQuery turns each set field of a query parameter into a further filter, so all the
 * conditions must hold together.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Repository.DAL.Builders;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Resources;
using LANBEREL.Tax.DAL.Builders;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Implementation.Builders;
using LANBEREL.Tax.DAL.Implementation.Content.DataContext;
using LANBEREL.Tax.DAL.Implementation.Utility;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.UnitOfWork;
using LANBEREL.Repository.DAL.Repositories;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Utility.Extensions.ExpressionExtensions;
using LANBEREL.Utility.Extensions.StreamExtensions;

namespace LANBEREL.Tax.DAL.Implementation.Repositories
{
    [SuppressMessage( "Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable",
        Justification = "DataContext are used internaly by repository and disposed by UnitOfWork" )]
    internal class TransferRepository : BaseLTSqlQObjRepository<ITransfer, Transfer, ITransferBuilder, TaxDataContext, TaxTransferQueryParam>, ITransferRepository
    {
        /// <summary>
        /// Used only by MoveContentToFiles to find where a transfer's content file goes.
        /// </summary>
        private readonly IFilePathBuilder _pathBuilder;

        /// <summary>
        /// The four constructors differ only in how the mapper is supplied and whether a data
        /// context is passed in, and each keeps the path builder.
        /// </summary>
        public TransferRepository( Func<TaxDataContext, IRepositoryMapper<ITransfer, Transfer>> mapperGenerator, IFilePathBuilder pathBuilder )
            : base( mapperGenerator )
        {
            _pathBuilder = pathBuilder;
        }

        public TransferRepository( Func<TaxDataContext, IRepositoryMapper<ITransfer, Transfer>> mapperGenerator, TaxDataContext context, IFilePathBuilder pathBuilder )
            : base( mapperGenerator, context )
        {
            _pathBuilder = pathBuilder;
        }

        public TransferRepository( GetMapperDelegate<TaxDataContext, ITransfer, Transfer> getMapperDelegate, IFilePathBuilder pathBuilder )
            : base( getMapperDelegate )
        {
            _pathBuilder = pathBuilder;
        }

        public TransferRepository( GetMapperDelegate<TaxDataContext, ITransfer, Transfer> getMapperDelegate, TaxDataContext context, IFilePathBuilder pathBuilder )
            : base( getMapperDelegate, context )
        {
            _pathBuilder = pathBuilder;
        }

        protected override void AdditionalActionsWhenDeleting( ITransfer entity )
        {
            // Identifiers are stored as strings, so the Guid is converted before the lookup.
            var deletedTransfer =
                DataContext.Transfers.FirstOrDefault( d => d.Identifier == entity.Identifier.ToString() );
            // Without a linked store row there is nothing extra to remove.
            if ( deletedTransfer == null || !deletedTransfer.StoreID.HasValue ) return;

            Store transferStore =
                DataContext.Stores.FirstOrDefault( s => s.ID == deletedTransfer.StoreID );

            // This only queues the delete, which takes effect when the data context submits its
            // changes.
            if ( transferStore != null ) DataContext.Stores.DeleteOnSubmit( transferStore );
        }

        protected override ITransferBuilder GetBuilder( ITransfer entity )
        {
            return new TransferBuilder( entity );
        }

        protected override ITransfer GetNewBusinessEntity()
        {
            return new TransferEntity();
        }

        public ITransfer CreateIncomingTransfer( IConnection connection )
        {
            // The new entity is created through the repository's builder and bound to the
            // connection before its fields are set.
            ITransfer entity = ( this as IRepository<ITransfer, ITransferBuilder> ).CreateNew().ForConnection( connection ).Done();
            entity.Date = DateTime.Now;
            entity.Direction = Direction.Incoming;
            // An incoming transfer starts with empty sender and recipient addresses, not null
            // ones.
            entity.RecipientEmail = entity.SenderEmail = String.Empty;

            return entity;
        }

        public ITransfer CreateOutgoingTransfer( IMessage msg )
        {
            ITransfer entity = ( this as IRepository<ITransfer, ITransferBuilder> ).CreateNew().ForConnection( msg.RelatedConnection ).Done();
            entity.Date = DateTime.Now;
            entity.Direction = Direction.Outgoing;
            entity.RecipientEmail = msg.ToEmail;
            entity.SenderEmail = msg.FromEmail;
            entity.RelatedMessageIdentifier = msg.Identifier;

            // The message stream's position is saved and restored, so copying leaves the caller's
            // read position as it was.
            long msgPos = msg.Content.Position;
            // Both streams are rewound so the whole message is copied to the start of the transfer
            // content.
            entity.Content.Position = 0;
            msg.Content.Position = 0;
            msg.Content.StreamCopyTo( entity.Content );
            msg.Content.Position = msgPos;

            return entity;
        }

        public void MoveContentToFiles( String companyIdentifier, String transferIdentifier )
        {
            // First throws if no transfer has this identifier.
            Transfer transfer = DataContext.Transfers.First( t => t.Identifier == transferIdentifier );

            long? transferLength = null;
            if ( !transfer.StoreID.HasValue )
                return;

            String path = _pathBuilder.GetPathForTransfer( companyIdentifier, transferIdentifier );
            // An existing file is kept as it is, so calling this again does not rewrite the
            // content.
            if ( File.Exists( path ) ) return;

            using ( Stream dst = File.Create( path ) )
            {
                // The stored procedure returns the content length through the ref argument, and
                // the value stays null if it gives none.
                DataContext.Tax_Store_GetLength( transfer.StoreID, ref transferLength );

                // When the length is null or zero, the file is still created but left empty.
                if ( transferLength.HasValue && transferLength > 0 )
                {
                    // Each read asks for at most this many bytes, and the position moves on by
                    // however many bytes actually came back. For example, a length of 150000 is
                    // read at offsets 0, 61440 and 122880, and the last read returns 27120 bytes.
                    const int maxBlockSize = 61440;
                    long apos = 0;
                    while ( apos < transferLength )
                    {
                        var bin = new Binary( new byte[0] );
                        DataContext.Tax_Store_Read( transfer.StoreID, apos, maxBlockSize, ref bin );
                        var data = bin.ToArray();
                        dst.Write( data, 0, data.Length );
                        apos = apos + bin.Length;
                    }
                }
            }
        }

        protected override Transfer Find( ITransfer bEntity )
        {
            var key = bEntity.Identifier.ToString();
            // The key is computed before the query so the lambda compares against a plain string
            // value.
            return Table.FirstOrDefault( e => e.Identifier == key );
        }

        protected override IQueryable<Transfer> ExecuteQuery( TaxDataContext context, TaxTransferQueryParam query )
        {
            // Each filter below is applied only when its query field is set, and the filters
            // combine so that all of them must match.
            IQueryable<Transfer> result = DataContext.Transfers.AsQueryable();

            if ( query.Identifier.HasValue )
            {
                String identifier = query.Identifier.Value.ToString();
                result = result.Where( t => t.Identifier == identifier );
            }

            if ( query.ForMessages != null )
            {
                // Message identifiers are compared as strings. An empty, non-null list matches no
                // transfer.
                String[] messagesIdentifiers =
                    query.ForMessages.Select( i => i.ToString() ).ToArray();
                result =
                    result.Where( t => messagesIdentifiers.Contains( t.MessageIdentifier ) );
            }

            if ( query.RelatedConnectionsIdentifiers != null )
            {
                IEnumerable<String> connectionsIdentifiers =
                    query.RelatedConnectionsIdentifiers.Select( e => e.ToString() );
                // The contains expression is built by a helper so that the connection filter can
                // be applied to the query as an expression.
                Expression<Func<Transfer, bool>> inArrayExpression =
                    ExpressionExtensions.BuildContainsExpression<Transfer, String>( e => e.Connection.Identifier, connectionsIdentifiers );
                result = result.Where( inArrayExpression );
            }

            // The flag pair means: when Second is true, the message must carry every bit in First;
            // when false, it must carry none of them. Transfers without a matching message are
            // dropped in both cases.
            if ( query.WithMessageFlags != null )
            {
                // The flag value is used as a bit mask. For example, a mask of 6 with Second true
                // keeps messages whose flags are 7, but drops those whose flags are 2.
                int flagCode = ( int )query.WithMessageFlags.First;
                if ( query.WithMessageFlags.Second )
                {
                    result = result.Join( DataContext.Messages, t => t.MessageIdentifier, m => m.Identifier, ( t, m ) => new { t, m } )
                                   .Where( h => ( h.m.Flags & flagCode ) == flagCode )
                                   .Select( h => h.t );
                }
                else
                {
                    result = result.Join( DataContext.Messages, t => t.MessageIdentifier, m => m.Identifier, ( t, m ) => new { t, m } )
                                   .Where( h => ( h.m.Flags & flagCode ) == 0 )
                                   .Select( h => h.t );
                }
            }
            // The query is returned without being run, so it is executed only when the caller
            // enumerates it.
            return result;
        }
    }
}
