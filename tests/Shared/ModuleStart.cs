using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using LANBEREL.FormInfrastructure.Data;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.DAL.SettingsConverters;
using LANBEREL.Infrastructure.LogicLayer;
using LANBEREL.TalmetraCore;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.UnityExtensions;
using Microsoft.Practices.ServiceLocation;
using Microsoft.Practices.Unity;
using Mono.Cecil;
using Mono.Cecil.Cil;
using Moq;
using Xunit;

namespace LANBEREL.Tests
{
    /// <summary>
    /// A module's start as its program makes it, as far as this machine allows. The container
    /// gets Prism's services and the bootstrappers' shared registrations (BaseBootstrapper's own
    /// ConfigureContainer; Prism's only for the admin program, whose bootstrapper is Prism's).
    /// The program's bootstrapper and the other modules of its catalog need WPF (and SQL Server)
    /// to run, so what they register stands in the container as mocks: the
    /// types are read from their built code, so a service that nobody registers stays missing.
    /// The module's Initialize then runs through the Prism/Unity replacement on a container that
    /// records its registrations, up to its first type that needs WPF (its views), and each
    /// registration made by then can be resolved.
    /// </summary>
    public class ModuleStart
    {
        private readonly RecordingContainer _container = new RecordingContainer();

        private readonly string _program;

        private readonly string _bootstrapper;

        /// <summary>Services registered in the program that can't be mocked without WPF.</summary>
        private readonly HashSet<Type> _wpfBound = new HashSet<Type>();

        private ModuleStart(string program, string bootstrapper, bool sharedRegistrations = true)
        {
            _program = program;
            _bootstrapper = bootstrapper;
            _container.RegisterInstance<IEventAggregator>(new EventAggregator());
            _container.RegisterType<IServiceLocator, UnityServiceLocatorAdapter>(new ContainerControlledLifetimeManager());
            ServiceLocator.SetLocatorProvider(() => _container.Resolve<IServiceLocator>());
            _container.RegisterType<IRegionViewRegistry, RegionViewRegistry>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IRegionManager, RegionManager>(new ContainerControlledLifetimeManager());
            if (sharedRegistrations)
                new SharedRegistrations().Configure(_container);
            else
                new PrismRegistrations().Configure(_container);
        }

        /// <summary>The main program: its bootstrapper and the fourteen modules of its catalog.</summary>
        public static ModuleStart MainShell()
        {
            return new ModuleStart("LANBEREL.Infrastructure.Shell.exe", "LANBEREL.Infrastructure.Shell.Bootstrapping.CustomBootstrapper");
        }

        /// <summary>The users' program: its bootstrapper and the light modules.</summary>
        public static ModuleStart UsersShell()
        {
            return new ModuleStart("LANBEREL.Users.Shell.exe", "LANBEREL.Users.Shell.UsersBootsrapper");
        }

        /// <summary>The admin program: its bootstrapper (over Prism's, not BaseBootstrapper) and the admin module.</summary>
        public static ModuleStart AdminShell()
        {
            return new ModuleStart("LANBEREL.Admin.exe", "LANBEREL.Admin.Bootstrapping.AdminBootstrapper", false);
        }

        public IUnityContainer Container
        {
            get { return _container; }
        }

        /// <summary>
        /// Keeps <paramref name="instance"/> for <typeparamref name="T"/> whatever the module
        /// registers for it (the DAL's facades and units of work: SQL Server is a host we lack).
        /// </summary>
        public ModuleStart Keep<T>(T instance)
        {
            _container.RegisterInstance(typeof(T), null, instance, null);
            _container.Kept.Add(typeof(T));
            return this;
        }

        /// <summary>
        /// The infrastructure module's start as far as the settings: its DAL stays behind its
        /// interfaces (SQL Server is a host we lack), its settings store making settings as the
        /// database would, and the application's settings service is made over them, as the
        /// infrastructure module makes it before the other modules, whose settings services read
        /// its user settings (the database directory).
        /// </summary>
        public ModuleStart WithInfrastructureSettings()
        {
            var infrastructure = new Mock<IInfrastructureDalFacade> { DefaultValue = DefaultValue.Mock };
            infrastructure.Setup(f => f.Repositories.SettingsRepository.CreateNew())
                .Returns(() => new SettingBuilder(new Mock<ISetting>().SetupAllProperties().Object));
            new ApplicationSettingsService(new Mock<IInfrastructureUoWService> { DefaultValue = DefaultValue.Mock }.Object, infrastructure.Object,
                new Dictionary<Type, object> { { typeof(IEnumerable<DayOfWeek>), new DaysOfWeekSettingsConverter() } });
            return Keep(infrastructure.Object);
        }

