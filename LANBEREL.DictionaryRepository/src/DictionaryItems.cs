#pragma warning disable 1591

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.quavomex.ru/Schema/dictionary")]
[System.Xml.Serialization.XmlRootAttribute("Dictionary", Namespace="http://www.quavomex.ru/Schema/dictionary", IsNullable=false)]
public partial class DictionaryType
{
    private string labelField;

    private EntryTypeBase[] itemsField;

    /// <remarks/>
    public string Label
    {
        get
        {
            return this.labelField;
        }
        set
        {
            this.labelField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("Entry", typeof(EntryType))]
    [System.Xml.Serialization.XmlElementAttribute("Group", typeof(GroupType))]
    [System.Xml.Serialization.XmlElementAttribute("ExternalEntry", typeof(ExternalEntryType))]
    public EntryTypeBase[] Items
    {
        get
        {
            return this.itemsField;
        }
        set
        {
            this.itemsField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.quavomex.ru/Schema/dictionary")]
public partial class EntryType : EntryTypeBase
{
    private string abbreviationField;

    private string noteField;

    private EntryType[] entryField;
    private ExternalEntryType[] externalEntryField;

    /// <remarks/>
    public string Abbreviation
    {
        get
        {
            return this.abbreviationField;
        }
        set
        {
            this.abbreviationField = value;
        }
    }

    /// <remarks/>
    public string Note
    {
        get
        {
            return this.noteField;
        }
        set
        {
            this.noteField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("ExternalEntry")]
    public ExternalEntryType[] ExternalEntries
    {
        get
        {
            return this.externalEntryField;
        }
        set
        {
            this.externalEntryField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("Entry")]
    public EntryType[] Entry
    {
        get
        {
            return this.entryField;
        }
        set
        {
            this.entryField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.quavomex.ru/Schema/dictionary")]
public partial class ExternalEntryType : EntryTypeBase
{
    private string abbreviationField;

    private string noteField;

    private string innerEntriesPathField;

    /// <remarks/>
    public string Abbreviation {
        get {
            return this.abbreviationField;
        }
        set {
            this.abbreviationField = value;
        }
    }
    
    /// <remarks/>
    public string Note {
        get {
            return this.noteField;
        }
        set {
            this.noteField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute("InnerEntriesPath")]
    public string InnerEntriesPath {
        get {
            return this.innerEntriesPathField;
        }
        set {
            this.innerEntriesPathField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(GroupType))]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(EntryType))]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.quavomex.ru/Schema/dictionary")]
public abstract partial class EntryTypeBase
{
    private string labelField;

    private string keyField;

    /// <remarks/>
    public string Label
    {
        get
        {
            return this.labelField;
        }
        set
        {
            this.labelField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Key
    {
        get
        {
            return this.keyField;
        }
        set
        {
            this.keyField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.quavomex.ru/Schema/dictionary")]
public partial class GroupType : EntryTypeBase
{
    private EntryTypeBase[] itemsField;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("Entry", typeof(EntryType))]
    [System.Xml.Serialization.XmlElementAttribute("Group", typeof(GroupType))]
    public EntryTypeBase[] Items {
        get {
            return this.itemsField;
        }
        set {
            this.itemsField = value;
        }
    }
}
#pragma warning restore 1591
