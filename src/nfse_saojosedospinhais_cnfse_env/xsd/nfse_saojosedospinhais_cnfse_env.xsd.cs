/*
 * Declares the classes XmlSerializer maps to and from the request document of the invoice query
 * service. ConsultarNfseEnvio is the root and carries the provider identification, an invoice
 * number and an Id attribute. The tc-prefixed classes are shared types in the tipos namespace that
 * nest inside it. None of the classes hold logic, so element names, namespaces and XSD types are
 * set by the attributes alone.
 */
namespace nfse_saojosedospinhais_cnfse_env.xsd {
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcIdentificacaoIntermediarioServico {
        
        public string RazaoSocial;
        
        public tcCpfCnpj CpfCnpj;
        
        public string InscricaoMunicipal;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcCpfCnpj {
        
        /// <summary>
        /// Only one of Cpf or Cnpj is written. The element name comes from ItemElementName, not
        /// from the order of these attributes, and on read the serializer sets ItemElementName from
        /// whichever element it found.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Cpf", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("Cnpj", typeof(string))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public string Item;
        
        /// <summary>
        /// Defaults to Cnpj, the enum's first member. A new instance whose Item holds a CPF is
        /// therefore written as a Cnpj element unless this is set to Cpf.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType ItemElementName;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcIdentificacaoTomador {
        
        public tcCpfCnpj CpfCnpj;
        
        public string InscricaoMunicipal;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/servico_consultar_nfse_envio_v03.xsd")]
    public class ConsultarNfseEnvioPeriodoEmissao {
        
        /// <summary>
        /// DataType date drops the time of day, so any time component set on these fields is lost
        /// on serialization.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime DataInicial;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime DataFinal;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd", IsNullable=false)]
    public class ListaMensagemRetorno {
        
        [System.Xml.Serialization.XmlElementAttribute("MensagemRetorno")]
        public tcMensagemRetorno[] MensagemRetorno;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcMensagemRetorno {
        
        public string Codigo;
        
        public string Mensagem;
        
        public string Correcao;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/servico_consultar_nfse_envio_v03.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://nfe.sjp.pr.gov.br/servico_consultar_nfse_envio_v03.xsd", IsNullable=false)]
    public class ConsultarNfseEnvio {
        
        public tcIdentificacaoPrestador Prestador;
        
        /// <summary>
        /// Kept as a string typed as nonNegativeInteger, so invoice numbers are not limited by the
        /// range of a .NET integer.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string NumeroNfse;
        
        /// <summary>
        /// Written as an Id attribute on the root element rather than as a child element.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcIdentificacaoPrestador {
        
        public string Cnpj;
        
        public string InscricaoMunicipal;
    }

    /// <summary>
    /// The serializer pairs these member names with the element names in tcCpfCnpj's XmlElement
    /// attributes, so they must match. IncludeInSchema=false keeps the enum out of generated
    /// schemas.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd", IncludeInSchema=false)]
    public enum ItemChoiceType {
        
        Cnpj,
        
        Cpf,
    }
}
