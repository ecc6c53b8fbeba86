using System.Xml.Serialization;


/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="net.belnolio.licens")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="net.belnolio.licens", IsNullable=false)]
public partial class licenseinformation {
    
    private tvalidationresponse tvalidationresponseField;
    
    private tregistrationdata tregistrationdataField;
    
    /// <remarks/>
    public tvalidationresponse tvalidationresponse {
        get {
            return this.tvalidationresponseField;
        }
        set {
            this.tvalidationresponseField = value;
        }
    }
    
    /// <remarks/>
    public tregistrationdata tregistrationdata {
        get {
            return this.tregistrationdataField;
        }
        set {
            this.tregistrationdataField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="net.belnolio.licens")]
public partial class tvalidationresponse {
    
    private AppInfo appField;
    
    private AuthInfo authField;
    
    private param[] extrasField;
    
    private string checksumField;
    
    private string tstampField;
    
    private string asdemoField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("app")]
    public AppInfo App {
        get {
            return this.appField;
        }
        set {
            this.appField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("auth")]
    public AuthInfo Auth {
        get {
            return this.authField;
        }
        set {
            this.authField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
    public param[] extras {
        get {
            return this.extrasField;
        }
        set {
            this.extrasField = value;
        }
    }
    
    /// <remarks/>
    public string checksum {
        get {
            return this.checksumField;
        }
        set {
            this.checksumField = value;
        }
    }
    
    /// <remarks/>
    public string tstamp {
        get {
            return this.tstampField;
        }
        set {
            this.tstampField = value;
        }
    }
    
    /// <remarks/>
    public string asdemo {
        get {
            return this.asdemoField;
        }
        set {
            this.asdemoField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(TypeName="app", Namespace="net.belnolio.licens")]
public partial class AppInfo {
    
    private string appnameField;
    
    private string versionField;
    
    private string usersField;
    
    /// <remarks/>
    public string appname {
        get {
            return this.appnameField;
        }
        set {
            this.appnameField = value;
        }
    }
    
    /// <remarks/>
    public string version {
        get {
            return this.versionField;
        }
        set {
            this.versionField = value;
        }
    }
    
    /// <remarks/>
    public string users {
        get {
            return this.usersField;
        }
        set {
            this.usersField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="net.belnolio.licens")]
public partial class tregistrationdata {
    
    private string orgnrField;
    
    private string validationkeyField;
    
    private string companynameField;
    
    private string address1Field;
    
    private string address2Field;
    
    private string cityField;
    
    private string zipField;
    
    private string telephoneField;
    
    private string faxField;
    
    /// <remarks/>
    public string orgnr {
        get {
            return this.orgnrField;
        }
        set {
            this.orgnrField = value;
        }
    }
    
    /// <remarks/>
    public string validationkey {
        get {
            return this.validationkeyField;
        }
        set {
            this.validationkeyField = value;
        }
    }
    
    /// <remarks/>
    public string companyname {
        get {
            return this.companynameField;
        }
        set {
            this.companynameField = value;
        }
    }
    
    /// <remarks/>
    public string address1 {
        get {
            return this.address1Field;
        }
        set {
            this.address1Field = value;
        }
    }
    
    /// <remarks/>
    public string address2 {
        get {
            return this.address2Field;
        }
        set {
            this.address2Field = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("city")]
    public string City {
        get {
            return this.cityField;
        }
        set {
            this.cityField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("zip")]
    public string PostalCode {
        get {
            return this.zipField;
        }
        set {
            this.zipField = value;
        }
    }
    
    /// <remarks/>
    public string telephone {
        get {
            return this.telephoneField;
        }
        set {
            this.telephoneField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("fax")]
    public string Fax {
        get {
            return this.faxField;
        }
        set {
            this.faxField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="net.belnolio.licens")]
public partial class param {
    
    private string nameField;
    
    private string valueField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("name")]
    public string Name {
        get {
            return this.nameField;
        }
        set {
            this.nameField = value;
        }
    }
    
    /// <remarks/>
    public string value {
        get {
            return this.valueField;
        }
        set {
            this.valueField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(TypeName="auth", Namespace="net.belnolio.licens")]
public partial class AuthInfo {
    
    private string orgnrField;
    
    private string ucidField;
    
    private string ftgnameField;
    
    private string regkeyField;
    
    /// <remarks/>
    public string orgnr {
        get {
            return this.orgnrField;
        }
        set {
            this.orgnrField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("ucid")]
    public string UniqueId {
        get {
            return this.ucidField;
        }
        set {
            this.ucidField = value;
        }
    }
    
    /// <remarks/>
    public string ftgname {
        get {
            return this.ftgnameField;
        }
        set {
            this.ftgnameField = value;
        }
    }
    
    /// <remarks/>
    public string regkey {
        get {
            return this.regkeyField;
        }
        set {
            this.regkeyField = value;
        }
    }
}