        /// <summary>
        /// The form checks' shared services as the program registers them: the schema repository
        /// and the check errors' factory (the infrastructure module) and the validating reader (the
        /// tax and alcohol modules).
        /// </summary>
        public ModuleStart WithFormChecks()
        {
            var talmetra = new TalmetraEntitiesFactory();
            return Keep<IXsdRepository>(new XsdRepository()).Keep<ITalmetraEntitiesFactory>(talmetra)
                .Keep<ITalmetraValidatingReaderFactory>(new TalmetraValidatingReaderFactory(talmetra));
        }

        /// <summary>
        /// Makes the module from the container and runs its Initialize; the error that stopped it
        /// must be WPF's absence. Mono refuses to compile (on the first call) a whole method that
        /// names a WPF type, so none of its registrations run, nor those of the methods called
        /// after it: the registrations of the <paramref name="refusedMethods"/> named (the refused
        /// one and those it kept from running) are then made from the module's built code, by
        /// their types only.
        /// </summary>
        public ModuleStart Initialize(Type moduleType, params string[] refusedMethods)
        {
            RegisterTheProgramsOtherServices(moduleType);
            var module = (IModule)_container.Resolve(moduleType, null);
            _container.Registered.Clear();
            try
            {
                module.Initialize();
            }
            catch (Exception ex)
            {
                Assert.True(NeedsWpf(ex) || _wpfBound.Contains(Missing(ex)), ex.ToString());
                foreach (var registration in RegisteredPairs(moduleType, refusedMethods))
                    _container.RegisterType(registration.Key, registration.Value, null, null);
                // What the module registers after the views it could not reach stands as mocks.
                MockWhereMissing(RegisteredTypes(moduleType.Assembly.Location, moduleType.FullName));
            }
            return this;
        }

        /// <summary>The module's registrations, by the interface or type registered.</summary>
        public IList<Type> Registered
        {
            get { return _container.Registered.Select(r => r.Key).ToList(); }
        }

        /// <summary>
        /// Resolves each registration the module made: none may fail for another reason than WPF's
        /// absence.
        /// </summary>
        public void AssertEachRegistrationResolves()
        {
            var failures = new List<string>();
            foreach (var registration in _container.Registered.Distinct().ToList())
            {
                try
                {
                    _container.Resolve(registration.Key, registration.Value);
                }
                catch (Exception ex) when (!NeedsWpf(ex) && !GivenByCaller(ex))
                {
                    failures.Add(registration.Key.FullName + ": " + ex.Message.Split('\n')[0]);
                }
                catch (Exception)
                {
                }
            }
            Assert.True(failures.Count == 0, string.Join(Environment.NewLine, failures));
        }

        /// <summary>
        /// Whether the error comes from WPF's absence. Every part compiles against the framework's
        /// reference assemblies, so a type that fails to load here (a method signature naming a
        /// WPF type, say) is one of WPF's.
        /// </summary>
        private static bool NeedsWpf(Exception ex)
        {
            for (var inner = ex; inner != null; inner = inner.InnerException)
                if (inner is TypeLoadException)
                    return true;
            var text = ex.ToString();
            return new[] { "PresentationFramework", "PresentationCore", "ReachFramework", "System.Printing", "UIAutomation" }.Any(text.Contains);
        }

        /// <summary>
        /// Whether what failed to resolve is no service: a value that the caller hands in when it
        /// resolves (an enum, a string, a framework type such as a stream), or a service that only
        /// WPF could mock.
        /// </summary>
        private bool GivenByCaller(Exception ex)
        {
            var missing = Missing(ex);
            return missing != null && (_wpfBound.Contains(missing) || !(missing.IsInterface || missing.IsAbstract) || missing.Assembly == typeof(object).Assembly);
        }

