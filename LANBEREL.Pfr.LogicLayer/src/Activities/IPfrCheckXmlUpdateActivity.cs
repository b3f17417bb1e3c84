/*
 * Activity contract with two progress-reporting operations, Runin, which returns UpdateInfoEx, and
 * Update, plus read-only IsExistCheckXml, UpdateIsOn and Version.
 */
using TORDALOR.UpdateServiceProxy.Common;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;

namespace LANBEREL.Pfr.LogicLayer.Activities
{
    public interface IPfrCheckXmlUpdateActivity : IActivity
    {
        UpdateInfoEx Runin(IProgressReport progress);
        bool IsExistCheckXml { get; }
        bool UpdateIsOn { get; }
        string Version { get; }
        void Update(IProgressReport progress);
    }
}
