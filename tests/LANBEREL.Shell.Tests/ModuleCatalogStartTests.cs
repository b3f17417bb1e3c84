using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using LANBEREL.Infrastructure.Interface.Modules;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Mono.Cecil;
using Mono.Cecil.Cil;
using Xunit;

namespace LANBEREL.Shell.Tests
{
    /// <summary>
    /// The programs' start up to their modules: the catalog each bootstrapper builds, its module
    /// types found in the built module assemblies, and the order the module manager takes them in.
    /// </summary>
    public class ModuleCatalogStartTests
    {
        /// <summary>Records the modules in the order the module manager initializes them.</summary>
        private class RecordingInitializer : IModuleInitializer
        {
            public readonly List<string> Order = new List<string>();

            public void Initialize(ModuleInfo moduleInfo) { Order.Add(moduleInfo.ModuleName); }
        }

        /// <summary>
        /// The catalog of the program's bootstrapper, made by its own CreateModuleCatalog (the
        /// bootstrapper is internal to the program, so it is made by name).
        /// </summary>
        private static IModuleCatalog CatalogOf(string program, string bootstrapper)
        {
            var type = Assembly.Load(program).GetType(bootstrapper, true);
            return (IModuleCatalog)type.GetMethod("CreateModuleCatalog", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Activator.CreateInstance(type), null);
        }

        /// <summary>
        /// The main shell's bootstrapper holds its window in a field, so Mono can't load its class
        /// without WPF: its CreateModuleCatalog is read from the built program instead, and each
        /// AddModule call found there (module type, display name, dependencies) is made again on a
        /// catalog of the same class.
        /// </summary>
        private static ModuleCatalogWithLoadInfo MainShellCatalog()
        {
            var catalog = new ModuleCatalogWithLoadInfo();
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LANBEREL.Infrastructure.Shell.exe");
            using (var program = AssemblyDefinition.ReadAssembly(path))
            {
                var method = program.MainModule.GetType("LANBEREL.Infrastructure.Shell.Bootstrapping.CustomBootstrapper")
                    .Methods.Single(m => m.Name == "CreateModuleCatalog");
                TypeReference module = null;
                var strings = new List<string>();
                foreach (var instruction in method.Body.Instructions)
                {
                    if (instruction.OpCode == OpCodes.Ldtoken)
                    {
                        module = (TypeReference)instruction.Operand;
                        strings.Clear();
                    }
                    else if (instruction.OpCode == OpCodes.Ldstr)
                        strings.Add((string)instruction.Operand);
                    else if (instruction.Operand is MethodReference call && call.Name == "AddModule" && module != null)
                    {
                        catalog.AddModule(Type.GetType(module.FullName + ", " + module.Scope.Name, true), strings[0], strings.Skip(1).ToArray());
                        module = null;
                    }
                }
            }
            return catalog;
        }

        private static List<string> LoadOrder(IModuleCatalog catalog)
        {
            var initializer = new RecordingInitializer();
            new ModuleManager(initializer, catalog, new TextLogger(System.IO.TextWriter.Null)).Run();
            return initializer.Order;
        }

        private static void AssertModuleTypesResolve(IModuleCatalog catalog)
        {
            Assert.All(catalog.Modules, m =>
            {
                var type = Type.GetType(m.ModuleType, true);
                Assert.Equal(m.ModuleName, type.Name);
                Assert.True(typeof(IModule).IsAssignableFrom(type), m.ModuleName);
            });
        }

        [Fact]
        public void MainShell_CatalogNamesTheFourteenModules_AndLoadsEachAfterItsDependencies()
        {
            var catalog = MainShellCatalog();

            var modules = catalog.Modules.ToList();
            Assert.Equal(new[]
            {
                "InfrastructureModule", "TaxModule", "FsrarModule", "FsgsModule", "PribevioModule", "PfrModule",
                "CalviNiaModule", "ServicesModule", "EdoModule", "TalrefenModule", "FormEngineModule",
                "FinancialAnalysisModule", "OrgStructureModule", "HtmlFormRenderingCoreModule"
            }, modules.Select(m => m.ModuleName));
            AssertModuleTypesResolve(catalog);
            Assert.Equal(14, modules.Select(m => Type.GetType(m.ModuleType).Assembly).Distinct().Count());

            // Every module but the form engine waits for infrastructure; financial analysis also for tax.
            Assert.Empty(modules.Single(m => m.ModuleName == "FormEngineModule").DependsOn);
            Assert.Empty(modules[0].DependsOn);
            Assert.Equal(new[] { "InfrastructureModule", "TaxModule" }, modules.Single(m => m.ModuleName == "FinancialAnalysisModule").DependsOn);
            Assert.All(modules.Where(m => m.ModuleName != "FormEngineModule" && m.ModuleName != "FinancialAnalysisModule").Skip(1),
                m => Assert.Equal(new[] { "InfrastructureModule" }, m.DependsOn));

            // Each module finds its load info (shown on the splash) under its type name.
            Assert.Equal(14, catalog.AllLoadInfos.Count());
            Assert.All(modules, m => Assert.NotNull(catalog.GetLoadInfo(m.ModuleName)));
            Assert.Equal("Фин. анализ", catalog.GetLoadInfo("FinancialAnalysisModule").Name);

            var order = LoadOrder(catalog);
            Assert.Equal(modules.Select(m => m.ModuleName), order);
            Assert.All(modules, m => Assert.All(m.DependsOn, d => Assert.True(order.IndexOf(d) < order.IndexOf(m.ModuleName))));
        }

        [Fact]
        public void UsersShell_CatalogNamesTheLightModules_BesideTheFullOnesOfTheMainShell()
        {
            var catalog = CatalogOf("LANBEREL.Users.Shell", "LANBEREL.Users.Shell.UsersBootsrapper");
            var main = MainShellCatalog();

            var modules = catalog.Modules.ToList();
            Assert.Equal(new[] { "InfrastructureLightModule", "TaxLightModule", "FsgsLightModule", "PribevioLightModule", "PfrLightModule" },
                modules.Select(m => m.ModuleName));
            AssertModuleTypesResolve(catalog);
            Assert.Empty(modules[0].DependsOn);
            Assert.All(modules.Skip(1), m => Assert.Equal(new[] { "InfrastructureLightModule" }, m.DependsOn));

            // A light module lives in the assembly of its domain's full module.
            var mainAssemblies = main.Modules.ToDictionary(m => m.ModuleName, m => Type.GetType(m.ModuleType).Assembly);
            Assert.All(modules, m => Assert.Same(mainAssemblies[m.ModuleName.Replace("LightModule", "Module")], Type.GetType(m.ModuleType).Assembly));

            Assert.Equal(modules.Select(m => m.ModuleName), LoadOrder(catalog));
        }
    }
}
