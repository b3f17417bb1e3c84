/*
 * Lets code store a ScanResult on an object; the property is write-only.
 */
using LANBEREL.Pfr.LogicLayer.Entities.Documentinfo;

namespace LANBEREL.Pfr.LogicLayer.Entities
{
    public interface IScannable
    {        
        ScanResultEnum ScanResult { set; }
    }
}
