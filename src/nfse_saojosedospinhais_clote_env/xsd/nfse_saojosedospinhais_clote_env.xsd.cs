/*
 * Shapes the request that queries a submitted lot. XmlSerializer writes ConsultarLoteRpsEnvio as
 * the root in the lot-query namespace, and its Prestador and Protocolo children go in that same
 * namespace because their declaring type is there. The provider's Cnpj and InscricaoMunicipal go
 * in the shared types namespace of tcIdentificacaoPrestador.
 */
namespace nfse_saojosedospinhais_clote_env.xsd
{
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/servico_consultar_lote_rps_envio_v03.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://nfe.sjp.pr.gov.br/servico_consultar_lote_rps_envio_v03.xsd", IsNullable=false)]
    public class ConsultarLoteRpsEnvio
    {
        
        public tcIdentificacaoPrestador Prestador;
        
        public string Protocolo;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcIdentificacaoPrestador
    {
        
        public string Cnpj;
        
        public string InscricaoMunicipal;
    }
}
