namespace OptimizedCalendar {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://lorvitec.ru/Calendar.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://lorvitec.ru/Calendar.xsd", IsNullable=false)]
    public partial class Calendar {
        
        private CalendarEvent[] eventField;
        
        private CalendarEventsTypes eventsTypesField;
        
        [System.Xml.Serialization.XmlElementAttribute("Event")]
        public CalendarEvent[] Event {
            get {
                return this.eventField;
            }
            set {
                this.eventField = value;
            }
        }
        
        public CalendarEventsTypes EventsTypes {
            get {
                return this.eventsTypesField;
            }
            set {
                this.eventsTypesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://lorvitec.ru/Calendar.xsd")]
    public partial class CalendarEvent {
        
        private string descriptionField;
        
        private int typeField;
        
        private System.DateTime dateField;
        
        private System.DateTime endDateField;
        
        private bool endDateFieldSpecified;
        
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="date")]
        public System.DateTime Date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="date")]
        public System.DateTime EndDate {
            get {
                return this.endDateField;
            }
            set {
                this.endDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EndDateSpecified {
            get {
                return this.endDateFieldSpecified;
            }
            set {
                this.endDateFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://lorvitec.ru/Calendar.xsd")]
    public partial class EventTypeBase {
        
        private int idField;
        
        private string headerField;
        
        private DepartmentType departmentField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Header {
            get {
                return this.headerField;
            }
            set {
                this.headerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DepartmentType Department {
            get {
                return this.departmentField;
            }
            set {
                this.departmentField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://lorvitec.ru/Calendar.xsd")]
    public partial class CalendarEventsTypes {
        
        private CalendarEventsTypesEventType[] eventTypeField;
        
        private CalendarEventsTypesReportEventType[] reportEventTypeField;
        
        [System.Xml.Serialization.XmlElementAttribute("EventType")]
        public CalendarEventsTypesEventType[] EventType {
            get {
                return this.eventTypeField;
            }
            set {
                this.eventTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ReportEventType")]
        public CalendarEventsTypesReportEventType[] ReportEventType {
            get {
                return this.reportEventTypeField;
            }
            set {
                this.reportEventTypeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://lorvitec.ru/Calendar.xsd")]
    public partial class CalendarEventsTypesEventType : EventTypeBase {
        
        private string[] relatedReportIdentifierField;
        
        [System.Xml.Serialization.XmlElementAttribute("RelatedReportIdentifier")]
        public string[] RelatedReportIdentifier {
            get {
                return this.relatedReportIdentifierField;
            }
            set {
                this.relatedReportIdentifierField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://lorvitec.ru/Calendar.xsd")]
    public partial class CalendarEventsTypesReportEventType : EventTypeBase {
        
        private string reportIdentifierField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ReportIdentifier {
            get {
                return this.reportIdentifierField;
            }
            set {
                this.reportIdentifierField = value;
            }
        }
    }
}
