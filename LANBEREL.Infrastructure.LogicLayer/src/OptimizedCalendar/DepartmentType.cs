namespace OptimizedCalendar
{

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://lorvitec.ru/Calendar.xsd")]
    public enum DepartmentType {
        
        ФНС,
        
        ПФР,
        
        ФСС,
        
        ФСРАР,
        
        РПН,
    }

}
