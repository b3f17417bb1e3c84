/*
 * Assembles one composite specification from a PFRSpecificationsSet and wraps it in a
 * BySpecificationValidator, which the caller then runs against a package. The check mode both goes
 * into the set and decides which specifications join the chain.
 */
using System;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.BySpecification.PackSpecifications;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Enums;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Validators;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Validators.BySpecification;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Service
{
    public class PackValidationService : IPackValidationService
    {
        public PackValidationService()
        {
        }

        public IPackValidator GetValidator(string abonentRegNum, CheckerMode mode, Func<string, UserDialogResult> userDialog, Action<string> errorHandler)
        {
            var Specifications = new PFRSpecificationsSet(abonentRegNum, mode, userDialog);
            // A package passes when HaveCorrections holds or the whole And chain holds. The first
            // Condition drops ReferToCurrentAbonent when the mode contains Test, and the second
            // drops ADV62SendWithRSV and RSV2WithAdvFor2010 when it contains RsvAdvSeparately.
            // Each Condition receives the chain built so far, so its position fixes where the
            // extra checks sit in the sequence.
            var PackValidation = Specifications.HaveCorrections.Or(
                    Specifications.FilesMoreThanZero.And(Specifications.HaveDistinctNames).And(Specifications.ReferToSameYear).Condition(
                        s => mode.Contains(CheckerMode.Test) ? s : s.And(Specifications.ReferToCurrentAbonent)
                    ).And(Specifications.CorrectSendRSV1_2014).And(Specifications.ConsistentFilesCombination).And(Specifications.CorrectSendRSV2).And(Specifications.CorrectUseAdv62AndSZV64)
                    .And(Specifications.SingleOrEmptyADV10_11).And(Specifications.SingleOrEmptyAdv6_2_3).And(Specifications.SingleOrEmptyRsv)
                    .And(Specifications.CorrectSendRSV1)
                    .Condition(
                        s => mode.Contains(CheckerMode.RsvAdvSeparately) ? s : s.And(Specifications.ADV62SendWithRSV).And(Specifications.RSV2WithAdvFor2010))
                    .And(Specifications.CorrectSendSZV63)
                    .And(Specifications.CorrectSendSZV64).And(Specifications.NeedSingleSend)
            );
            // errorHandler is only stored here; Validate invokes it later when a check throws.
            return new BySpecificationValidator(PackValidation, errorHandler);
        }
    }

}
