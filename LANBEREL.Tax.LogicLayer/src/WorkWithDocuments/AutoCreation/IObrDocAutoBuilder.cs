/*
 * Declares a fluent builder contract for filling a document: every setter returns
 * IObrDocAutoBuilder, so calls can be chained in any order the implementation accepts. The
 * interface extends IInitializedDocBuilder.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.IU_OBRNP_1_852_01_05_03_01;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Send;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Transform;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Utility;
using LANBEREL.Utility.Transforms;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation
{
    public interface IObrDocAutoBuilder: IInitializedDocBuilder
    {
        IObrDocAutoBuilder SetAddress(IAddress address);

        IObrDocAutoBuilder SetAbonentKpp(string kppString);

        IObrDocAutoBuilder SetRelayTaxCode(string route);

        /// <summary>
        /// The signer is given as three separate name strings and a post, plus a right value typed
        /// by the generated ФайлДокументПодписантПрПодп class.
        /// </summary>
        IObrDocAutoBuilder SetSigner(string firstName, string sername, string thirdtName, string post,
            ФайлДокументПодписантПрПодп signerRight);

        IObrDocAutoBuilder SetOrgSender(string inn, string kpp, string name);

        IObrDocAutoBuilder SetNp(string inn, string name);

        /// <summary>
        /// Unlike SetOrgSender, which takes a plain name string, this takes the name as an
        /// IBaseFioEntity.
        /// </summary>
        IObrDocAutoBuilder SetIPSender(string inn, IBaseFioEntity fio);
    }
}
