using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.LogicLayer.Services;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.Module;
using LANBEREL.Pribevio.Module.Events;
using LANBEREL.Pribevio.Module.Views;
using LANBEREL.Tests;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.WPF;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;
using Mono.Cecil;
using Mono.Cecil.Cil;
using Moq;
using Xunit;
using IConnection = LANBEREL.Pribevio.DAL.Entities.IConnection;

namespace LANBEREL.Pribevio.Tests
{
    public class PribevioDraftsListTests
    {
        /// <summary>
        /// The social fund's drafts list, as the module joins it, with the page size its view sets
        /// from the window's start height, lists the drafts of the tree's filter. Hosts stood in:
        /// the database (the DAL behind its interfaces, taking a page as its document repository
        /// does) and WPF: the UI thread runs what it is handed, and the view (a WPF control) is
        /// played by its constructor's own statements, read from the built view without its base
        /// and InitializeComponent and run over the view model.
        /// </summary>
        [Fact]
        public void DraftsList_WithThePageSizeItsViewSets_ListsTheDrafts()
        {
            var drafts = new[] { Mock.Of<IDocument>(), Mock.Of<IDocument>() };
            var dal = new Mock<IPribevioDalFacade> { DefaultValue = DefaultValue.Mock };
            dal.Setup(d => d.Repositories.DocumentRepository.Query(It.IsAny<PribevioDocumentQueryParam>(), It.IsAny<IInclude<IDocument>[]>()))
                .Returns((PribevioDocumentQueryParam q, IInclude<IDocument>[] i) => drafts.Take(q.TakeCount.Value).ToArray());
            var uiThread = new Mock<IDispatcherService>();
            uiThread.Setup(d => d.ExecuteInUIThread(It.IsAny<Action>())).Callback<Action>(a => a());
            var container = ModuleStart.MainShell().Keep(dal.Object).Keep(new Mock<IPribevioUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(uiThread.Object).Keep<IErrorsHandlerService>(new ErrorsHandlerService(new EventAggregator(), Mock.Of<ILoggerFacade>(), null))
                .Initialize(typeof(PribevioModule)).Container;
            var list = container.Resolve<IPribevioDirtyDocumentsViewModel>();
            RunTheViewsStatements(list, Mock.Of<IApplicationState>(s => s.WindowStartHeight == 800));

            container.Resolve<IEventAggregator>().GetEvent<PribevioDirtyDocumentsFilterChangedEvent>().Publish(
                new PribevioDirtyFilterChangedArg(new[] { new Mock<IConnection> { DefaultValue = DefaultValue.Mock }.Object }, new PribevioDocumentQueryParam { DirtyDocuments = true }));
            SpinWait.SpinUntil(() => list.Documents.Count == 2 && !list.IsBusy, TimeSpan.FromSeconds(30));

            Assert.Equal(drafts, list.Documents.Select(d => d.Dirty));
        }

        /// <summary>
        /// The drafts view's constructor between its base's and InitializeComponent, copied from
        /// the built module into a method of its own (the view's arguments in their places) and run.
        /// </summary>
        private static void RunTheViewsStatements(IPribevioDirtyDocumentsViewModel viewModel, IApplicationState state)
        {
            var built = ModuleDefinition.ReadModule(typeof(PribevioModule).Assembly.Location);
            var body = built.GetType("LANBEREL.Pribevio.Module.Views.PribevioDirtyDocumentsView").Methods.Single(m => m.IsConstructor).Body.Instructions.ToList();
            var statements = body.Skip(body.FindIndex(i => (i.Operand as MethodReference)?.Name == ".ctor") + 1)
                .TakeWhile(i => (i.Next.Operand as MethodReference)?.Name != "InitializeComponent").ToList();
            var copy = ModuleDefinition.CreateModule("DraftsViewStatements", ModuleKind.Dll);
            var run = new MethodDefinition("Run", Mono.Cecil.MethodAttributes.Public | Mono.Cecil.MethodAttributes.Static, copy.TypeSystem.Void);
            foreach (var type in new[] { typeof(object), typeof(IPribevioDirtyDocumentsViewModel), typeof(IApplicationState) })
                run.Parameters.Add(new ParameterDefinition(copy.ImportReference(type)));
            var il = run.Body.GetILProcessor();
            foreach (var statement in statements)
                il.Append(statement.Operand is MethodReference called ? il.Create(statement.OpCode, copy.ImportReference(called)) : statement);
            il.Append(il.Create(OpCodes.Ret));
            var holder = new TypeDefinition("", "View", Mono.Cecil.TypeAttributes.Public | Mono.Cecil.TypeAttributes.Abstract | Mono.Cecil.TypeAttributes.Sealed, copy.TypeSystem.Object);
            holder.Methods.Add(run);
            copy.Types.Add(holder);
            var image = new MemoryStream();
            copy.Write(image);
            Assembly.Load(image.ToArray()).GetType("View").GetMethod("Run").Invoke(null, new object[] { null, viewModel, state });
        }
    }
}
