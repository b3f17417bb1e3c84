/*
 * Maps tax parameters between ITaxParams and the TaxParam storage row. Each of the three tax-type
 * lists is folded into one int by summing its enum values. On the way back, GetList turns that int
 * into a list, keeping the members that EnumExtensions reports as contained in the stored value.
 * The owning company is linked by looking up its Guid, as a string, among the data context's
 * companies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Infrastructure.DAL.Implimentation.Mappers
{
    internal class TaxParamsMapper : LinqToSqlMapper<ITaxParams, TaxParam, InfrastructureDataContext>
    {
        private IEnumerable<Company> _compamiesTable;
        public TaxParamsMapper(InfrastructureDataContext context) : base(context)
        {
            // AsEnumerable makes the later FirstOrDefault run as an in-memory filter over the
            // enumerated Companies, not as a translated query.
            _compamiesTable = DataContext.Companies.AsEnumerable();
        }

        public override void MapBusinesToStorage(ITaxParams bEntity, TaxParam sEntity)
        {
            sEntity.TaxationSystem = GetIntFromEnum(bEntity.TaxSystemTypes);
            sEntity.NDS = GetIntFromEnum(bEntity.NDSTaxesTypes);
            sEntity.OtherTaxes = GetIntFromEnum(bEntity.OtherTaxesTypes);
            sEntity.Identifier = bEntity.Identifier.ToString();
            // Matching uses string equality, so stored identifiers must be in the same format that
            // Guid.ToString() produces. If nothing matches, Company is set to null.
            var company = _compamiesTable.FirstOrDefault(c => c.Identifier == bEntity.CompanyIdentifier.ToString());
            sEntity.Company = company;
        }

        public override void MapStorageToBusines(TaxParam sEntity, ITaxParams bEntity)
        {
            bEntity.TaxSystemTypes = GetList<Repository.Enums.TaxationSystemEnum>(() => (Repository.Enums.TaxationSystemEnum)sEntity.TaxationSystem);
            bEntity.OtherTaxesTypes = GetList<Repository.Enums.OtherTaxesEnum>(() => (Repository.Enums.OtherTaxesEnum)sEntity.OtherTaxes);
            bEntity.NDSTaxesTypes = GetList<Enums.NDSEnum>(() => (Enums.NDSEnum)sEntity.NDS);
            bEntity.Identifier = new System.Guid(sEntity.Identifier);
            // Throws a NullReferenceException if the row has no Company.
            bEntity.CompanyIdentifier = new Guid(sEntity.Company.Identifier);
        }

        public override ITaxParams MapStorageToBusines(TaxParam sEntity)
        {
            TaxParamsEntity entity = new TaxParamsEntity();
            MapStorageToBusines(sEntity, entity);
            return entity;
        }

        private List<T> GetList<T>(Func<T> func) where T : struct
        {
            List<T> list = new List<T>();
            T value = func();

            foreach (T current in EnumExtensions.ConvertToList<T>(value))
            {
                if (EnumExtensions.Contains<T>(value, current))
                {
                    list.Add(current);
                }
            }
            return list;


        }

        /// <summary>
        /// Adds the enum values as ints: a list holding 1 and 4 gives 5, an empty list gives 0, and
        /// a repeated value counts twice.
        /// </summary>
        private int GetIntFromEnum<T>(IEnumerable<T> list)
        {
            int i = 0;
            foreach (var ti in list)
            {
                object boxed = ti;
                i += (int)boxed;
            }

            return i;
        }
    }
}
