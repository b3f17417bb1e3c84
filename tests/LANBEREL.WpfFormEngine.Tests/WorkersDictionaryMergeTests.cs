/*
 * Checks which values two worker-directory merge strategies give to a form's worker parameters. It
 * reaches their non-public types and method by reflection and reads the results back from the
 * parameter catalog that each strategy builds.
 */
using System;
using LANBEREL.OrgStructureInteraction.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Collections;
using LANBEREL.WpfFormEngine.Services;
using Xunit;
using Params = LANBEREL.FormInfrastructure.FormParams.FormParams.WorkerDictionaryParams;

namespace LANBEREL.WpfFormEngine.Tests
{
    /// <summary>
    /// The values that a report's worker section gets from the workers directory.
    /// </summary>
    public class WorkersDictionaryMergeTests
    {
        private static IParamsCatalog<object> Catalog(string strategy, IWorkerInfo worker)
        {
            // Looks up the strategy by its full name in the assembly that holds IValidateFabric.
            // It creates the instance even through a non-public parameterless constructor, then
            // calls the non-public instance ConfigureParamsCatalog with the worker. A wrong name
            // makes GetType return null, and the call then throws.
            var type = typeof(IValidateFabric).Assembly.GetType("LANBEREL.WpfFormEngine.Services.WorkersDictionaryMerge." + strategy);
            return (IParamsCatalog<object>)type.GetMethod("ConfigureParamsCatalog", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(Activator.CreateInstance(type, true), new object[] { worker });
        }

        [Fact]
        public void Insurance_contributions_form_codes_male_as_1_and_female_as_2()
        {
            Assert.Equal("1", Catalog("RASCHSVMergeStrategy", new WorkerInfo { Gender = Gender.Male }).GetParameter(Params.Inn_Gender));
            Assert.Equal("2", Catalog("RASCHSVMergeStrategy", new WorkerInfo { Gender = Gender.Female }).GetParameter(Params.Inn_Gender));
        }

        [Fact]
        public void Income_tax_form_joins_the_series_and_number_of_a_passport()
        {
            // Series parts 45 and 01 and number 123456 are expected joined with no separators,
            // giving 4501123456.
            var worker = new WorkerInfo { IdDoc_DocumentType = "Паспорт гражданина Российской Федерации", IdDoc_SeriesPart1 = "45", IdDoc_SeriesPart2 = "01", IdDoc_SerialNumber = "123456" };

            Assert.Equal("4501123456", Catalog("NDFL2MergeStrategy", worker).GetParameter(Params.IdDocSeriesAndNumber));
        }
    }
}
