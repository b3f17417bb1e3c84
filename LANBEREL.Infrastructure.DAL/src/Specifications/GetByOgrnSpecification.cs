/*
 * The search text is normalized once in the constructor, and each candidate's number is normalized
 * the same way at check time, so both sides are compared lowercased and trimmed.
 */
using LANBEREL.Utility.Specifications;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.DAL.Specifications
{
	/// <summary>
	/// Case-insensitive substring match on OgrnString. Companies without a number never match.
	/// </summary>
	internal class GetByOgrnSpecification : CompositeSpecification<ICompany>
	{
		private string _ogrn;


		public GetByOgrnSpecification(string ogrn)
		{
			// A null search leaves _ogrn null, which makes every candidate fail the check below.
			if (ogrn != null)
			{
				_ogrn = ogrn.ToLower().Trim();
			}
		}


        public override bool IsSatisfiedBy(ICompany candidate)
        {
            if (string.IsNullOrEmpty(candidate.OgrnString))
            {
                return false;
            }

            return _ogrn != null && candidate.OgrnString.ToLower().Trim().Contains(_ogrn);
        }
    }
}
