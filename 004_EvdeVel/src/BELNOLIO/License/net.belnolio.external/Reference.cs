// The licence web service's client (the web reference net.belnolio.external), written from the
// calls BELNOLIOLicence makes: a document/literal SOAP client over System.Web.Services.
namespace BELNOLIO.License.net.belnolio.external {
    using System;
    using System.ComponentModel;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="LicensServiceBinding", Namespace="net.belnolio.licens")]
    public partial class LicensService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        public LicensService(string url) {
            // The only constructor shown takes the endpoint address from the caller. Each Invoke
            // below posts its request to this Url. Nothing else is set here, so timeout,
            // credentials and proxy keep the defaults of SoapHttpClientProtocol.
            this.Url = url;
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("net.belnolio.licens#validateApplication", RequestNamespace="net.belnolio.licens", ResponseNamespace="net.belnolio.licens", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
        public TValidationResponse validateApplication(TAuth auth, TApp app, [System.Xml.Serialization.XmlArrayItemAttribute("item")] TExtraInfo[] extras) {
            // Invoke serializes the array as child elements of one wrapped validateApplication
            // element in the net.belnolio.licens namespace, in array order. That order must match
            // the method's parameter list, or the parts are written under the wrong names. The
            // extras array becomes a wrapper element with one "item" child per entry. The call
            // blocks until the reply arrives. A SOAP fault from the service is raised as a
            // SoapException, and a transport failure as a WebException.
            object[] results = this.Invoke("validateApplication", new object[] {
                        auth,
                        app,
                        extras});
            // Invoke returns the deserialized return parts, and the single "return" element is
            // entry 0. Because that element is declared nullable, an xsi:nil reply arrives here as
            // null, so callers must check it before reading auth, app, extras or checksum. Inside
            // a response, tstamp and asdemo are value types, so if their elements are missing they
            // read as DateTime.MinValue and 0.
            return ((TValidationResponse)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("net.belnolio.licens#registerUserInformation", RequestNamespace="net.belnolio.licens", ResponseNamespace="net.belnolio.licens", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
        public string registerUserInformation(TAuth auth, TApp app, TRegistrationData regdata, bool reregister) {
            // This follows the same wrapped document/literal pattern, with four parts in parameter
            // order. The reregister flag is written as an xsd:boolean element ("true" or "false").
            // The regdata fields go out as child elements of a TRegistrationData element named
            // after the parameter.
            object[] results = this.Invoke("registerUserInformation", new object[] {
                        auth,
                        app,
                        regdata,
                        reregister});
            // The "return" element is read back as plain text and cast to string. A nil return
            // therefore gives null rather than an empty string, and callers must treat the two
            // differently.
            return ((string)(results[0]));
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="net.belnolio.licens")]
    public partial class TAuth {
        /// <remarks/>
        public string orgnr { get; set; }
        /// <remarks/>
        public string ftgname { get; set; }
        /// <remarks/>
        public string serial { get; set; }
        /// <remarks/>
        public string ucid { get; set; }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="net.belnolio.licens")]
    public partial class TApp {
        /// <remarks/>
        public string appname { get; set; }
        /// <remarks/>
        public string version { get; set; }
        /// <remarks/>
        public string users { get; set; }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="net.belnolio.licens")]
    public partial class TExtraInfo {
        /// <remarks/>
        public string param { get; set; }
        /// <remarks/>
        public string value { get; set; }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="net.belnolio.licens")]
    public partial class TRegistrationData {
        /// <remarks/>
        public string orgnr { get; set; }
        /// <remarks/>
        public string validationkey { get; set; }
        /// <remarks/>
        public string companyname { get; set; }
        /// <remarks/>
        public string address1 { get; set; }
        /// <remarks/>
        public string address2 { get; set; }
        /// <remarks/>
        public string city { get; set; }
        /// <remarks/>
        public string zip { get; set; }
        /// <remarks/>
        public string telephone { get; set; }
        /// <remarks/>
        public string fax { get; set; }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="net.belnolio.licens")]
    public partial class TValidationResponse {
        /// <remarks/>
        public TAuth auth { get; set; }
        /// <remarks/>
        public TApp app { get; set; }
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("item")]
        public TExtraInfo[] extras { get; set; }
        /// <remarks/>
        public string checksum { get; set; }
        /// <remarks/>
        public System.DateTime tstamp { get; set; }
        /// <remarks/>
        public int asdemo { get; set; }
    }
}
