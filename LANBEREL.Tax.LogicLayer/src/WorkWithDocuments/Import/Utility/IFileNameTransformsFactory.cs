/*
 * Factory contract that maps a source file name, connection and target route to typed tax file
 * names: XML, text or XML query.
 */
using System;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.Repository.FileNames;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import.Utility
{
    public interface IFileNameTransformsFactory
    {
        XmlTaxFileName GetTransformXmlFileName(String xmlFileName, IConnection connection, ITaxRoute targetRoute);
        
        TextTaxFileName GetTransformTextFileName(String xmlFileName, IConnection connection, ITaxRoute targetRoute);

        /// <summary>
        /// This overload differs from the one above only by the extra procuration content bytes.
        /// </summary>
        XmlTaxFileName GetTransformXmlFileName(String xmlFileName, IConnection connection, ITaxRoute targetRoute, byte[] procurationContent);

        XmlQueryFileName GetTransformXmlQueryName(String xmlFileName, IConnection connection, ITaxRoute targetRoute);
    }
}
