/*
 * Defines the request root ConsultarSituacaoLoteRpsEnvio for XmlSerializer. It carries a provider
 * identification, a Protocolo string, an optional signature and an Id attribute. The signature
 * content is untyped and is held as raw XML elements. These classes are separate .NET types from
 * the same-named ones in other namespaces, so instances cannot be shared across them.
 */
namespace nfse_saojosedospinhais_csit_env.xsd
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/servico_consultar_situacao_lote_rps_envio_v03.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://nfe.sjp.pr.gov.br/servico_consultar_situacao_lote_rps_envio_v03.xsd", IsNullable=false)]
    public class ConsultarSituacaoLoteRpsEnvio
    {
        
        /// <summary>
        /// The Prestador element itself is in the request's namespace, while its Cnpj and
        /// InscricaoMunicipal children take tcIdentificacaoPrestador's namespace.
        /// </summary>
        public tcIdentificacaoPrestador Prestador;
        
        public string Protocolo;
        
        /// <summary>
        /// Placed in the XML Signature namespace; when null the element is omitted, so an unsigned
        /// request serializes without it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#")]
        public SignatureType Signature;
        
        /// <summary>
        /// Written as an attribute on the root, omitted when null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcIdentificacaoPrestador
    {
    
        public string Cnpj;
    
        public string InscricaoMunicipal;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#")]
    [System.Xml.Serialization.XmlRootAttribute("DSAKeyValue", Namespace="http://www.w3.org/2000/09/xmldsig#", IsNullable=false)]
    public class DSAKeyValueType
    {
    
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] P;
    
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] Q;
    
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] G;
    
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] Y;
    
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] J;
    
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] Seed;
    
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] PgenCounter;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#")]
    public class SignatureType
    {
        
        /// <summary>
        /// XmlAnyElement gathers every child element of Signature on read and writes them back as
        /// they are, so its inner structure must already exist as XmlElement nodes before
        /// serialization.
        /// </summary>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Any;
    }
}
