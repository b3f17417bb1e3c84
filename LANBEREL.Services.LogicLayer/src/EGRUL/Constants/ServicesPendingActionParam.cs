/*
 * Holds one string constant named UpdateFolder, valued ContractorsUpdateFolder.
 */
namespace LANBEREL.Services.LogicLayer.EGRUL.Constants {
    public class ServicesPendingActionParam {
        public const string UpdateFolder = "ContractorsUpdateFolder";
    }
}
