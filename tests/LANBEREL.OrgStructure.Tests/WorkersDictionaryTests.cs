/*
 * Tests WorkersDictionary over fakes joined by NewDictionary, which builds a fresh dictionary on
 * each call over the same shared fakes. Workers serves as the worker repository: Stored seeds what
 * queries return, Saved records writes, and both Save and Query fail the test unless a unit of
 * work is current. Units is both the factory and the unit for OrgStructureUoWService, so its
 * counters add up across every scope. Fias counts region and street lookups, and Resources reads
 * the demo flag through a delegate. The dictionary service keeps its files in a temporary folder
 * that Dispose removes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FiasProxy;
using FiasProxy.Entities;
using LANBEREL.DictionaryRepository;
using LANBEREL.OrgStructure.DAL;
using LANBEREL.OrgStructure.DAL.Builders;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.OrgStructure.DAL.Implementation;
using LANBEREL.OrgStructure.DAL.Repositories;
using LANBEREL.OrgStructureInteraction;
using LANBEREL.OrgStructureInteraction.Builders;
using LANBEREL.OrgStructureInteraction.Entities;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Specifications;
using Xunit;

namespace LANBEREL.OrgStructure.Tests
{
    /// <summary>
    /// The workers directory over the org structure store: the store's repositories are replaced by
    /// an in-memory one that makes its entities through the store's own repository; the units of
    /// work are those of the store's scope service, over a unit that counts its commits.
    /// </summary>
    public class WorkersDictionaryTests : IDisposable
    {
        private readonly string _store = Path.Combine(Path.GetTempPath(), "orgstructure-" + Guid.NewGuid().ToString("N"));
        private readonly Workers _workers = new Workers();
        private readonly Units _units = new Units();
        private readonly Fias _fias = new Fias();
        /// <summary>
        /// Read through the delegate given to Resources at every access, so changing it also
        /// affects dictionaries already built.
        /// </summary>
        private bool _demo;

        public WorkersDictionaryTests()
        {
            Directory.CreateDirectory(_store);
        }

        public void Dispose()
        {
            Directory.Delete(_store, true);
        }

        private WorkersDictionary NewDictionary()
        {
            // Each new dictionary shares the same fakes, so counters and lists keep adding up
            // within a test.
            return new WorkersDictionary(new Facade(_workers), new OrgStructureUoWService(_units), new WorkerInfoBuilder(), null,
                new SerializableDictionaryService(new DictionariesRepository(_store)), _fias, new Resources(() => _demo), new WorkerPartBuilder());
        }

        private static IWorker NewWorker(string lastName)
        {
            // Built by the real store's builder, so the worker is the store's entity type. The
            // identifier is set here because Query matches on it.
            var worker = new OrgStructureDalFacade().Repositories.WorkerRepository.CreateNew().ForFIO("Иван", lastName, "Петрович").Done();
            worker.Identifier = Guid.NewGuid();
            return worker;
        }

        [Fact]
        public void ANewWorkerIsBuiltFromTheInfoAndSavedInACommittedScope()
        {
            var company = new LANBEREL.Infrastructure.DAL.Entities.ProxyCompanyEntity((string)null) { Identifier = Guid.NewGuid() };
            var info = new WorkerInfo
            {
                LastName = "Сидоров", FirstName = "Иван", SNILS = "12345678901", Gender = Gender.Male,
                IdDoc_DocumentType = "Паспорт гражданина РФ", IdDoc_SeriesPart1 = "45", IdDoc_SerialNumber = "123456",
                RegAdr_Postcode = "101000", RegAdr_City = "Москва", RegAdr_Street = "Тверская"
            };

            // AddNewWorker returns the new worker's identifier, which is checked against the saved
            // entity below.
            var identifier = NewDictionary().AddNewWorker(info, company);

            var saved = Assert.Single(_workers.Saved);
            Assert.Equal(identifier, saved.Identifier);
            Assert.Equal(company.Identifier.ToString(), saved.RelatedCompanyIdentifier);
            // The eleven plain digits are stored formatted as three groups of three and then two:
            // 12345678901 becomes 123-456-789 01.
            Assert.Equal("123-456-789 01", saved.SNILS);
            Assert.Equal("Паспорт гражданина РФ", saved.IdentityDocument.DocumentType);
            // The filled registration fields give a Russian address with its street.
            Assert.Equal(AddressType.RU, saved.RegistrationAddress.AddressType);
            Assert.Equal("Тверская", saved.RegistrationAddress.Street);
            // The save ran inside one scope that committed once.
            Assert.Equal(1, _units.Commits);
        }

        [Fact]
        public void WithoutADocumentTypeOrPostcodeTheWorkersPartsAreKeptAndAnOddOrMissingSnilsIsStoredAsGiven()
        {
            var worker = NewWorker("Сидоров");
            var document = new WorkerPartBuilder().GetIIdentityDocumentEntity();
            worker.IdentityDocument = document;
            _workers.Stored.Add(worker);

            // The info has no document type and no postcode, and its SNILS is already in the
            // formatted form.
            NewDictionary().UpdateWorker(new WorkerInfo { Identifier = worker.Identifier.ToString(), LastName = "Иванов", SNILS = "123-456-789 01" });

            Assert.Same(worker, Assert.Single(_workers.Saved));
            Assert.Equal("Иванов", worker.LastName);
            Assert.Equal("123-456-789 01", worker.SNILS);
            // Without a document type the worker's existing document is kept as the same instance.
            // Without a postcode no registration address is made.
            Assert.Same(document, worker.IdentityDocument);
            Assert.Null(worker.RegistrationAddress);
            Assert.Equal(1, _units.Commits);

            NewDictionary().UpdateWorker(new WorkerInfo { Identifier = worker.Identifier.ToString(), LastName = "Иванов" });
            // Leaving SNILS out of the info clears the stored value, and each update commits its
            // own scope.
            Assert.Null(worker.SNILS);
            Assert.Equal(2, _units.Commits);
        }

        [Fact]
        public void AnUnknownWorkerIsNotUpdatedAndNothingIsCommitted()
        {
            // No stored worker has this identifier, so the update ends in a
            // NullReferenceException.
            Assert.Throws<NullReferenceException>(() => NewDictionary().UpdateWorker(new WorkerInfo { Identifier = Guid.NewGuid().ToString(), SNILS = "1" }));

            Assert.Empty(_workers.Saved);
            Assert.Equal(0, _units.Commits);
            // The failing scope was disposed once without a commit, and nothing was saved.
            Assert.Equal(1, _units.Disposed);
        }

        [Fact]
        public void TheShortInfoOfACompanysWorkersIsReadByItsInnAndAnInnIsRequired()
        {
            var worker = NewWorker("Сидоров");
            worker.SNILS = "123-456-789 01";
            _workers.Stored.Add(worker);
            var dictionary = NewDictionary();

            var info = Assert.Single(dictionary.GetWorkersShortInfo("7701234567"));

            // The INN goes to the repository as the query's single company INN.
            Assert.Equal(new[] { "7701234567" }, _workers.LastQuery.ForCompanyInns);
            Assert.Equal(worker.Identifier.ToString(), info.Identifier);
            Assert.Equal("Сидоров", info.LastName);
            Assert.Null(info.Post);
            // A null INN is refused with exactly Exception.
            Assert.Throws<Exception>(() => dictionary.GetWorkersShortInfo(null));
        }

        [Fact]
        public void ReadWorkersGetTheKladrCodesOfTheirAddressesAndTheCodesOfTheirDocumentAndCitizenship()
        {
            // The region is matched by its RegionCode to the address Region 77, and the street is
            // matched by name under that region.
            var region = new AddressObject { Identifier = Guid.NewGuid(), Name = "Москва", RegionCode = "77", KladrCode = "7700000000000" };
            var street = new AddressObject { Identifier = Guid.NewGuid(), Name = "Тверская", KladrCode = "77000000000287700" };
            _fias.Regions.Add(region);
            _fias.Streets[region.Identifier] = new List<AddressObject> { street };
            var worker = NewWorker("Сидоров");
            worker.Citizenship = "РОССИЯ";
            worker.RealAddress = Address("77", "Тверская", "5");
            worker.RegistrationAddress = Address("77", "Тверская", "7");
            _workers.Stored.Add(worker);

            var info = Assert.Single(NewDictionary().GetWorkersInfo(new WorkersDictionaryQueryParam { Snils = "123-456-789 01" }));

            Assert.Equal("123-456-789 01", _workers.LastQuery.Snils);
            Assert.Equal(street.KladrCode, info.RealAdr_KladrCode);
            Assert.Equal(street.KladrCode, info.RegAdr_KladrCode);
            // Both addresses share the region and street, yet the streets are fetched only once.
            Assert.Equal(1, _fias.StreetLookups);
            Assert.Equal("643", info.CitizenshipCode);
            // The worker has no identity document, so there is no document type code.
            Assert.Null(info.IdDoc_DocumentTypeCode);
            // Reading also saved the worker once.
            Assert.Same(worker, Assert.Single(_workers.Saved));
        }

        [Fact]
        public void InDemoModeAndOutsideRussiaNoKladrCodeIsLookedUp()
        {
            var worker = NewWorker("Сидоров");
            worker.RealAddress = Address("77", "Тверская", "5");
            worker.RegistrationAddress = Address("77", "Тверская", "5");
            worker.RegistrationAddress.Country = "Казахстан";
            _workers.Stored.Add(worker);
            _demo = true;

            NewDictionary().GetWorkersInfo(new WorkersDictionaryQueryParam());

            // In demo mode no region is fetched and nothing is saved.
            Assert.Equal(0, _fias.RegionLookups);
            Assert.Empty(_workers.Saved);
            _demo = false;

            NewDictionary().GetWorkersInfo(new WorkersDictionaryQueryParam());

            // Outside demo mode the regions are fetched once. With no regions seeded and the
            // registration address abroad, its KLADR code stays null.
            Assert.Equal(1, _fias.RegionLookups);
            Assert.Null(worker.RegistrationAddress.KladrCode);
        }

        /// <summary>
        /// Builds a Russian-type address in the country Россия. The region is the code that the
        /// region lookup matches against RegionCode.
        /// </summary>
        private static IAddress Address(string region, string street, string house)
        {
            var address = new WorkerPartBuilder().GetAddressEntity(AddressType.RU);
            address.Country = "Россия";
            address.Region = region;
            address.Street = street;
            address.House = house;
            return address;
        }

        /// <summary>
        /// Exposes only the worker repository. The post and division repositories throw, so any use
        /// of them fails the test.
        /// </summary>
        private class Facade : IOrgStructureDalFacade, IRepositorySet
        {
            private readonly Workers _workers;

            public Facade(Workers workers)
            {
                _workers = workers;
            }

            public IRepositorySet Repositories { get { return this; } }
            public IPostRepository PostRepository { get { throw new NotSupportedException(); } }
            public IDivisionRepository DivisionRepository { get { throw new NotSupportedException(); } }
            public IWorkerRepository WorkerRepository { get { return _workers; } }
        }

        private class Workers : IWorkerRepository
        {
            public readonly List<IWorker> Stored = new List<IWorker>();
            public readonly List<IWorker> Saved = new List<IWorker>();
            public WorkerQueryParam LastQuery;

            public IWorkerBuilder CreateNew()
            {
                // Entities come from the real store's builder, so they are of its own type.
                return new OrgStructureDalFacade().Repositories.WorkerRepository.CreateNew();
            }

            public void Save(IWorker entity)
            {
                // Fails the test when a save happens outside a unit of work.
                Assert.NotNull(LANBEREL.UnitOfWork.UnitOfWork.Current);
                Saved.Add(entity);
            }

            public IEnumerable<IWorker> Query(WorkerQueryParam query)
            {
                Assert.NotNull(LANBEREL.UnitOfWork.UnitOfWork.Current);
                LastQuery = query;
                var ids = query.WorkerIdentifiers;
                // A null WorkerIdentifiers returns every stored worker; otherwise identifiers are
                // compared as strings.
                return Stored.Where(w => ids == null || ids.Contains(w.Identifier.ToString())).ToList();
            }

            public IEnumerable<IWorker> Query(WorkerQueryParam query, params IInclude<IWorker>[] includes) { return Query(query); }
            public void Delete(IWorker entity) { throw new NotSupportedException(); }
            public IEnumerable<IWorker> Query(ISpecification<IWorker> specification) { throw new NotSupportedException(); }
            public IWorker Reload(IWorker entity, params IInclude<IWorker>[] includes) { throw new NotSupportedException(); }
            public void Refresh(IWorker entity) { throw new NotSupportedException(); }
            public long QueryCount(WorkerQueryParam query) { throw new NotSupportedException(); }
            public bool QueryExists(WorkerQueryParam query) { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Create hands out this same object, so every scope commits and disposes through the one
        /// pair of counters.
        /// </summary>
        private class Units : IOrgStructureUoWFactory, IUnitOfWork
        {
            public int Commits;
            public int Disposed;

            public IUnitOfWork Create() { return this; }
            public void Commit() { Commits++; }
            public void Dispose() { Disposed++; }
        }

        private class Fias : IFiasRepository
        {
            public readonly List<AddressObject> Regions = new List<AddressObject>();
            public readonly Dictionary<Guid, List<AddressObject>> Streets = new Dictionary<Guid, List<AddressObject>>();
            public int RegionLookups;
            public int StreetLookups;

            public IEnumerable<AddressObject> GetRegions() { RegionLookups++; return Regions; }
            /// <summary>
            /// Indexes the dictionary directly, so asking for the streets of a parent that was not
            /// seeded throws KeyNotFoundException.
            /// </summary>
            public IEnumerable<AddressObject> GetStreets(Guid parentIdentifier) { StreetLookups++; return Streets[parentIdentifier]; }
            public IEnumerable<AddressObject> GetDistricts(Guid parentIdentifier) { throw new NotSupportedException(); }
            public IEnumerable<AddressObject> GetCities(Guid parentIdentifier) { throw new NotSupportedException(); }
            public IEnumerable<AddressObject> GetLocalities(Guid parentIdentifier) { throw new NotSupportedException(); }
            public IEnumerable<AddressObject> GetPlanningStructure(Guid parentIdentifier) { throw new NotSupportedException(); }
            public IEnumerable<AddressObject> GetIntracityArea(Guid parentIdentifier) { throw new NotSupportedException(); }
            public IEnumerable<Stead> GetSteads(Guid parentIdentifier) { throw new NotSupportedException(); }
            public IEnumerable<House> GetHouses(Guid parentIdentifier) { throw new NotSupportedException(); }
        }

        private class Resources : IVariableResources
        {
            private readonly Func<bool> _demo;

            public Resources(Func<bool> demo) { _demo = demo; }

            /// <summary>
            /// Only the demo flag is used; the other members throw.
            /// </summary>
            public bool IsDemoMode { get { return _demo(); } }
            public IEnumerable<Uri> VariableStylesUriCollection { get { throw new NotSupportedException(); } }
            public string ProductName { get { throw new NotSupportedException(); } }
            public string ProductVersion { get { throw new NotSupportedException(); } }
            public string ApplicationRootDirectory { get { throw new NotSupportedException(); } }
            public string CriticalVersionName { get { throw new NotSupportedException(); } }
            public string XTaxSystem { get { throw new NotSupportedException(); } }
        }
    }
}