        /// <summary>The type that Unity found nothing to build for, if the error names one.</summary>
        private static Type Missing(Exception ex)
        {
            var match = Regex.Match(ex.Message.Split('\n')[0], @"for type (.+)\.$");
            return match.Success
                ? AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(match.Groups[1].Value.Trim())).FirstOrDefault(t => t != null)
                : null;
        }

        /// <summary>
        /// Mocks of what the program's bootstrapper and the other modules of its catalog register,
        /// where nothing stands for them yet.
        /// </summary>
        private void RegisterTheProgramsOtherServices(Type moduleType)
        {
            var program = Locate(_program);
            List<TypeReference> modules;
            using (var assembly = AssemblyDefinition.ReadAssembly(program))
            {
                modules = assembly.MainModule.GetType(_bootstrapper).Methods.Single(m => m.Name == "CreateModuleCatalog").Body.Instructions
                    .Where(i => i.OpCode == OpCodes.Ldtoken).Select(i => (TypeReference)i.Operand).ToList();
            }
            var types = RegisteredTypes(program, _bootstrapper);
            foreach (var module in modules.Where(m => m.FullName != moduleType.FullName))
            {
                types.AddRange(RegisteredTypes(Locate(module.Scope.Name + ".dll"), module.FullName));
            }
            MockWhereMissing(types);
        }

        private void MockWhereMissing(IEnumerable<Type> types)
        {
            foreach (var type in types.Where(t => t.IsInterface && t.IsVisible && !_container.IsRegistered(t, null)).Distinct().ToList())
            {
                // Mono may refuse the first proxy of an interface that names a WPF type and make
                // the second, so each is tried twice.
                var instance = MockOf(type) ?? MockOf(type);
                if (instance == null)
                    _wpfBound.Add(type);
                else
                    _container.RegisterInstance(type, null, instance, null);
            }
        }

        private static object MockOf(Type type)
        {
            try
            {
                var mock = (Mock)Activator.CreateInstance(typeof(Mock<>).MakeGenericType(type));
                mock.DefaultValue = DefaultValue.Mock;
                return mock.Object;
            }
            catch (Exception ex) when (NeedsWpf(ex))
            {
                return null;
            }
        }

        /// <summary>A built assembly: beside the tests, or in the output of the project that builds it.</summary>
        private static string Locate(string file)
        {
            var own = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file);
            return File.Exists(own)
                ? own
                : Directory.GetDirectories(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", ".."))
                    .Select(d => Path.Combine(d, "release", file)).First(File.Exists);
        }

        /// <summary>
        /// The types that the named class (with its bases in its assembly and its nested classes)
        /// registers in the container: the first type argument of each RegisterType and
        /// RegisterInstance call in its code.
        /// </summary>
        private static List<Type> RegisteredTypes(string assemblyPath, string typeName)
        {
            using (var assembly = AssemblyDefinition.ReadAssembly(assemblyPath))
            {
                var classes = new List<TypeDefinition>();
                for (var type = assembly.MainModule.GetType(typeName); type != null; type = type.BaseType == null ? null : assembly.MainModule.GetType(type.BaseType.FullName))
                {
                    classes.Add(type);
                    classes.AddRange(type.NestedTypes);
                }
                return classes.SelectMany(t => t.Methods)
                    .Where(m => m.HasBody)
                    .SelectMany(m => m.Body.Instructions)
                    .Select(i => i.Operand as GenericInstanceMethod)
                    .Where(m => m != null && (m.Name == "RegisterType" || m.Name == "RegisterInstance"))
                    .Select(m => ToType(m.GenericArguments[0], assembly.Name.Name))
                    .Where(t => t != null)
                    .ToList();
            }
        }

