/*
 * Checks two ways the EDO code reads an exchange through its transactions. The first resolves the
 * module's status detector from a container over mocked services and judges a letter by its short
 * info alone. The second runs the DAL repository's own query over in-memory rows: Query reaches
 * the internal repository and data context by reflection, takes the expression ExecuteQuery
 * builds, and TableSwap points that expression at the rows so LINQ to Objects applies the same
 * filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.DAL.Implementation.Content.DataContext;
using LANBEREL.Edo.Module;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Tests;
using Microsoft.Practices.Unity;
using Moq;
using TORDALOR.EDO.LogicLayer.Utility;
using Xunit;

namespace LANBEREL.Edo.Tests
{
    /// <summary>An exchange found and judged by the transaction its creators put first.</summary>
    public class EdoFirstTransactionTests
    {
        [Fact]
        public void ReceivedLetter_DeliveredSentNotification_IsCompleted()
        {
            var settings = new Mock<IApplicationSettingsService>();
            settings.Setup(s => s.GetSetting<bool>("UI:DocumentsPage.IsShowPage")).Returns(true);
            var detector = ModuleStart.MainShell()
                .Keep(new Mock<IEdoDalFacade> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(new Mock<IEdoUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(settings.Object)
                .Initialize(typeof(EdoModule)).Container.Resolve<IStatusDetector>();
            // The letter's only transaction is an incoming, delivered SentNotification; the
            // document is a bare mock and the attachment status None, so the result depends on
            // this transaction alone.
            var letter = new ExchangeShortInfo
            {
                Type = DocumentExchangeType.Letter,
                RelatedTransactions = new[] { new TransactionShortInfo { Type = TransactionType.SentNotification, Direction = TransactionDirection.In, Status = TransactionStatus.Delivered } }
            };

            Assert.Equal(EdoStatementStatus.Completed, detector.Get(new Mock<IDocument>().Object, letter, AttachmentStatus.None));
        }

        [Fact]
        public void DirectionFilter_FindsIncomingInvoicesByTheirOutgoingTransaction()
        {
            // Each other row differs from the match in one respect, type or direction, so only a
            // filter that tests both returns the single incoming Outgoing row.
            var incoming = Exchange(TransactionType.Outgoing, TransactionDirection.In);
            var rows = new[] { incoming, Exchange(TransactionType.Outgoing, TransactionDirection.Out), Exchange(TransactionType.Signed, TransactionDirection.In) };
            var found = Query(new EdoExchangeQueryParam { Direction = TransactionDirection.In }, rows);

            // Assert.Single fails on zero or several matches, and Assert.Same then requires the
            // very object from rows.
            Assert.Same(incoming, Assert.Single(found));
        }

        /// <summary>The query the exchange repository builds for the parameter, run over these rows in place of the table.</summary>
        internal static List<DocumentExchange> Query(EdoExchangeQueryParam param, params DocumentExchange[] rows)
        {
            var dal = typeof(DocumentExchange).Assembly;
            var repository = dal.GetType("LANBEREL.Edo.DAL.Implementation.Repositories.DocumentExchangeRepository");
            // The constructor whose single parameter has a Func type is chosen and given null for
            // it.
            var instance = repository.GetConstructors().First(c => c.GetParameters().Length == 1 && c.GetParameters()[0].ParameterType.Name.StartsWith("Func"))
                .Invoke(new object[] { null });
            // Built with a connection string that names no real source; it only has to supply the
            // table expression, which is swapped out before the query runs.
            var context = Activator.CreateInstance(dal.GetType("LANBEREL.Edo.DAL.Implementation.Content.DataContext.EdoDataContext"), "Data Source=none");
            var query = (IQueryable<DocumentExchange>)repository.GetMethod("ExecuteQuery", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(instance, new object[] { context, param });
            // The rewritten expression runs on the rows' own provider, so ToList applies the
            // repository's filter in memory; constants that are not an IQueryable of
            // DocumentExchange, such as captured parameter values, stay as they were.
            return rows.AsQueryable().Provider.CreateQuery<DocumentExchange>(new TableSwap(rows.AsQueryable()).Visit(query.Expression)).ToList();
        }

        static DocumentExchange Exchange(TransactionType type, TransactionDirection direction)
        {
            var exchange = new DocumentExchange();
            // Transaction keeps type and direction as bytes, hence the casts from the enums.
            exchange.Transactions.Add(new Transaction { Type = (byte)type, Direction = (byte)direction });
            return exchange;
        }

        /// <summary>
        /// Every constant that is an IQueryable of DocumentExchange is replaced with the same rows,
        /// whichever table it stood for.
        /// </summary>
        class TableSwap : ExpressionVisitor
        {
            readonly IQueryable<DocumentExchange> _rows;
            public TableSwap(IQueryable<DocumentExchange> rows) { _rows = rows; }
            protected override Expression VisitConstant(ConstantExpression node)
            {
                return node.Value is IQueryable<DocumentExchange> ? Expression.Constant(_rows) : node;
            }
        }
    }
}
