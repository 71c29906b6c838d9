/*
 * Sends requests to the city's SOAP service and returns its replies as plain strings. Each of the
 * five methods passes its operation name and both arguments to Invoke. Invoke wraps them in an
 * RPC-style envelope, posts it to Url with the SOAPAction namespace#operation and returns the
 * reply's values. Callers build and sign the request XML text themselves and parse the returned
 * string; this class handles only the envelope.
 */
namespace proxy_saojose
{
    using System.Web.Services;
    using System.Web.Services.Protocols;

    /// <summary>
    /// SOAP client of the city's NFS-e web service. Every operation is an RPC call in the
    /// namespace http://nfe.sjp.pr.gov.br with the header as arg0 and the request XML as text in
    /// arg1; the reply XML comes back as text in the element return.
    /// </summary>
    [System.Web.Services.WebServiceBindingAttribute(Name="nfseBinding", Namespace="http://nfe.sjp.pr.gov.br")]
    public partial class nfse : System.Web.Services.Protocols.SoapHttpClientProtocol
    {

        /// <summary>
        /// The constructor only sets a default Url. Assigning Url afterwards sends every call to
        /// another endpoint without changing the methods.
        /// </summary>
        public nfse()
        {
            this.Url = "https://nfe.sjp.pr.gov.br/servicos/issOnline2/ws/index.php";
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://nfe.sjp.pr.gov.br#RecepcionarLoteRpsV3", RequestNamespace="http://nfe.sjp.pr.gov.br", ResponseNamespace="http://nfe.sjp.pr.gov.br")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string RecepcionarLoteRpsV3(string arg0, string arg1)
        {
            // When the service answers with a SOAP fault, Invoke throws a SoapException. A
            // transport failure, such as a timeout or a TLS error, raises a WebException. In both
            // cases no string is returned.
            object[] results = this.Invoke("RecepcionarLoteRpsV3", new object[] { arg0, arg1 });
            // These methods have no out or ref parameters, so results holds a single entry, the
            // text of the return element.
            return ((string)(results[0]));
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://nfe.sjp.pr.gov.br#ConsultarSituacaoLoteRpsV3", RequestNamespace="http://nfe.sjp.pr.gov.br", ResponseNamespace="http://nfe.sjp.pr.gov.br")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string ConsultarSituacaoLoteRpsV3(string arg0, string arg1)
        {
            object[] results = this.Invoke("ConsultarSituacaoLoteRpsV3", new object[] { arg0, arg1 });
            return ((string)(results[0]));
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://nfe.sjp.pr.gov.br#ConsultarLoteRpsV3", RequestNamespace="http://nfe.sjp.pr.gov.br", ResponseNamespace="http://nfe.sjp.pr.gov.br")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string ConsultarLoteRpsV3(string arg0, string arg1)
        {
            object[] results = this.Invoke("ConsultarLoteRpsV3", new object[] { arg0, arg1 });
            return ((string)(results[0]));
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://nfe.sjp.pr.gov.br#ConsultarNfsePorRpsV3", RequestNamespace="http://nfe.sjp.pr.gov.br", ResponseNamespace="http://nfe.sjp.pr.gov.br")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string ConsultarNfsePorRpsV3(string arg0, string arg1)
        {
            object[] results = this.Invoke("ConsultarNfsePorRpsV3", new object[] { arg0, arg1 });
            return ((string)(results[0]));
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://nfe.sjp.pr.gov.br#ConsultarNfseV3", RequestNamespace="http://nfe.sjp.pr.gov.br", ResponseNamespace="http://nfe.sjp.pr.gov.br")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string ConsultarNfseV3(string arg0, string arg1)
        {
            object[] results = this.Invoke("ConsultarNfseV3", new object[] { arg0, arg1 });
            return ((string)(results[0]));
        }
    }
}
