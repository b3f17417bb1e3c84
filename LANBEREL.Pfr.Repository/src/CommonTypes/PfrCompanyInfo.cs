/*
 * Holds the identity data of a payer. The constructor and setters are protected, so code outside
 * subclasses builds it only through GetOrgCompany, which leaves IPFio null, or GetIP, which leaves
 * Kpp and OrgName null.
 */
namespace LANBEREL.Pfr.Repository.CommonTypes
{	
	using LANBEREL.Repository;

    public class PfrCompanyInfo
	{
		public string Inn
        {
            get;
            protected set;
        }

		public string Kpp
        {
            get;
            protected set;
        }

		public string RegNumber
        {
            get;
            protected set;
        }

		public string OrgName
        {
            get;
            protected set;
        }
		
		public IBaseFioEntity IPFio
        {
            get;
            protected set;
        }

		protected PfrCompanyInfo()
		{			
		}
		
		public static PfrCompanyInfo GetOrgCompany( string inn, string kpp, string regNumber, string orgName)
		{
            return new PfrCompanyInfo {Inn = inn, Kpp = kpp, OrgName = orgName, RegNumber = regNumber};
		}

		public static PfrCompanyInfo GetIP( string inn, string regNumber, string имя, string фамилия, string отчество)
		{
            // FioEntity receives фамилия, имя, отчество in that order, not in this method's
            // parameter order.
            return new PfrCompanyInfo { Inn = inn, RegNumber = regNumber, IPFio = new FioEntity(фамилия, имя, отчество) };
		}
	}
}