        /// <summary>
        /// The RegisterType&lt;TFrom, TTo&gt; calls in the named methods of the module's class, read
        /// from its built code (a WPF type among them fails as WPF's when resolved); the lifetime is
        /// left out, and a call that hands in an InjectionConstructor (values of the caller's) is
        /// left out too: its service then stands as a mock.
        /// </summary>
        private static List<KeyValuePair<Type, Type>> RegisteredPairs(Type moduleType, string[] methods)
        {
            var pairs = new List<KeyValuePair<Type, Type>>();
            using (var assembly = AssemblyDefinition.ReadAssembly(moduleType.Assembly.Location))
            {
                foreach (var method in assembly.MainModule.GetType(moduleType.FullName).Methods.Where(m => m.HasBody && methods.Contains(m.Name)))
                {
                    var injected = false;
                    foreach (var called in method.Body.Instructions.Select(i => i.Operand as MethodReference).Where(m => m != null))
                    {
                        injected |= called.DeclaringType.Name == "InjectionConstructor";
                        var register = called as GenericInstanceMethod;
                        if (register == null || register.Name != "RegisterType")
                            continue;
                        if (!injected && register.GenericArguments.Count == 2)
                            pairs.Add(new KeyValuePair<Type, Type>(ToType(register.GenericArguments[0], assembly.Name.Name), ToType(register.GenericArguments[1], assembly.Name.Name)));
                        injected = false;
                    }
                }
            }
            return pairs.Where(p => p.Key != null && p.Value != null).ToList();
        }

        private static Type ToType(TypeReference type, string assemblyName)
        {
            var generic = type as GenericInstanceType;
            var element = generic == null ? type : generic.ElementType;
            var result = Type.GetType(element.FullName.Replace('/', '+') + ", " + (element.Scope is AssemblyNameReference name ? name.Name : assemblyName));
            if (result == null || generic == null)
                return result;
            var arguments = generic.GenericArguments.Select(a => ToType(a, assemblyName)).ToArray();
            return arguments.Contains(null) ? null : result.MakeGenericType(arguments);
        }

        /// <summary>The registrations every program's bootstrapper makes (BaseBootstrapper's own).</summary>
        private class SharedRegistrations : BaseBootstrapper
        {
            public SharedRegistrations() : base("LANBEREL")
            {
            }

            public void Configure(IUnityContainer container)
            {
                Container = container;
                Logger = new TextLogger(TextWriter.Null);
                ModuleCatalog = new ModuleCatalog();
                ConfigureContainer();
            }

            protected override DependencyObject CreateShell()
            {
                return null;
            }
        }

        /// <summary>The registrations of Prism's own bootstrapper, which the admin program's extends.</summary>
        private class PrismRegistrations : UnityBootstrapper
        {
            public void Configure(IUnityContainer container)
            {
                Container = container;
                Logger = new TextLogger(TextWriter.Null);
                ModuleCatalog = new ModuleCatalog();
                ConfigureContainer();
            }

            protected override DependencyObject CreateShell()
            {
                return null;
            }
        }

        /// <summary>
        /// The Unity replacement, recording what is registered; kept types keep the test's instance.
        /// </summary>
        private class RecordingContainer : IUnityContainer
        {
            private readonly UnityContainer _inner = new UnityContainer();

            public readonly List<KeyValuePair<Type, string>> Registered = new List<KeyValuePair<Type, string>>();

            public readonly HashSet<Type> Kept = new HashSet<Type>();

            public RecordingContainer()
            {
                _inner.RegisterInstance(typeof(IUnityContainer), null, this, null);
            }

            public IUnityContainer RegisterType(Type from, Type to, string name, LifetimeManager lifetimeManager, params InjectionMember[] injectionMembers)
            {
                if (!Kept.Contains(from ?? to))
                {
                    Registered.Add(new KeyValuePair<Type, string>(from ?? to, name));
                    _inner.RegisterType(from, to, name, lifetimeManager, injectionMembers);
                }
                return this;
            }

            public IUnityContainer RegisterInstance(Type t, string name, object instance, LifetimeManager lifetime)
            {
                if (!Kept.Contains(t))
                {
                    _inner.RegisterInstance(t, name, instance, lifetime);
                }
                return this;
            }

            public object Resolve(Type t, string name, params ResolverOverride[] resolverOverrides)
            {
                return _inner.Resolve(t, name, resolverOverrides);
            }

            public IEnumerable<object> ResolveAll(Type t, params ResolverOverride[] resolverOverrides)
            {
                return _inner.ResolveAll(t, resolverOverrides);
            }

            public bool IsRegistered(Type t, string name)
            {
                return _inner.IsRegistered(t, name);
            }

            public void Dispose()
            {
            }
        }
    }
}
