/*
 * Shapes the request that looks up an NFS-e by its RPS. ConsultarNfseRpsEnvio is the root in its
 * own service namespace, and its IdentificacaoRps and Prestador children share that namespace. The
 * fields inside them, Numero, Serie, Tipo, Cnpj and InscricaoMunicipal, are in the shared types
 * namespace.
 */
namespace nfse_saojosedospinhais_cnrps_env.xsd
{
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/servico_consultar_nfse_rps_envio_v03.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://nfe.sjp.pr.gov.br/servico_consultar_nfse_rps_envio_v03.xsd", IsNullable=false)]
    public class ConsultarNfseRpsEnvio
    {
        
        public tcIdentificacaoRps IdentificacaoRps;
        
        public tcIdentificacaoPrestador Prestador;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcIdentificacaoRps
    {
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string Numero;
        
        public string Serie;
        
        /// <summary>
        /// Tipo has no Specified flag, so it is always written and is 0 when the caller leaves it
        /// unset.
        /// </summary>
        public sbyte Tipo;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcIdentificacaoPrestador
    {
        
        public string Cnpj;
        
        public string InscricaoMunicipal;
    }
}
