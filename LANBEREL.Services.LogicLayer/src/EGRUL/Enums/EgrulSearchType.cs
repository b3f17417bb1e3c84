/*
 * Search kinds numbered 0 to 7; None is 7, so default(EgrulSearchType) is ByRequisites, not None.
 */
namespace LANBEREL.Services.LogicLayer.EGRUL.Enums
{
    public enum EgrulSearchType
    {
        ByRequisites = 0,

        ByIndividuals = 1,

        ByName = 2,

        ByRequisitesIP = 3,

        ByFIOIP = 4, 

        WithSignOrg = 5,

        WithSignIp = 6,

        None = 7
    }
}
