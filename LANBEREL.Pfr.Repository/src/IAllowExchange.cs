/*
 * Declares exchange permission checks by ExchangeType or PFRLetterKind, narrowed to a district
 * through ForDistrict, which returns another IAllowExchange.
 */
using LANBEREL.Pfr.Repository.Enums;

namespace LANBEREL.PFR.Repository
{
    public interface IAllowExchange
    {
        IAllowExchange ForDistrict( string districtCode );
        bool Allow( ExchangeType exType );
        bool Allow( PFRLetterKind letKind );
        bool AllowSendingToAnyDepartment( ExchangeType exType );
        bool AllowSendingToAnyDepartment( PFRLetterKind letKind );
    }
}
