/*
 * Builds the specification objects that judge a package, given as a sequence of IDocumentInfo,
 * before it is sent. Every getter constructs a fresh instance on each read and passes along
 * whichever of the abonent registration number, check mode and user dialog callback that
 * specification takes, so the set keeps no specification state of its own. CheckMode and
 * UserDialog are read at access time, so changing them affects only specifications obtained
 * afterwards, while the abonent number is fixed at construction.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Enums;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.BySpecification.PackSpecifications
{
    public class PFRSpecificationsSet
    {
        /// <summary>
        /// Stores the arguments without checking them, so a null userDialog is handed unchanged to
        /// every dialog-taking specification built later.
        /// </summary>
        public PFRSpecificationsSet(string abRegNumber, CheckerMode mode, Func<string, UserDialogResult> userDialog)
        {
            AbonentRegNumber = abRegNumber;
            CheckMode = mode;
            UserDialog = userDialog;
        }
        /// <summary>
        /// The setter is private and only the constructor assigns it, so ReferToCurrentAbonent,
        /// ADV62SendWithRSV and RSV2WithAdvFor2010 always receive the value given here.
        /// </summary>
        public string AbonentRegNumber { get; private set; }
        public CheckerMode CheckMode { get; set; }
        public Func<string, UserDialogResult> UserDialog { get; set; }
        
        /// <summary>
        /// A new ADV62SendWithRSV is created on each read, so two reads yield two separate objects;
        /// every getter below follows the same pattern.
        /// </summary>
        public ISpecification<IEnumerable<IDocumentInfo>> ADV62SendWithRSV
        {
            get { return (new ADV62SendWithRSV(AbonentRegNumber, UserDialog)); }
        }
        public ISpecification<IEnumerable<IDocumentInfo>> RSV2WithAdvFor2010
        {
            get { return (new RSV2WithAdvFor2010(AbonentRegNumber, UserDialog)); }
        }
        public ISpecification<IEnumerable<IDocumentInfo>> ConsistentFilesCombination
        {
            get { return (new ConsistentFilesCombination(CheckMode, UserDialog)); }
        }
        public ISpecification<IEnumerable<IDocumentInfo>> CorrectSendRSV1
        {
            get { return (new CorrectSendRSV1(UserDialog)); }
        }
        public ISpecification<IEnumerable<IDocumentInfo>> CorrectSendRSV2
        {
            get { return (new CorrectSendRSV2(UserDialog)); }
        }
        public ISpecification<IEnumerable<IDocumentInfo>> CorrectSendSZV63
        {
            get { return (new CorrectSendSZV63(UserDialog)); }
        }
        public ISpecification<IEnumerable<IDocumentInfo>> CorrectSendSZV64
        {
            get { return (new CorrectSendSZV64(UserDialog)); }
        }
        public ISpecification<IEnumerable<IDocumentInfo>> CorrectUseAdv62AndSZV6
        {
            get { return (new CorrectUseAdv62AndSZV6(UserDialog)); }
        }
        /// <summary>
        /// This getter and the other parameterless ones below do not depend on the number, mode or
        /// dialog held by the set.
        /// </summary>
        public ISpecification<IEnumerable<IDocumentInfo>> FilesMoreThanZero
        {
            get { return (new FilesMoreThanZero()); }
        }
        public ISpecification<IEnumerable<IDocumentInfo>> HaveCorrections
        {
            get { return (new HaveCorrections()); }
        }
        public ISpecification<IEnumerable<IDocumentInfo>> HaveDistinctNames
        {
            get { return (new HaveDistinctNames()); }
        }
        public ISpecification<IEnumerable<IDocumentInfo>> NeedSingleSend
        {
            get { return (new NeedSingleSend()); }
        }
        public ISpecification<IEnumerable<IDocumentInfo>> ReferToCurrentAbonent
        {
            get { return (new ReferToCurrentAbonent(AbonentRegNumber)); }
        }
        public ISpecification<IEnumerable<IDocumentInfo>> ReferToSameYear
        {
            get { return (new ReferToSameYear()); }
        }
        /// <summary>
        /// Receives CheckMode as it stands at the moment of the read, like
        /// ConsistentFilesCombination does.
        /// </summary>
        public ISpecification<IEnumerable<IDocumentInfo>> SameRegNumber
        {
            get { return (new SameRegNumber(CheckMode)); }
        }
        public ISpecification<IEnumerable<IDocumentInfo>> SingleOrEmptyADV10_11
        {
            get { return (new SingleOrEmptyADV10_11()); }
        }
        public ISpecification<IEnumerable<IDocumentInfo>> SingleOrEmptyAdv6_2_3
        {
            get { return (new SingleOrEmptyAdv6_2_3()); }
        }
        public ISpecification<IEnumerable<IDocumentInfo>> SingleOrEmptyRsv
        {
            get { return (new SingleOrEmptyRsv()); }
        }

        public ISpecification<IEnumerable<IDocumentInfo>> CorrectUseAdv62AndSZV64
        {
            get { return (new CorrectUseAdv62AndSZV64(UserDialog)); }
        }
        /// <summary>
        /// The property name says 2014, but it builds CorrectSendRSV1_2014_15, which receives only
        /// the dialog callback.
        /// </summary>
        public ISpecification<IEnumerable<IDocumentInfo>> CorrectSendRSV1_2014
        {
            get { return (new CorrectSendRSV1_2014_15(UserDialog)); }
        }
    }
}
