using System.Xml.Serialization;
using LANBEREL.TalmetraTranslation;

/// <remarks/>
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://vendor.example/SchemaDescription.xsd")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://vendor.example/SchemaDescription.xsd", IsNullable=false)]
public class SchemaDescription {
    
    private TagType[] tagField;
    
    private SchematronCheckType[] shematronChecksField;
    
    private string schemaNameField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("Tag")]
    public TagType[] Tags {
        get {
            return this.tagField;
        }
        set {
            this.tagField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlArrayItemAttribute("SchematronCheck", IsNullable=false)]
    public SchematronCheckType[] ShematronChecks {
        get {
            return this.shematronChecksField;
        }
        set {
            this.shematronChecksField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string SchemaName {
        get {
            return this.schemaNameField;
        }
        set {
            this.schemaNameField = value;
        }
    }
}

/// <remarks/>
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://vendor.example/SchemaDescription.xsd")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
[System.SerializableAttribute()]
public enum TagTypeUse {
    
    /// <remarks/>
    optional,
    
    /// <remarks/>
    required,
}

/// <remarks/>
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://vendor.example/SchemaDescription.xsd")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class TagType {
    
    private TagType[] tagField;
    
    private string[] forVersionsField;
    
    private ErrorMessagesTypeErrorMessage[] errorMessagesField;
    
    private string nameField;
    
    private string descriptionField;

    private TagTypeUse useField;

    public TagType() {
        this.useField = TagTypeUse.required;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("Tag")]
    public TagType[] Tags {
        get {
            return this.tagField;
        }
        set {
            this.tagField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlArrayItemAttribute("Version", IsNullable=false)]
    public string[] ForVersions {
        get {
            return this.forVersionsField;
        }
        set {
            this.forVersionsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlArrayItemAttribute("ErrorMessage", Namespace="http://vendor.example/ErrorMessageTemplates.xsd", IsNullable=false)]
    public ErrorMessagesTypeErrorMessage[] ErrorMessages {
        get {
            return this.errorMessagesField;
        }
        set {
            this.errorMessagesField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Name {
        get {
            return this.nameField;
        }
        set {
            this.nameField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Description {
        get {
            return this.descriptionField;
        }
        set {
            this.descriptionField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    [System.ComponentModel.DefaultValueAttribute(TagTypeUse.required)]
    public TagTypeUse Use {
        get {
            return this.useField;
        }
        set {
            this.useField = value;
        }
    }
}

/// <remarks/>
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://vendor.example/SchemaDescription.xsd")]
[System.SerializableAttribute()]
public class SchematronCheckType {
    
    private string contextField;
    
    private string pathField;
    
    private string descriptionField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Context {
        get {
            return this.contextField;
        }
        set {
            this.contextField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Path {
        get {
            return this.pathField;
        }
        set {
            this.pathField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Description {
        get {
            return this.descriptionField;
        }
        set {
            this.descriptionField = value;
        }
    }
}
