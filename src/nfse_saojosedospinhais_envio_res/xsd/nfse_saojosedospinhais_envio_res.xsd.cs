/*
 * Reads the error list the city returns for a submitted lot. Each MensagemRetorno element directly
 * under the ListaMensagemRetorno root becomes one tcMensagemRetorno with a code, a message and a
 * suggested correction, all in the shared types namespace.
 */
namespace nfse_saojosedospinhais_envio_res.xsd
{
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd", IsNullable=false)]
    public class ListaMensagemRetorno
    {
        
        [System.Xml.Serialization.XmlElementAttribute("MensagemRetorno")]
        public tcMensagemRetorno[] MensagemRetorno;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcMensagemRetorno
    {
        
        public string Codigo;
        
        public string Mensagem;
        
        public string Correcao;
    }
}
