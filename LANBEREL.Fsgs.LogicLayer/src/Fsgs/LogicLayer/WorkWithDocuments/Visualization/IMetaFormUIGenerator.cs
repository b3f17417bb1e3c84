/*
 * Builds a UI of type T for a meta form and a statistical report under a view mode, with a catalog
 * of title parameters keyed by ReportTitleAttributes.
 */
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities;
using LANBEREL.Utility.Collections;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Enums;
using LANBEREL.FormInfrastructure;
using System.Windows;
using System.Windows.Controls;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization
{
    public interface IMetaFormUIGenerator<T> where T : class
    {
        T BuildUI(IMetaForm metaForm, IStatisticalReport statReport, ViewMode viewMode, IParamsCatalog<ReportTitleAttributes> paramsCatalog);
    }
}
