/*
 * Runs a fixed list of field-presence rules over one ResponseRow read from a stream and returns
 * one status result per rule. The record's lnState is mapped once to a DisabiltySheetState, and
 * each rule is a switch on that state. The switch decides whether the field must be present, must
 * be absent, may hold anything (Success without reading it), or is skipped (NotChecked). Rules for
 * the medical part of the record use the Error/Success/NotChecked overrides, and rules for the
 * employer part use the ForEmployer variants, which set the result's employer flag. An exception
 * becomes one Error result, and the stream is rewound on every path.
 */
namespace LANBEREL.Pribevio.ControlRelationships.Checks
{
    using LANBEREL.Pribevio.DocumentObjectMode.ELN_2_00;
    using LANBEREL.Pribevio.Repository.Enums;
    using LANBEREL.Pribevio.Repository.Utility;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// A document check with no fields of its own. Each call to Execute builds and returns a fresh
    /// list, so nothing carries over between records. Callers see the rules only through the
    /// returned IControlCheckResult sequence, whose order is the order of the blocks in Execute.
    /// The six result factories at the end are the only places where results are built, apart from
    /// the catch block.
    /// </summary>
    class ELN_2_00_Checks : AbstractDocumentCheck
    {
        /// <summary>
        /// Returns a fully built list rather than a lazy sequence, so every rule has run and the
        /// stream has been rewound before the caller sees any result. With no exception, the list
        /// holds 83 entries in a fixed order: 62 medical-part results followed by 21 employer-part
        /// results, whatever the state. Only statuses and description wording change with the
        /// state. After an exception, it holds the results added so far plus one trailing Error
        /// entry that carries the exception message.
        /// </summary>
        public override IEnumerable<IControlCheckResult> Execute(Stream elnContent)
        {
            // Created outside the try. Results added before an exception therefore survive, and
            // the catch block can append its error entry to the same list that is returned.
            List<IControlCheckResult> results = new List<IControlCheckResult>();
            try
            {
                // Deserialize comes from AbstractDocumentCheck. If reading or parsing fails here,
                // control jumps straight to the catch, and the returned list holds only that one
                // Error entry, with no field results before it.
                ResponseRow eln = Deserialize<ResponseRow>(elnContent);
                // The state is computed once and shared by every rule below. The rules treat
                // OpenFirst, OpenDouble, OpenContinue, OpenContinueDouble and CloseTreat as the
                // medical states and CloseEmployer as the employer state. Any other value goes
                // through each rule's default branch. For such a value, all medical rules give
                // NotChecked and all employer rules give NotCheckedForEmployer.
                DisabiltySheetState dState = DisabiltySheetHelper.GetDisabiltySheetState(eln.lnState);
                // text is a single variable reused by every rule. Each block first assigns its
                // default description, and some cases overwrite it with stricter wording just
                // before adding the result. The description is read at the moment of the factory
                // call, so moving an assignment after an Add would label that result with the
                // wrong wording.
                string text = "Номер ЭЛН должен присутствовать";
                // In the five medical states, a null or empty lnCode gives Error and any other
                // value gives Success. CloseEmployer and unknown states fall to default, so this
                // field is not judged at the employer stage.
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                    case DisabiltySheetState.CloseTreat:
                        // string.IsNullOrEmpty treats null and "" alike, so a missing element and
                        // an empty one both fail. A value made only of spaces is not empty and
                        // passes.
                        results.Add(string.IsNullOrEmpty(eln.lnCode) ? Error(text) : Success(text));
                        break;
                    default:
                        results.Add(NotChecked(text));
                        break;
                }
                // Same shape as the lnCode rule, applied to snils: it must be non-empty in all
                // five medical states and is NotChecked in every other state.
                text = "СНИЛС должен присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                    case DisabiltySheetState.CloseTreat:
                        // Example: a CloseTreat record with snils = "" gives an Error carrying the
                        // description assigned just above. A CloseEmployer record with the same
                        // value gives NotChecked.
                        results.Add(string.IsNullOrEmpty(eln.snils) ? Error(text) : Success(text));
                        break;
                    default:
                        results.Add(NotChecked(text));
                        break;
                }
                // This rule and the next two record Success for every medical state without
                // reading any field, so their outcome depends only on the state. They still add
                // one entry each, which keeps the list length the same for every record.
                text = "Первичный/продолжение должен присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                    case DisabiltySheetState.CloseTreat:
                        results.Add(Success(text));
                        break;
                    default:
                        results.Add(NotChecked(text));
                        break;
                }
                // No field of the record is read here. Success or NotChecked follows from dState
                // alone.
                text = "Дубликат/оригинал должен присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                    case DisabiltySheetState.CloseTreat:
                        results.Add(Success(text));
                        break;
                    default:
                        results.Add(NotChecked(text));
                        break;
                }
                // Like the two rules before it, this gives Success in the medical states whatever
                // the record holds.
                text = "Номер предыдущего ЭЛН может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                    case DisabiltySheetState.CloseTreat:
                        results.Add(Success(text));
                        break;
                    default:
                        results.Add(NotChecked(text));
                        break;
                }
                // lpuName, lpuAddress and lpuOgrn each use the required-field pattern: Error when
                // null or empty in any of the five medical states, NotChecked elsewhere.
                text = "Наименование МО должен присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                    case DisabiltySheetState.CloseTreat:
                        // Each of the three organisation fields is tested on its own, so a record
                        // missing all three gets three separate Error entries, not one.
                        results.Add(string.IsNullOrEmpty(eln.lpuName) ? Error(text) : Success(text));
                        break;
                    default:
                        results.Add(NotChecked(text));
                        break;
                }
                text = "Адрес МО должен присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                    case DisabiltySheetState.CloseTreat:
                        // The address is tested only for emptiness; its content and format are not
                        // examined.
                        results.Add(string.IsNullOrEmpty(eln.lpuAddress) ? Error(text) : Success(text));
                        break;
                    default:
                        results.Add(NotChecked(text));
                        break;
                }
                text = "ОГРН МО должен присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                    case DisabiltySheetState.CloseTreat:
                        // As with the other string fields, only null and "" fail. Any non-empty
                        // text passes, whatever its length or characters.
                        results.Add(string.IsNullOrEmpty(eln.lpuOgrn) ? Error(text) : Success(text));
                        break;
                    default:
                        results.Add(NotChecked(text));
                        break;
                }
                // Although the description demands presence, no issue-date field is read. A record
                // without the date still gets Success in the medical states.
                text = "Дата выдачи ЭЛН должен присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                    case DisabiltySheetState.CloseTreat:
                        results.Add(Success(text));
                        break;
                    default:
                        results.Add(NotChecked(text));
                        break;
                }
                // surname, name and patronymic are each required separately. A record with an
                // empty patronymic gets an Error in every medical state, even when surname and
                // name are filled.
                text = "Фамилия Застрахованного должен присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                    case DisabiltySheetState.CloseTreat:
                        // Example: surname = null in OpenFirst gives Error. surname = "X" gives
                        // Success.
                        results.Add(string.IsNullOrEmpty(eln.surname) ? Error(text) : Success(text));
                        break;
                    default:
                        results.Add(NotChecked(text));
                        break;
                }
                text = "Имя Застрахованного должен присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                    case DisabiltySheetState.CloseTreat:
                        results.Add(string.IsNullOrEmpty(eln.name) ? Error(text) : Success(text));
                        break;
                    default:
                        results.Add(NotChecked(text));
                        break;
                }
                text = "Отчество Застрахованного должен присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                    case DisabiltySheetState.CloseTreat:
                        // patronymic gets the same required-field treatment as surname and name.
                        results.Add(string.IsNullOrEmpty(eln.patronymic) ? Error(text) : Success(text));
                        break;
                    default:
                        results.Add(NotChecked(text));
                        break;
                }
                // The birth-date and gender rules that follow read nothing from the record. In the
                // medical states they always give Success.
                text = "Дата рождения Застрахованного должен присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                    case DisabiltySheetState.CloseTreat:
                        results.Add(Success(text));
                        break;
                    default:
                        results.Add(NotChecked(text));
                        break;
                }
                text = "Пол Застрахованного должен присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                    case DisabiltySheetState.CloseTreat:
                        results.Add(Success(text));
                        break;
                    default:
                        results.Add(NotChecked(text));
                        break;
                }
                // reason1 is the only reason-code field that is required. The additional and
                // changed codes in the next two rules are recorded as Success without being read.
                text = "Причина нетрудоспособности: код должен присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                    case DisabiltySheetState.CloseTreat:
                        results.Add(string.IsNullOrEmpty(eln.reason1) ? Error(text) : Success(text));
                        break;
                    default:
                        results.Add(NotChecked(text));
                        break;
                }
                // Success comes from the state alone. A record with or without this code gets the
                // same result.
                text = "Причина нетрудоспособности: доп код может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                    case DisabiltySheetState.CloseTreat:
                        results.Add(Success(text));
                        break;
                    default:
                        results.Add(NotChecked(text));
                        break;
                }
                text = "Причина нетрудоспособности: код изм может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                    case DisabiltySheetState.CloseTreat:
                        results.Add(Success(text));
                        break;
                    default:
                        results.Add(NotChecked(text));
                        break;
                }
                // Unlike the per-period rules further down, this rule scans all treatPeriods and
                // passes if any entry has a non-empty treatPeriod.treatDoctor. Example: entries
                // whose doctors are null, "" and a name give Success. A null array, an empty
                // array, or entries that all have a null treatPeriod give Error.
                text = "Фамилия и инициалы врача, открывающего ЭЛН должен присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                    case DisabiltySheetState.CloseTreat:
                        // The ?. lets an entry with a null treatPeriod count as having no doctor
                        // instead of throwing. Any() stops at the first entry that satisfies the
                        // predicate.
                        if (eln.treatPeriods == null || !eln.treatPeriods.Any(p => !string.IsNullOrEmpty(p.treatPeriod?.treatDoctor)))
                        {
                            results.Add(Error(text));
                        }
                        else
                        {
                            results.Add(Success(text));
                        }
                        break;
                    default:
                        results.Add(NotChecked(text));
                        break;
                }
                // From here down to the two hospital-stay date rules, every rule gives Success in
                // the medical states without reading any field. Only the state decides between
                // Success and NotChecked.
                text = "Номер истории болезни может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                    case DisabiltySheetState.CloseTreat:
                        results.Add(Success(text));
                        break;
                    default:
                        results.Add(NotChecked(text));
                        break;
                }
                // Unconditional Success in the medical states. The dates named in the description
                // are not read.
                text = "Дата 1 может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                    case DisabiltySheetState.CloseTreat:
                        results.Add(Success(text));
                        break;
                    default:
                        results.Add(NotChecked(text));
                        break;
                }
                text = "Дата 2 может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                    case DisabiltySheetState.CloseTreat:
                        results.Add(Success(text));
                        break;
                    default:
                        results.Add(NotChecked(text));
                        break;
                }
                // The number and organisation code named in this rule and the next are not
                // inspected. Any record passes in the medical states.
                text = "№ путевки может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                    case DisabiltySheetState.CloseTreat:
                        results.Add(Success(text));
                        break;
                    default:
                        results.Add(NotChecked(text));
                        break;
                }
                text = "ОГРН санатория или клиники НИИ может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                    case DisabiltySheetState.CloseTreat:
                        results.Add(Success(text));
                        break;
                    default:
                        results.Add(NotChecked(text));
                        break;
                }
                // The family-care rules that follow all use the same unconditional pattern. None
                // of them reads a family-member field, so they never produce Error.
                text = "По уходу за членом семьи: Дата рождения может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                    case DisabiltySheetState.CloseTreat:
                        results.Add(Success(text));
                        break;
                    default:
                        results.Add(NotChecked(text));
                        break;
                }
                text = "По уходу за членом семьи: СНИЛС может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                    case DisabiltySheetState.CloseTreat:
                        results.Add(Success(text));
                        break;
                    default:
                        results.Add(NotChecked(text));
                        break;
                }
                text = "По уходу за членом семьи: Родственная связь может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                    case DisabiltySheetState.CloseTreat:
                        results.Add(Success(text));
                        break;
                    default:
                        results.Add(NotChecked(text));
                        break;
                }
                // Like the other family-care entries, this adds Success for the five medical
                // states and NotChecked for the rest.
                text = "По уходу за членом семьи: ФИО члена семьи, за которым осуществляется уход может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                    case DisabiltySheetState.CloseTreat:
                        results.Add(Success(text));
                        break;
                    default:
                        results.Add(NotChecked(text));
                        break;
                }
                text = "По уходу за членом семьи: Начало периода ухода может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                    case DisabiltySheetState.CloseTreat:
                        results.Add(Success(text));
                        break;
                    default:
                        results.Add(NotChecked(text));
                        break;
                }
                text = "По уходу за членом семьи: Окончание периода ухода может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                    case DisabiltySheetState.CloseTreat:
                        results.Add(Success(text));
                        break;
                    default:
                        results.Add(NotChecked(text));
                        break;
                }
                text = "По уходу за членом семьи: Режим лечения может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                    case DisabiltySheetState.CloseTreat:
                        results.Add(Success(text));
                        break;
                    default:
                        results.Add(NotChecked(text));
                        break;
                }
                // This is the last family-care rule. It is still Success in the medical states and
                // NotChecked in CloseEmployer.
                text = "По уходу за членом семьи: Код причины нетрудоспособности может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                    case DisabiltySheetState.CloseTreat:
                        results.Add(Success(text));
                        break;
                    default:
                        results.Add(NotChecked(text));
                        break;
                }
                // Unconditional in the medical states. No flag for the early-registration mark is
                // read.
                text = "Поставлена на учет в ранние сроки беременности (до 12 недель) может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                    case DisabiltySheetState.CloseTreat:
                        results.Add(Success(text));
                        break;
                    default:
                        results.Add(NotChecked(text));
                        break;
                }
                // The regime-violation code and date rules record Success without looking at the
                // record.
                text = "Отметки о нарушении режима: код может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                    case DisabiltySheetState.CloseTreat:
                        results.Add(Success(text));
                        break;
                    default:
                        results.Add(NotChecked(text));
                        break;
                }
                text = "Отметки о нарушении режима: дата может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                    case DisabiltySheetState.CloseTreat:
                        results.Add(Success(text));
                        break;
                    default:
                        results.Add(NotChecked(text));
                        break;
                }
                // The two hospital-stay date rules close the unconditional run. Their descriptions
                // say "may", and nothing is checked.
                text = "Находился в стационаре с: дата может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                    case DisabiltySheetState.CloseTreat:
                        results.Add(Success(text));
                        break;
                    default:
                        results.Add(NotChecked(text));
                        break;
                }
                text = "Находился в стационаре по: дата может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                    case DisabiltySheetState.CloseTreat:
                        results.Add(Success(text));
                        break;
                    default:
                        results.Add(NotChecked(text));
                        break;
                }
                // The first rule whose wording depends on the state. The "may" text set here
                // survives only in CloseTreat and the default branch, while the open states
                // replace it. OpenFirst and OpenDouble fail when mseDt1Specified is true, and
                // OpenContinue and OpenContinueDouble fail when it is false. Example: an
                // OpenContinue record without the date gets Error with the "must be present"
                // wording.
                text = "Дата направления в бюро МСЭ может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                        text = "Дата направления в бюро МСЭ не должно присутствовать";
                        // Presence is taken from the Specified flag, not from the date value. A
                        // date set while the flag is false counts as absent, and a flag set to
                        // true counts as present whatever the date holds.
                        if (eln.mseDt1Specified)
                        {
                            results.Add(Error(text));
                        }
                        else
                        {
                            results.Add(Success(text));
                        }
                        break;
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                        // The continuation states invert the test, so the same flag value that
                        // fails OpenFirst passes here.
                        text = "Дата направления в бюро МСЭ должно присутствовать";
                        if (eln.mseDt1Specified)
                        {
                            results.Add(Success(text));
                        }
                        else
                        {
                            results.Add(Error(text));
                        }
                        break;
                    // CloseTreat accepts either flag value and keeps the "may" description.
                    // CloseEmployer and unknown states fall to NotChecked.
                    case DisabiltySheetState.CloseTreat:
                        results.Add(Success(text));
                        break;
                    default:
                        results.Add(NotChecked(text));
                        break;
                }
                // Differs from the previous rule in where OpenContinue falls: here it joins the
                // "must not" group, and only OpenContinueDouble requires mseDt2Specified. Example:
                // OpenContinue with the flag set gives Error here, even though the same state
                // requires mseDt1.
                text = "Дата регистрации документов в бюро МСЭ может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.OpenContinue:
                        text = "Дата регистрации документов в бюро МСЭ не должно присутствовать";
                        if (eln.mseDt2Specified)
                        {
                            results.Add(Error(text));
                        }
                        else
                        {
                            results.Add(Success(text));
                        }
                        break;
                    case DisabiltySheetState.OpenContinueDouble:
                        // Only OpenContinueDouble reaches this branch. A record in that state
                        // without mseDt2Specified gets Error with the "must be present" wording.
                        text = "Дата регистрации документов в бюро МСЭ должно присутствовать";
                        if (eln.mseDt2Specified)
                        {
                            results.Add(Success(text));
                        }
                        else
                        {
                            results.Add(Error(text));
                        }
                        break;
                    case DisabiltySheetState.CloseTreat:
                        results.Add(Success(text));
                        break;
                    default:
                        results.Add(NotChecked(text));
                        break;
                }
                // Same state split as the mseDt2 rule, applied to mseDt3Specified. The first three
                // open states demand absence, OpenContinueDouble demands presence, and CloseTreat
                // accepts anything.
                text = "Освидетельствован в бюро МСЭ: дата может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.OpenContinue:
                        text = "Освидетельствован в бюро МСЭ: дата не должно присутствовать";
                        if (eln.mseDt3Specified)
                        {
                            results.Add(Error(text));
                        }
                        else
                        {
                            results.Add(Success(text));
                        }
                        break;
                    case DisabiltySheetState.OpenContinueDouble:
                        // A missing flag in OpenContinueDouble gives Error. A set flag gives
                        // Success.
                        text = "Освидетельствован в бюро МСЭ: дата должно присутствовать";
                        if (eln.mseDt3Specified)
                        {
                            results.Add(Success(text));
                        }
                        else
                        {
                            results.Add(Error(text));
                        }
                        break;
                    case DisabiltySheetState.CloseTreat:
                        results.Add(Success(text));
                        break;
                    default:
                        results.Add(NotChecked(text));
                        break;
                }
                // Only absence is enforced. The first three open states fail when
                // mseInvalidGroupSpecified is true, while OpenContinueDouble and CloseTreat record
                // Success whatever the flag says and keep the "may" wording.
                text = "Установлена/изменена группа инвалидности может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.OpenContinue:
                        text = "Установлена/изменена группа инвалидности не должно присутствовать";
                        if (eln.mseInvalidGroupSpecified)
                        {
                            results.Add(Error(text));
                        }
                        else
                        {
                            results.Add(Success(text));
                        }
                        break;
                    case DisabiltySheetState.CloseTreat:
                    case DisabiltySheetState.OpenContinueDouble:
                        results.Add(Success(text));
                        break;
                    default:
                        results.Add(NotChecked(text));
                        break;
                }
                // The first-entry rules apply the "must be present" test in OpenFirst, OpenDouble,
                // OpenContinue and CloseTreat, while OpenContinueDouble accepts anything. This one
                // asks only whether the first entry has a non-null treatPeriod object; no
                // start-date flag is read. Example: treatPeriods holding one entry with
                // treatPeriod = null gives Error.
                text = "С какого числа - 1й период может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.CloseTreat:
                    case DisabiltySheetState.OpenContinue:
                        text = "С какого числа - 1й период должно присутствовать";
                        // The || clauses run left to right with short-circuiting, so First() is
                        // called only after null and empty arrays are ruled out. First() on an
                        // empty sequence throws.
                        if (eln.treatPeriods == null || !eln.treatPeriods.Any() || eln.treatPeriods.First().treatPeriod == null)
                        {
                            results.Add(Error(text));
                        }
                        else
                        {
                            results.Add(Success(text));
                        }
                        break;
                    // OpenContinueDouble keeps the "may" description and gets Success even with a
                    // null or empty treatPeriods array.
                    case DisabiltySheetState.OpenContinueDouble:
                        results.Add(Success(text));
                        break;
                    default:
                        results.Add(NotChecked(text));
                        break;
                }
                // Adds treatDt2Specified on top of the start-date conditions, so a first entry
                // with a period object but no end-date flag fails. The last clause can read
                // First().treatPeriod without ?. because the clause before it has already rejected
                // null.
                text = "По какое число - 1й период может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.CloseTreat:
                    case DisabiltySheetState.OpenContinue:
                        text = "По какое число - 1й период должно присутствовать";
                        // Example: one entry whose treatPeriod has treatDt2Specified = false gives
                        // Error in OpenFirst. Setting the flag to true turns it into Success.
                        if (eln.treatPeriods == null || !eln.treatPeriods.Any() || eln.treatPeriods.First().treatPeriod == null || !eln.treatPeriods.First().treatPeriod.treatDt2Specified)
                        {
                            results.Add(Error(text));
                        }
                        else
                        {
                            results.Add(Success(text));
                        }
                        break;
                    case DisabiltySheetState.OpenContinueDouble:
                        results.Add(Success(text));
                        break;
                    default:
                        results.Add(NotChecked(text));
                        break;
                }
                // A null treatPeriod on the first entry is read as an empty role through ?.,
                // giving Error rather than an exception.
                text = "Должность врача - 1й период может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.CloseTreat:
                    case DisabiltySheetState.OpenContinue:
                        text = "Должность врача - 1й период должно присутствовать";
                        // Only the first entry is examined. A role filled in on a later entry does
                        // not satisfy this rule.
                        if (eln.treatPeriods == null || !eln.treatPeriods.Any() || string.IsNullOrEmpty(eln.treatPeriods.First().treatPeriod?.treatDoctorRole))
                        {
                            results.Add(Error(text));
                        }
                        else
                        {
                            results.Add(Success(text));
                        }
                        break;
                    case DisabiltySheetState.OpenContinueDouble:
                        results.Add(Success(text));
                        break;
                    default:
                        results.Add(NotChecked(text));
                        break;
                }
                // The first-period chairman role and name rules are unconditional. They add
                // Success for every medical state, without reading treatChairmanRole or
                // treatChairman from the first entry.
                text = "Должность председателя ВК - 1й период может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                    case DisabiltySheetState.CloseTreat:
                        results.Add(Success(text));
                        break;
                    default:
                        results.Add(NotChecked(text));
                        break;
                }
                // Looks only at the first entry, unlike the all-entries doctor rule near the top.
                // If only the second entry names a doctor, that earlier rule passes and this one
                // fails.
                text = "ФИО врача - 1й период может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.CloseTreat:
                    case DisabiltySheetState.OpenContinue:
                        text = "ФИО врача - 1й период должно присутствовать";
                        // The same empty-string test as the role rule, with ?. guarding a null
                        // treatPeriod on the first entry.
                        if (eln.treatPeriods == null || !eln.treatPeriods.Any() || string.IsNullOrEmpty(eln.treatPeriods.First().treatPeriod?.treatDoctor))
                        {
                            results.Add(Error(text));
                        }
                        else
                        {
                            results.Add(Success(text));
                        }
                        break;
                    case DisabiltySheetState.OpenContinueDouble:
                        results.Add(Success(text));
                        break;
                    default:
                        results.Add(NotChecked(text));
                        break;
                }
                // Unconditional Success in the medical states. The chairman name of the first
                // entry is not read.
                text = "ФИО председателя ВК - 1й период может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                    case DisabiltySheetState.CloseTreat:
                        results.Add(Success(text));
                        break;
                    default:
                        results.Add(NotChecked(text));
                        break;
                }

                #region; treatPeriod 2
                // The second-entry rules test the array length before looking at the state. A null
                // array, or fewer than two entries, gives NotChecked in every state, including
                // OpenDouble, where the inner branch would require the entry. Example: OpenDouble
                // with one entry yields NotChecked, not Error.
                text = "С какого числа - 2й период может присутствовать";
                if (eln.treatPeriods == null || eln.treatPeriods.Length < 2)
                {
                    results.Add(NotChecked(text));
                }
                else
                {
                    switch (dState)
                    {
                        case DisabiltySheetState.OpenFirst:
                            text = "С какого числа - 2й период не должно присутствовать";
                            // Inside this else branch the array is known to have at least two
                            // entries, so the first two clauses always hold. The outcome rests on
                            // whether treatPeriods[1].treatPeriod is null. In OpenFirst, a
                            // non-null second period object gives Error.
                            if (eln.treatPeriods != null && eln.treatPeriods.Length > 1 && eln.treatPeriods[1].treatPeriod != null)
                            {
                                results.Add(Error(text));
                            }
                            else
                            {
                                results.Add(Success(text));
                            }
                            break;
                        case DisabiltySheetState.OpenDouble:
                            // OpenDouble inverts the test: the second entry must carry a
                            // treatPeriod object, or the result is Error with the "must be
                            // present" wording.
                            text = "С какого числа - 2й период должно присутствовать";
                            if (eln.treatPeriods != null && eln.treatPeriods.Length > 1 && eln.treatPeriods[1].treatPeriod != null)
                            {
                                results.Add(Success(text));
                            }
                            else
                            {
                                results.Add(Error(text));
                            }
                            break;
                        // The remaining medical states accept whatever the second entry holds.
                        // CloseEmployer and unknown states give NotChecked.
                        case DisabiltySheetState.CloseTreat:
                        case DisabiltySheetState.OpenContinue:
                        case DisabiltySheetState.OpenContinueDouble:
                            results.Add(Success(text));
                            break;
                        default:
                            results.Add(NotChecked(text));
                            break;
                    }
                }

                // Second-entry end date: the same length gate and state split as the start-date
                // rule, but the test reads treatDt2Specified on the second period object.
                text = "По какое число - 2й период может присутствовать";
                if (eln.treatPeriods == null || eln.treatPeriods.Length < 2)
                {
                    results.Add(NotChecked(text));
                }
                else
                {
                    switch (dState)
                    {
                        case DisabiltySheetState.OpenFirst:
                            text = "По какое число - 2й период не должно присутствовать";
                            // == true turns the nullable result of ?. into a plain bool. A null
                            // treatPeriod therefore reads as "end date not specified", which gives
                            // Success for OpenFirst and Error for OpenDouble.
                            if (eln.treatPeriods != null && eln.treatPeriods.Length > 1 && eln.treatPeriods[1].treatPeriod?.treatDt2Specified == true)
                            {
                                results.Add(Error(text));
                            }
                            else
                            {
                                results.Add(Success(text));
                            }
                            break;
                        case DisabiltySheetState.OpenDouble:
                            text = "По какое число - 2й период должно присутствовать";
                            if (eln.treatPeriods != null && eln.treatPeriods.Length > 1 && eln.treatPeriods[1].treatPeriod?.treatDt2Specified == true)
                            {
                                results.Add(Success(text));
                            }
                            else
                            {
                                results.Add(Error(text));
                            }
                            break;
                        case DisabiltySheetState.CloseTreat:
                        case DisabiltySheetState.OpenContinue:
                        case DisabiltySheetState.OpenContinueDouble:
                            results.Add(Success(text));
                            break;
                        default:
                            results.Add(NotChecked(text));
                            break;
                    }
                }

                // Second-entry doctor role: it must be empty in OpenFirst and non-empty in
                // OpenDouble. A null treatPeriod on the entry counts as an empty role.
                text = "Должность врача - 2й период может присутствовать";
                if (eln.treatPeriods == null || eln.treatPeriods.Length < 2)
                {
                    results.Add(NotChecked(text));
                }
                else
                {
                    switch (dState)
                    {
                        case DisabiltySheetState.OpenFirst:
                            text = "Должность врача - 2й период не должно присутствовать";
                            // The nested form spells out the length test again. Past the outer
                            // gate it holds, so the result comes from the inner IsNullOrEmpty
                            // test.
                            if (eln.treatPeriods != null && eln.treatPeriods.Length > 1)
                            {
                                if (!string.IsNullOrEmpty(eln.treatPeriods[1].treatPeriod?.treatDoctorRole))
                                {
                                    results.Add(Error(text));
                                }
                                else
                                {
                                    results.Add(Success(text));
                                }
                            }
                            else
                            {
                                results.Add(Success(text));
                            }
                            break;
                        case DisabiltySheetState.OpenDouble:
                            // Example: OpenDouble with two entries whose second treatPeriod has
                            // treatDoctorRole = "" gives Error. A non-empty role gives Success.
                            text = "Должность врача - 2й период должно присутствовать";
                            if (eln.treatPeriods != null && eln.treatPeriods.Length > 1)
                            {
                                if (!string.IsNullOrEmpty(eln.treatPeriods[1].treatPeriod?.treatDoctorRole))
                                {
                                    results.Add(Success(text));
                                }
                                else
                                {
                                    results.Add(Error(text));
                                }
                            }
                            else
                            {
                                results.Add(Error(text));
                            }
                            break;
                        case DisabiltySheetState.CloseTreat:
                        case DisabiltySheetState.OpenContinue:
                        case DisabiltySheetState.OpenContinueDouble:
                            results.Add(Success(text));
                            break;
                        default:
                            results.Add(NotChecked(text));
                            break;
                    }
                }

                // treatChairmanRole is read from the array entry itself, not from its treatPeriod
                // object, so no ?. is needed there. Only OpenFirst enforces anything (the role
                // must be empty); OpenDouble joins the states that accept any value.
                text = "Должность председателя ВК - 2й период может присутствовать";
                if (eln.treatPeriods == null || eln.treatPeriods.Length < 2)
                {
                    results.Add(NotChecked(text));
                }
                else
                {
                    switch (dState)
                    {
                        case DisabiltySheetState.OpenFirst:
                            text = "Должность председателя ВК - 2й период не должно присутствовать";
                            // With two or more entries guaranteed here, a non-empty
                            // treatChairmanRole on the second entry is the only way this OpenFirst
                            // check fails.
                            if (eln.treatPeriods != null && eln.treatPeriods.Length > 1 && !string.IsNullOrEmpty(eln.treatPeriods[1].treatChairmanRole))
                            {
                                results.Add(Error(text));
                            }
                            else
                            {
                                results.Add(Success(text));
                            }
                            break;
                        case DisabiltySheetState.OpenDouble:
                        case DisabiltySheetState.CloseTreat:
                        case DisabiltySheetState.OpenContinue:
                        case DisabiltySheetState.OpenContinueDouble:
                            results.Add(Success(text));
                            break;
                        default:
                            results.Add(NotChecked(text));
                            break;
                    }
                }

                // Second-entry doctor name uses the same pattern as the second-entry role: it must
                // be empty in OpenFirst and non-empty in OpenDouble, with ?. guarding a null
                // treatPeriod.
                text = "ФИО врача - 2й период может присутствовать";
                if (eln.treatPeriods == null || eln.treatPeriods.Length < 2)
                {
                    results.Add(NotChecked(text));
                }
                else
                {
                    switch (dState)
                    {
                        case DisabiltySheetState.OpenFirst:
                            text = "ФИО врача - 2й период не должно присутствовать";
                            if (eln.treatPeriods != null && eln.treatPeriods.Length > 1)
                            {
                                if (!string.IsNullOrEmpty(eln.treatPeriods[1].treatPeriod?.treatDoctor))
                                {
                                    results.Add(Error(text));
                                }
                                else
                                {
                                    results.Add(Success(text));
                                }
                            }
                            else
                            {
                                results.Add(Success(text));
                            }
                            break;
                        case DisabiltySheetState.OpenDouble:
                            // The OpenDouble branch gives Error both when the name is empty and,
                            // in its outer else, when the length test fails. Either way the
                            // description carries the "must be present" wording.
                            text = "ФИО врача - 2й период должно присутствовать";
                            if (eln.treatPeriods != null && eln.treatPeriods.Length > 1)
                            {
                                if (!string.IsNullOrEmpty(eln.treatPeriods[1].treatPeriod?.treatDoctor))
                                {
                                    results.Add(Success(text));
                                }
                                else
                                {
                                    results.Add(Error(text));
                                }
                            }
                            else
                            {
                                results.Add(Error(text));
                            }
                            break;
                        case DisabiltySheetState.CloseTreat:
                        case DisabiltySheetState.OpenContinue:
                        case DisabiltySheetState.OpenContinueDouble:
                            results.Add(Success(text));
                            break;
                        default:
                            results.Add(NotChecked(text));
                            break;
                    }
                }

                // Second-entry chairman name mirrors the chairman role rule. It reads
                // treatChairman directly from the entry, enforces emptiness only in OpenFirst, and
                // accepts anything in the other medical states.
                text = "ФИО председателя ВК - 2й период может присутствовать";
                if (eln.treatPeriods == null || eln.treatPeriods.Length < 2)
                {
                    results.Add(NotChecked(text));
                }
                else
                {
                    switch (dState)
                    {
                        case DisabiltySheetState.OpenFirst:
                            text = "ФИО председателя ВК - 2й период не должно присутствовать";
                            if (eln.treatPeriods != null && eln.treatPeriods.Length > 1 && !string.IsNullOrEmpty(eln.treatPeriods[1].treatChairman))
                            {
                                results.Add(Error(text));
                            }
                            else
                            {
                                results.Add(Success(text));
                            }
                            break;
                        case DisabiltySheetState.OpenDouble:
                        case DisabiltySheetState.CloseTreat:
                        case DisabiltySheetState.OpenContinue:
                        case DisabiltySheetState.OpenContinueDouble:
                            results.Add(Success(text));
                            break;
                        default:
                            results.Add(NotChecked(text));
                            break;
                    }
                }
                #endregion

                #region; treatPeriod 3
                // The third-entry rules mirror the second-entry ones with index 2 and a minimum
                // length of three. Example: with two entries, all six third-entry results are
                // NotChecked while the second-entry ones are judged normally. With three entries
                // in OpenFirst, a non-null treatPeriods[2].treatPeriod gives Error.
                text = "С какого числа - 3й период может присутствовать";
                if (eln.treatPeriods == null || eln.treatPeriods.Length < 3)
                {
                    results.Add(NotChecked(text));
                }
                else
                {
                    switch (dState)
                    {
                        case DisabiltySheetState.OpenFirst:
                            text = "С какого числа - 3й период не должно присутствовать";
                            if (eln.treatPeriods != null && eln.treatPeriods.Length > 2 && eln.treatPeriods[2].treatPeriod != null)
                            {
                                results.Add(Error(text));
                            }
                            else
                            {
                                results.Add(Success(text));
                            }
                            break;
                        case DisabiltySheetState.OpenDouble:
                            // OpenDouble requires a third period object once three entries exist.
                            // A null one gives Error.
                            text = "С какого числа - 3й период должно присутствовать";
                            if (eln.treatPeriods != null && eln.treatPeriods.Length > 2 && eln.treatPeriods[2].treatPeriod != null)
                            {
                                results.Add(Success(text));
                            }
                            else
                            {
                                results.Add(Error(text));
                            }
                            break;
                        case DisabiltySheetState.CloseTreat:
                        case DisabiltySheetState.OpenContinue:
                        case DisabiltySheetState.OpenContinueDouble:
                            results.Add(Success(text));
                            break;
                        default:
                            results.Add(NotChecked(text));
                            break;
                    }
                }

                // Third-entry end date: ?. and == true read a null treatPeriod as unspecified, so
                // OpenFirst passes and OpenDouble fails in that case.
                text = "По какое число - 3й период может присутствовать";
                if (eln.treatPeriods == null || eln.treatPeriods.Length < 3)
                {
                    results.Add(NotChecked(text));
                }
                else
                {
                    switch (dState)
                    {
                        case DisabiltySheetState.OpenFirst:
                            text = "По какое число - 3й период не должно присутствовать";
                            if (eln.treatPeriods != null && eln.treatPeriods.Length > 2 && eln.treatPeriods[2].treatPeriod?.treatDt2Specified == true)
                            {
                                results.Add(Error(text));
                            }
                            else
                            {
                                results.Add(Success(text));
                            }
                            break;
                        case DisabiltySheetState.OpenDouble:
                            text = "По какое число - 3й период должно присутствовать";
                            if (eln.treatPeriods != null && eln.treatPeriods.Length > 2 && eln.treatPeriods[2].treatPeriod?.treatDt2Specified == true)
                            {
                                results.Add(Success(text));
                            }
                            else
                            {
                                results.Add(Error(text));
                            }
                            break;
                        case DisabiltySheetState.CloseTreat:
                        case DisabiltySheetState.OpenContinue:
                        case DisabiltySheetState.OpenContinueDouble:
                            results.Add(Success(text));
                            break;
                        default:
                            results.Add(NotChecked(text));
                            break;
                    }
                }

                // Third-entry doctor role: an empty or null role passes in OpenFirst and fails in
                // OpenDouble. The other medical states accept anything.
                text = "Должность врача - 3й период может присутствовать";
                if (eln.treatPeriods == null || eln.treatPeriods.Length < 3)
                {
                    results.Add(NotChecked(text));
                }
                else
                {
                    switch (dState)
                    {
                        case DisabiltySheetState.OpenFirst:
                            text = "Должность врача - 3й период не должно присутствовать";
                            if (eln.treatPeriods != null && eln.treatPeriods.Length > 2)
                            {
                                if (!string.IsNullOrEmpty(eln.treatPeriods[2].treatPeriod?.treatDoctorRole))
                                {
                                    results.Add(Error(text));
                                }
                                else
                                {
                                    results.Add(Success(text));
                                }
                            }
                            else
                            {
                                results.Add(Success(text));
                            }
                            break;
                        case DisabiltySheetState.OpenDouble:
                            text = "Должность врача - 3й период должно присутствовать";
                            if (eln.treatPeriods != null && eln.treatPeriods.Length > 2)
                            {
                                if (!string.IsNullOrEmpty(eln.treatPeriods[2].treatPeriod?.treatDoctorRole))
                                {
                                    results.Add(Success(text));
                                }
                                else
                                {
                                    results.Add(Error(text));
                                }
                            }
                            else
                            {
                                results.Add(Error(text));
                            }
                            break;
                        case DisabiltySheetState.CloseTreat:
                        case DisabiltySheetState.OpenContinue:
                        case DisabiltySheetState.OpenContinueDouble:
                            results.Add(Success(text));
                            break;
                        default:
                            results.Add(NotChecked(text));
                            break;
                    }
                }

                // Like the second-entry version, only OpenFirst enforces this rule, requiring
                // treatChairmanRole on the third entry to be empty.
                text = "Должность председателя ВК - 3й период может присутствовать";
                if (eln.treatPeriods == null || eln.treatPeriods.Length < 3)
                {
                    results.Add(NotChecked(text));
                }
                else
                {
                    switch (dState)
                    {
                        case DisabiltySheetState.OpenFirst:
                            text = "Должность председателя ВК - 3й период не должно присутствовать";
                            if (eln.treatPeriods != null && eln.treatPeriods.Length > 2 && !string.IsNullOrEmpty(eln.treatPeriods[2].treatChairmanRole))
                            {
                                results.Add(Error(text));
                            }
                            else
                            {
                                results.Add(Success(text));
                            }
                            break;
                        case DisabiltySheetState.OpenDouble:
                        case DisabiltySheetState.CloseTreat:
                        case DisabiltySheetState.OpenContinue:
                        case DisabiltySheetState.OpenContinueDouble:
                            results.Add(Success(text));
                            break;
                        default:
                            results.Add(NotChecked(text));
                            break;
                    }
                }

                // Third-entry doctor name, following the second-entry doctor-name rule with index
                // 2.
                text = "ФИО врача - 3й период может присутствовать";
                if (eln.treatPeriods == null || eln.treatPeriods.Length < 3)
                {
                    results.Add(NotChecked(text));
                }
                else
                {
                    switch (dState)
                    {
                        case DisabiltySheetState.OpenFirst:
                            text = "ФИО врача - 3й период не должно присутствовать";
                            if (eln.treatPeriods != null && eln.treatPeriods.Length > 2)
                            {
                                if (!string.IsNullOrEmpty(eln.treatPeriods[2].treatPeriod?.treatDoctor))
                                {
                                    results.Add(Error(text));
                                }
                                else
                                {
                                    results.Add(Success(text));
                                }
                            }
                            else
                            {
                                results.Add(Success(text));
                            }
                            break;
                        case DisabiltySheetState.OpenDouble:
                            text = "ФИО врача - 3й период должно присутствовать";
                            if (eln.treatPeriods != null && eln.treatPeriods.Length > 2)
                            {
                                if (!string.IsNullOrEmpty(eln.treatPeriods[2].treatPeriod?.treatDoctor))
                                {
                                    results.Add(Success(text));
                                }
                                else
                                {
                                    results.Add(Error(text));
                                }
                            }
                            else
                            {
                                results.Add(Error(text));
                            }
                            break;
                        case DisabiltySheetState.CloseTreat:
                        case DisabiltySheetState.OpenContinue:
                        case DisabiltySheetState.OpenContinueDouble:
                            results.Add(Success(text));
                            break;
                        default:
                            results.Add(NotChecked(text));
                            break;
                    }
                }

                // Third-entry chairman name. A non-empty treatChairman on the third entry fails
                // only in OpenFirst.
                text = "ФИО председателя ВК - 3й период может присутствовать";
                if (eln.treatPeriods == null || eln.treatPeriods.Length < 3)
                {
                    results.Add(NotChecked(text));
                }
                else
                {
                    switch (dState)
                    {
                        case DisabiltySheetState.OpenFirst:
                            text = "ФИО председателя ВК - 3й период не должно присутствовать";
                            if (eln.treatPeriods != null && eln.treatPeriods.Length > 2 && !string.IsNullOrEmpty(eln.treatPeriods[2].treatChairman))
                            {
                                results.Add(Error(text));
                            }
                            else
                            {
                                results.Add(Success(text));
                            }
                            break;
                        case DisabiltySheetState.OpenDouble:
                        case DisabiltySheetState.CloseTreat:
                        case DisabiltySheetState.OpenContinue:
                        case DisabiltySheetState.OpenContinueDouble:
                            results.Add(Success(text));
                            break;
                        default:
                            results.Add(NotChecked(text));
                            break;
                    }
                }
                #endregion

                // The rules from here through the continuation-number rule read the nested
                // lnResult object. The open states require the return date to be absent, and
                // CloseTreat requires it present. If lnResult is null, ?. and == true make the
                // flag read as false, so the open states pass and CloseTreat fails.
                text = "Приступить к работе с: дата может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                        // The four open states share this branch and its "must not be present"
                        // wording.
                        text = "Приступить к работе с: дата не должно присутствовать";
                        if (eln.lnResult?.returnDateLpuSpecified == true)
                        {
                            results.Add(Error(text));
                        }
                        else
                        {
                            results.Add(Success(text));
                        }
                        break;
                    case DisabiltySheetState.CloseTreat:
                        // Example: a CloseTreat record whose lnResult has returnDateLpuSpecified =
                        // false, or whose lnResult is null, gets Error here.
                        text = "Приступить к работе с: дата должно присутствовать";
                        if (eln.lnResult?.returnDateLpuSpecified == true)
                        {
                            results.Add(Success(text));
                        }
                        else
                        {
                            results.Add(Error(text));
                        }
                        break;
                    default:
                        results.Add(NotChecked(text));
                        break;
                }
                // Same state split applied to lnResult.mseResult text. A null lnResult and an
                // empty string both count as absent, so CloseTreat needs a non-empty code to pass.
                text = "Иное: код (Установлен/изменен статус нетрудоспособного) может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                        text = "Иное: код (Установлен/изменен статус нетрудоспособного) не должно присутствовать";
                        if (!string.IsNullOrEmpty(eln.lnResult?.mseResult))
                        {
                            results.Add(Error(text));
                        }
                        else
                        {
                            results.Add(Success(text));
                        }
                        break;
                    case DisabiltySheetState.CloseTreat:
                        text = "Иное: код (Установлен/изменен статус нетрудоспособного) должно присутствовать";
                        if (!string.IsNullOrEmpty(eln.lnResult?.mseResult))
                        {
                            results.Add(Success(text));
                        }
                        else
                        {
                            results.Add(Error(text));
                        }
                        break;
                    default:
                        results.Add(NotChecked(text));
                        break;
                }
                // Same split again for otherStateDtSpecified: absent in every open state, present
                // in CloseTreat.
                text = "Иное: дата (Дата изменения состояния нетрудоспособного) может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                        text = "Иное: дата (Дата изменения состояния нетрудоспособного) не должно присутствовать";
                        if (eln.lnResult?.otherStateDtSpecified == true)
                        {
                            results.Add(Error(text));
                        }
                        else
                        {
                            results.Add(Success(text));
                        }
                        break;
                    case DisabiltySheetState.CloseTreat:
                        text = "Иное: дата (Дата изменения состояния нетрудоспособного) должно присутствовать";
                        if (eln.lnResult?.otherStateDtSpecified == true)
                        {
                            results.Add(Success(text));
                        }
                        else
                        {
                            results.Add(Error(text));
                        }
                        break;
                    default:
                        results.Add(NotChecked(text));
                        break;
                }
                // Only absence is enforced. The open states fail on a non-empty nextLnCode, while
                // CloseTreat records Success whatever its value and keeps the "may" wording.
                text = "Выдан листок нетрудоспособности (продолжение) № может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                        text = "Выдан листок нетрудоспособности (продолжение) № не должно присутствовать";
                        if (!string.IsNullOrEmpty(eln.lnResult?.nextLnCode))
                        {
                            results.Add(Error(text));
                        }
                        else
                        {
                            results.Add(Success(text));
                        }
                        break;
                    case DisabiltySheetState.CloseTreat:
                        results.Add(Success(text));
                        break;
                    default:
                        results.Add(NotChecked(text));
                        break;
                }
                // From here on, every rule builds its results with the ForEmployer factories, so
                // each result carries the employer flag. The state groups change: the five medical
                // states now demand that employer fields be empty, and CloseEmployer is the only
                // state that can demand or accept them. Example: a CloseTreat record with employer
                // filled in gets an employer Error.
                text = "Место работы - наименование организации может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.CloseTreat:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                        text = "Место работы - наименование организации не должно присутствовать";
                        if (!string.IsNullOrEmpty(eln.employer))
                        {
                            // Uses the employer factory, so this Error is flagged as an employer
                            // result, unlike the medical Errors above.
                            results.Add(ErrorForEmployer(text));
                        }
                        else
                        {
                            results.Add(SuccessForEmployer(text));
                        }
                        break;
                    case DisabiltySheetState.CloseEmployer:
                        // In CloseEmployer the employer name must be non-empty.
                        text = "Место работы - наименование организации должно присутствовать";
                        if (!string.IsNullOrEmpty(eln.employer))
                        {
                            results.Add(SuccessForEmployer(text));
                        }
                        else
                        {
                            results.Add(ErrorForEmployer(text));
                        }
                        break;
                    default:
                        // Any state outside the six named ones gives NotCheckedForEmployer, which
                        // still carries the employer flag.
                        results.Add(NotCheckedForEmployer(text));
                        break;
                }
                // emplFlagSpecified is a presence flag. It must be false before the employer stage
                // and true in CloseEmployer, whatever value it accompanies.
                text = "Основное / По совместительству может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.CloseTreat:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                        text = "Основное / По совместительству не должно присутствовать";
                        if (eln.emplFlagSpecified)
                        {
                            results.Add(ErrorForEmployer(text));
                        }
                        else
                        {
                            results.Add(SuccessForEmployer(text));
                        }
                        break;
                    case DisabiltySheetState.CloseEmployer:
                        text = "Основное / По совместительству должно присутствовать";
                        if (eln.emplFlagSpecified)
                        {
                            results.Add(SuccessForEmployer(text));
                        }
                        else
                        {
                            results.Add(ErrorForEmployer(text));
                        }
                        break;
                    default:
                        results.Add(NotCheckedForEmployer(text));
                        break;
                }
                // The registration number and, in the next rule, emplParentNo both use the
                // required-at-employer pattern: non-empty fails earlier states, and empty fails
                // CloseEmployer.
                text = "Регистрационный номер может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.CloseTreat:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                        text = "Регистрационный номер не должно присутствовать";
                        if (!string.IsNullOrEmpty(eln.emplRegNo))
                        {
                            results.Add(ErrorForEmployer(text));
                        }
                        else
                        {
                            results.Add(SuccessForEmployer(text));
                        }
                        break;
                    case DisabiltySheetState.CloseEmployer:
                        text = "Регистрационный номер должно присутствовать";
                        if (!string.IsNullOrEmpty(eln.emplRegNo))
                        {
                            results.Add(SuccessForEmployer(text));
                        }
                        else
                        {
                            results.Add(ErrorForEmployer(text));
                        }
                        break;
                    default:
                        results.Add(NotCheckedForEmployer(text));
                        break;
                }
                // Example: emplParentNo = "" in CloseEmployer gives an employer Error. The same
                // value in OpenFirst gives an employer Success.
                text = "Код подчиненности может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.CloseTreat:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                        text = "Код подчиненности не должно присутствовать";
                        if (!string.IsNullOrEmpty(eln.emplParentNo))
                        {
                            results.Add(ErrorForEmployer(text));
                        }
                        else
                        {
                            results.Add(SuccessForEmployer(text));
                        }
                        break;
                    case DisabiltySheetState.CloseEmployer:
                        text = "Код подчиненности должно присутствовать";
                        if (!string.IsNullOrEmpty(eln.emplParentNo))
                        {
                            results.Add(SuccessForEmployer(text));
                        }
                        else
                        {
                            results.Add(ErrorForEmployer(text));
                        }
                        break;
                    default:
                        results.Add(NotCheckedForEmployer(text));
                        break;
                }
                // In CloseEmployer this field is optional, and Success is recorded without reading
                // innPerson. The earlier states still require it to be empty.
                text = "ИНН нетрудоспособного может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.CloseTreat:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                        text = "ИНН нетрудоспособного не должно присутствовать";
                        if (!string.IsNullOrEmpty(eln.innPerson))
                        {
                            results.Add(ErrorForEmployer(text));
                        }
                        else
                        {
                            results.Add(SuccessForEmployer(text));
                        }
                        break;
                    case DisabiltySheetState.CloseEmployer:
                        results.Add(SuccessForEmployer(text));
                        break;
                    default:
                        results.Add(NotCheckedForEmployer(text));
                        break;
                }
                // Four fields, calcCondition1 to calcCondition4, are tested, and a non-empty value
                // in any one of them fails the earlier states. Example: calcCondition4 alone set
                // in OpenFirst gives Error. CloseEmployer accepts any combination without reading
                // them.
                text = "Условия исчисления (3 кода) может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.CloseTreat:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                        text = "Условия исчисления (3 кода) не должно присутствовать";
                        if (!string.IsNullOrEmpty(eln.calcCondition1) ||
                            !string.IsNullOrEmpty(eln.calcCondition2) ||
                            !string.IsNullOrEmpty(eln.calcCondition3) ||
                            !string.IsNullOrEmpty(eln.calcCondition4))
                        {
                            results.Add(ErrorForEmployer(text));
                        }
                        else
                        {
                            results.Add(SuccessForEmployer(text));
                        }
                        break;
                    case DisabiltySheetState.CloseEmployer:
                        results.Add(SuccessForEmployer(text));
                        break;
                    default:
                        results.Add(NotCheckedForEmployer(text));
                        break;
                }
                // The form date and, in the next rule, returnDateEmplSpecified are optional in
                // CloseEmployer and must be unset in every earlier state.
                text = "Акт формы Н-1 от: дата может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.CloseTreat:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                        text = "Акт формы Н-1 от: дата не должно присутствовать";
                        if (eln.form1DtSpecified)
                        {
                            results.Add(ErrorForEmployer(text));
                        }
                        else
                        {
                            results.Add(SuccessForEmployer(text));
                        }
                        break;
                    case DisabiltySheetState.CloseEmployer:
                        results.Add(SuccessForEmployer(text));
                        break;
                    default:
                        results.Add(NotCheckedForEmployer(text));
                        break;
                }
                text = "Дата начала работы может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.CloseTreat:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                        text = "Дата начала работы не должно присутствовать";
                        if (eln.returnDateEmplSpecified)
                        {
                            results.Add(ErrorForEmployer(text));
                        }
                        else
                        {
                            results.Add(SuccessForEmployer(text));
                        }
                        break;
                    case DisabiltySheetState.CloseEmployer:
                        results.Add(SuccessForEmployer(text));
                        break;
                    default:
                        results.Add(NotCheckedForEmployer(text));
                        break;
                }
                // The four insurance-period flags in this and the next three rules follow the same
                // optional-at-employer pattern, each checked and reported separately. Example:
                // insurYySpecified true in CloseTreat gives an Error for that rule alone.
                text = "Страховой стаж: лет может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.CloseTreat:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                        text = "Страховой стаж: лет не должно присутствовать";
                        if (eln.insurYySpecified)
                        {
                            results.Add(ErrorForEmployer(text));
                        }
                        else
                        {
                            results.Add(SuccessForEmployer(text));
                        }
                        break;
                    case DisabiltySheetState.CloseEmployer:
                        results.Add(SuccessForEmployer(text));
                        break;
                    default:
                        results.Add(NotCheckedForEmployer(text));
                        break;
                }
                // Months are checked apart from years, so a record with only insurMmSpecified set
                // fails this rule and passes the years rule.
                text = "Страховой стаж: мес. может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.CloseTreat:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                        text = "Страховой стаж: мес. не должно присутствовать";
                        if (eln.insurMmSpecified)
                        {
                            results.Add(ErrorForEmployer(text));
                        }
                        else
                        {
                            results.Add(SuccessForEmployer(text));
                        }
                        break;
                    case DisabiltySheetState.CloseEmployer:
                        results.Add(SuccessForEmployer(text));
                        break;
                    default:
                        results.Add(NotCheckedForEmployer(text));
                        break;
                }
                text = "в т.ч. нестраховые периоды: лет может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.CloseTreat:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                        text = "в т.ч. нестраховые периоды: лет не должно присутствовать";
                        if (eln.notInsurYySpecified)
                        {
                            results.Add(ErrorForEmployer(text));
                        }
                        else
                        {
                            results.Add(SuccessForEmployer(text));
                        }
                        break;
                    case DisabiltySheetState.CloseEmployer:
                        results.Add(SuccessForEmployer(text));
                        break;
                    default:
                        results.Add(NotCheckedForEmployer(text));
                        break;
                }
                text = "в т.ч. нестраховые периоды: мес. может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.CloseTreat:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                        text = "в т.ч. нестраховые периоды: мес. не должно присутствовать";
                        if (eln.notInsurMmSpecified)
                        {
                            results.Add(ErrorForEmployer(text));
                        }
                        else
                        {
                            results.Add(SuccessForEmployer(text));
                        }
                        break;
                    case DisabiltySheetState.CloseEmployer:
                        results.Add(SuccessForEmployer(text));
                        break;
                    default:
                        results.Add(NotCheckedForEmployer(text));
                        break;
                }
                // The benefit period start and end dates are required in CloseEmployer, using
                // their Specified flags, and forbidden in earlier states.
                text = "Причитается пособие за период с: дата может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.CloseTreat:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                        text = "Причитается пособие за период с: дата не должно присутствовать";
                        if (eln.dt1LnSpecified)
                        {
                            results.Add(ErrorForEmployer(text));
                        }
                        else
                        {
                            results.Add(SuccessForEmployer(text));
                        }
                        break;
                    case DisabiltySheetState.CloseEmployer:
                        text = "Причитается пособие за период с: дата должно присутствовать";
                        if (eln.dt1LnSpecified)
                        {
                            results.Add(SuccessForEmployer(text));
                        }
                        else
                        {
                            results.Add(ErrorForEmployer(text));
                        }
                        break;
                    default:
                        results.Add(NotCheckedForEmployer(text));
                        break;
                }
                // Paired with the start-date rule above. Each date is judged on its own flag, so a
                // record with a start and no end gets one Success and one Error in CloseEmployer.
                text = "Причитается пособие за период по: дата может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.CloseTreat:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                        text = "Причитается пособие за период по: дата не должно присутствовать";
                        if (eln.dt2LnSpecified)
                        {
                            results.Add(ErrorForEmployer(text));
                        }
                        else
                        {
                            results.Add(SuccessForEmployer(text));
                        }
                        break;
                    case DisabiltySheetState.CloseEmployer:
                        text = "Причитается пособие за период по: дата должно присутствовать";
                        if (eln.dt2LnSpecified)
                        {
                            results.Add(SuccessForEmployer(text));
                        }
                        else
                        {
                            results.Add(ErrorForEmployer(text));
                        }
                        break;
                    default:
                        results.Add(NotCheckedForEmployer(text));
                        break;
                }
                // baseAvgSalSpecified and, in the next rule, baseAvgDailySalSpecified must both be
                // true in CloseEmployer. The values themselves are not compared or range-checked.
                text = "Средний заработок для исчисления пособия (руб, коп) может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.CloseTreat:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                        text = "Средний заработок для исчисления пособия (руб, коп) не должно присутствовать";
                        if (eln.baseAvgSalSpecified)
                        {
                            results.Add(ErrorForEmployer(text));
                        }
                        else
                        {
                            results.Add(SuccessForEmployer(text));
                        }
                        break;
                    case DisabiltySheetState.CloseEmployer:
                        text = "Средний заработок для исчисления пособия (руб, коп) должно присутствовать";
                        if (eln.baseAvgSalSpecified)
                        {
                            results.Add(SuccessForEmployer(text));
                        }
                        else
                        {
                            results.Add(ErrorForEmployer(text));
                        }
                        break;
                    default:
                        results.Add(NotCheckedForEmployer(text));
                        break;
                }
                text = "Средний дневной заработок (руб, коп) может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.CloseTreat:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                        text = "Средний дневной заработок (руб, коп) не должно присутствовать";
                        if (eln.baseAvgDailySalSpecified)
                        {
                            results.Add(ErrorForEmployer(text));
                        }
                        else
                        {
                            results.Add(SuccessForEmployer(text));
                        }
                        break;
                    case DisabiltySheetState.CloseEmployer:
                        text = "Средний дневной заработок (руб, коп) должно присутствовать";
                        if (eln.baseAvgDailySalSpecified)
                        {
                            results.Add(SuccessForEmployer(text));
                        }
                        else
                        {
                            results.Add(ErrorForEmployer(text));
                        }
                        break;
                    default:
                        results.Add(NotCheckedForEmployer(text));
                        break;
                }
                // The employer-paid amount is required in CloseEmployer. The fund-paid amount in
                // the next rule is optional there, and both must be unset earlier.
                text = "Сумма пособия: за счет средств работодателя (руб, коп) может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.CloseTreat:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                        text = "Сумма пособия: за счет средств работодателя (руб, коп) не должно присутствовать";
                        if (eln.emplPaymentSpecified)
                        {
                            results.Add(ErrorForEmployer(text));
                        }
                        else
                        {
                            results.Add(SuccessForEmployer(text));
                        }
                        break;
                    case DisabiltySheetState.CloseEmployer:
                        text = "Сумма пособия: за счет средств работодателя (руб, коп) должно присутствовать";
                        if (eln.emplPaymentSpecified)
                        {
                            results.Add(SuccessForEmployer(text));
                        }
                        else
                        {
                            results.Add(ErrorForEmployer(text));
                        }
                        break;
                    default:
                        results.Add(NotCheckedForEmployer(text));
                        break;
                }
                // Only absence is enforced. CloseEmployer gives Success without reading
                // pribevioPaymentSpecified.
                text = "Сумма пособия: за счет средств ФСС РФ (руб, коп) может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.CloseTreat:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                        text = "Сумма пособия: за счет средств ФСС РФ (руб, коп) не должно присутствовать";
                        if (eln.pribevioPaymentSpecified)
                        {
                            results.Add(ErrorForEmployer(text));
                        }
                        else
                        {
                            results.Add(SuccessForEmployer(text));
                        }
                        break;
                    case DisabiltySheetState.CloseEmployer:
                        results.Add(SuccessForEmployer(text));
                        break;
                    default:
                        results.Add(NotCheckedForEmployer(text));
                        break;
                }
                // paymentSpecified is required in CloseEmployer. No sum of the individual payment
                // fields is checked against it.
                text = "Итого начислено (руб, коп) может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.CloseTreat:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                        text = "Итого начислено (руб, коп) не должно присутствовать";
                        if (eln.paymentSpecified)
                        {
                            results.Add(ErrorForEmployer(text));
                        }
                        else
                        {
                            results.Add(SuccessForEmployer(text));
                        }
                        break;
                    case DisabiltySheetState.CloseEmployer:
                        text = "Итого начислено (руб, коп) должно присутствовать";
                        if (eln.paymentSpecified)
                        {
                            results.Add(SuccessForEmployer(text));
                        }
                        else
                        {
                            results.Add(ErrorForEmployer(text));
                        }
                        break;
                    default:
                        results.Add(NotCheckedForEmployer(text));
                        break;
                }
                // Approver fields use string emptiness rather than a Specified flag: approve1 must
                // be empty before the employer stage.
                text = "Фамилия и инициалы руководителя может присутствовать";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.CloseTreat:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                        text = "Фамилия и инициалы руководителя не должно присутствовать";
                        if (!string.IsNullOrEmpty(eln.approve1))
                        {
                            results.Add(ErrorForEmployer(text));
                        }
                        else
                        {
                            results.Add(SuccessForEmployer(text));
                        }
                        break;
                    case DisabiltySheetState.CloseEmployer:
                        text = "Фамилия и инициалы руководителя должно присутствовать";
                        // The test is written without negation and the branches are swapped. The
                        // outcome matches the other required fields: empty gives Error.
                        if (string.IsNullOrEmpty(eln.approve1))
                        {
                            results.Add(ErrorForEmployer(text));
                        }
                        else
                        {
                            results.Add(SuccessForEmployer(text));
                        }
                        break;
                    default:
                        results.Add(NotCheckedForEmployer(text));
                        break;
                }
                // Unlike every other rule, the description is the same bare field name in all
                // branches, so the status is the only sign of whether presence or absence was
                // expected. The open states and CloseTreat fail on a non-empty approve2, and
                // CloseEmployer fails on an empty one.
                text = "Фамилия и инициалы гл. бухгалтера";
                switch (dState)
                {
                    case DisabiltySheetState.OpenFirst:
                    case DisabiltySheetState.OpenDouble:
                    case DisabiltySheetState.CloseTreat:
                    case DisabiltySheetState.OpenContinue:
                    case DisabiltySheetState.OpenContinueDouble:
                        text = "Фамилия и инициалы гл. бухгалтера";
                        if (!string.IsNullOrEmpty(eln.approve2))
                        {
                            results.Add(ErrorForEmployer(text));
                        }
                        else
                        {
                            results.Add(SuccessForEmployer(text));
                        }
                        break;
                    case DisabiltySheetState.CloseEmployer:
                        text = "Фамилия и инициалы гл. бухгалтера";
                        if (string.IsNullOrEmpty(eln.approve2))
                        {
                            results.Add(ErrorForEmployer(text));
                        }
                        else
                        {
                            results.Add(SuccessForEmployer(text));
                        }
                        break;
                    default:
                        results.Add(NotCheckedForEmployer(text));
                        break;
                }
            }
            catch (Exception ex)
            {
                // Records the exception message as one Error whose flag is false, whatever section
                // was running. Entries added before the failure stay in the list; after a
                // deserialization failure, this is the only entry.
                results.Add(new ElnControlCheckResult(false)
                {
                    CheckStatus = ControlCheckStatus.Error,
                    Description = ex.Message
                });
            }
            finally
            {
                // Rewinds the caller's stream on every path, including after an exception, so the
                // same Stream can be read again from the start. Setting Position requires a stream
                // that supports seeking.
                elnContent.Position = 0;
            }
            // On the normal path, the list is complete here. On the exception path, it ends with
            // the single error entry from the catch.
            return results;
        }

        /// <summary>
        /// Medical-part failure result. It passes false to the ElnControlCheckResult constructor,
        /// where the employer factories below pass isEmplControl: true.
        /// </summary>
        protected override IControlCheckResult Error(string description)
        {
            return new ElnControlCheckResult(false) { CheckStatus = ControlCheckStatus.Error, Description = description };
        }

        /// <summary>
        /// Medical-part pass result. It is built like Error, with only CheckStatus changed.
        /// </summary>
        protected override IControlCheckResult Success(string description)
        {
            return new ElnControlCheckResult(false) { CheckStatus = ControlCheckStatus.Success, Description = description };
        }

        /// <summary>
        /// Used by every medical rule for states outside its enforced cases, and by the second- and
        /// third-entry rules when the array is too short.
        /// </summary>
        protected override IControlCheckResult NotChecked(string description)
        {
            return new ElnControlCheckResult(false) { CheckStatus = ControlCheckStatus.NotChecked, Description = description };
        }

        /// <summary>
        /// A new protected method, not an override. It differs from Error only in setting
        /// isEmplControl, which marks the result as belonging to the employer part.
        /// </summary>
        protected IControlCheckResult ErrorForEmployer(string description)
        {
            return new ElnControlCheckResult(isEmplControl: true) { CheckStatus = ControlCheckStatus.Error, Description = description };
        }

        /// <summary>
        /// Employer-part pass result, used both when an employer field is correctly absent in the
        /// earlier states and when it is present or optional in CloseEmployer.
        /// </summary>
        protected IControlCheckResult SuccessForEmployer(string description)
        {
            return new ElnControlCheckResult(isEmplControl: true) { CheckStatus = ControlCheckStatus.Success, Description = description };
        }

        /// <summary>
        /// Employer-part skip result, produced only by the default branches of the employer rules,
        /// that is, for states outside the six named ones.
        /// </summary>
        protected IControlCheckResult NotCheckedForEmployer(string description)
        {
            return new ElnControlCheckResult(isEmplControl: true) { CheckStatus = ControlCheckStatus.NotChecked, Description = description };
        }
    }
}
