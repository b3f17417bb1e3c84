/*
 * Turns an ЕНВД applicability result into an XML form stream. The taxpayer type picks the form
 * class, the activity code goes into a single СвПредДеят entry, and XmlSerializer writes the
 * object into memory.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using LANBEREL.Repository.Enums;

namespace FinancialAnalysis.LogicLayer.ENVD
{
    public class EnvdRequestConverter
    {
        public Stream ConvertToXml(ИВозможностьПримененияЕНВД применение)
        {
            object form = null;

            // Organizations map to the ЕНВД1 form, and individual entrepreneurs map to ЕНВД2.
            // A taxpayer type of None throws.
            switch (применение.Компания.TaxpayerType)
            {
                case TaxpayerTypeEnum.Organization:
                    form = OrganizationConvert(применение);
                    break;
                case TaxpayerTypeEnum.IndividualWithoutWorkers:
                case TaxpayerTypeEnum.IndividualWithWorkers:
                    form = IndividualConvert(применение);
                    break;
                case TaxpayerTypeEnum.None:
                    // None is rejected with an exception before any form is built.
                    throw new IndexOutOfRangeException("T_T");
            }

            return Serialize(form);
        }

        private Stream Serialize(object form)
        {
            // The serializer is created from the runtime type, since form is typed as object and
            // differs per branch.
            XmlSerializer serializer = new XmlSerializer(form.GetType());
            MemoryStream stream = new MemoryStream();
            serializer.Serialize(stream, form);
            // The stream is returned positioned after the written XML, so a reader must rewind it
            // before reading.
            return stream;
        }

        private object IndividualConvert(ИВозможностьПримененияЕНВД применение)
        {
            var xml = new LANBEREL.CameralCheckModel.Entities.UT_ENVD2_1_503_00_05_03_01.UT_ENVD2_1_503_00_05_03_01();
            xml.Документ.ЕНВД2.СвПредДеят = new LANBEREL.CameralCheckModel.Entities.UT_ENVD2_1_503_00_05_03_01.ФайлДокументЕНВД2СвПредДеят[]
                            {
                                new LANBEREL.CameralCheckModel.Entities.UT_ENVD2_1_503_00_05_03_01.ФайлДокументЕНВД2СвПредДеят()
                                    {
                                        // The "00" format pads the code to two digits, for example
                                        // 5 becomes "05" and 12 stays "12".
                                        КодВД = применение.ВидДеятельности.ToString("00")
                                    }
                            };
            return xml;
        }

        private object OrganizationConvert(ИВозможностьПримененияЕНВД применение)
        {
            var xml = new LANBEREL.CameralCheckModel.Entities.UT_ENVD1_1_502_00_05_03_01.UT_ENVD1_1_502_00_05_03_01();
            xml.Документ.ЕНВД1.СвПредДеят = new LANBEREL.CameralCheckModel.Entities.UT_ENVD1_1_502_00_05_03_01.ФайлДокументЕНВД1СвПредДеят[]
                            {
                                new LANBEREL.CameralCheckModel.Entities.UT_ENVD1_1_502_00_05_03_01.ФайлДокументЕНВД1СвПредДеят()
                                   {
                                       КодВД = применение.ВидДеятельности.ToString("00")
                                   }
                            };
            return xml;
        }
    }
}
