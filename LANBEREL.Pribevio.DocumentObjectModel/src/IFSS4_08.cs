/*
 * Exposes four get-only sections of one document through a single interface.
 */
namespace LANBEREL.Pribevio.DocumentObjectModel {
    
    
    public interface IFSS4_08 {
        ТитульныйЛистТип ТитульныйЛист {get;}
        Раздел1Тип Раздел1 {get;}
        Раздел2Тип Раздел2 {get;}
        СКЕТип СКЕ {get;}
    }

}
