/*
 * Validates a tax document in two stages. XSD validation from the base class runs first, and
 * Schematron rules run with the same schema stream only if that stage found nothing. The caller's
 * stream position is put back afterwards.
 */
using Etalon = TALMETRA.Etalon;
using LANBEREL.TalmetraCheck;
using LANBEREL.TalmetraCheck.Utils;
using LANBEREL.TalmetraCore;
using LANBEREL.TalmetraCore.Entities;
using LANBEREL.TalmetraCore.Enums;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Schema;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.FormInfrastructure.TALMETRA.Entities
{
    public class TaxByXsdCheckStartegy : ByXsdCheckStartegy
    {
        public TaxByXsdCheckStartegy(Stream xsdStream, ITalmetraEntitiesFactory talmetraEntitiesFactory, ITalmetraValidatingReaderFactory talmetraReaderFactory)
            : base(xsdStream, talmetraEntitiesFactory, talmetraReaderFactory)
        {}

        public override IEnumerable<ITalmetraError> Check(Stream data)
        {
            var pos = data.Position;
            try
            {
                // Both stages read from the start, wherever the caller left the stream.
                data.Position = 0L;
                var errors = base.CheckByXSD(data);
                // Schematron is skipped when the XSD stage reports errors, so one result never
                // mixes the two kinds.
                if (errors.Count() > 0)
                {
                    return errors;
                }

                data.Position = 0L;
                // The schema stream is shared with the base class, so it is rewound before
                // Schematron reads it.
                _schemaStream.Position = 0L;
                return ValidateBySchematron(data, _schemaStream);
            }
            finally
            {
                data.Position = pos;
            }
        }

        private List<ITalmetraError> ValidateBySchematron(Stream xmlStream, Stream xsdStream)
        {
            return new UschSchematronValidator("LANBEREL.TalmetraCore.Schematron.XsltImplementation.Templates.", _talmetraEntitiesFactory).Validate(xmlStream, xsdStream);
        }
    }
}
