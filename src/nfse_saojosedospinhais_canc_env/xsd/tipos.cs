/*
 * Describes the cancellation request document for XmlSerializer. The CancelarNfseEnvio root holds
 * a Pedido, whose InfPedidoCancelamento carries IdentificacaoNfse, CodigoCancelamento and an Id
 * attribute, next to a Signature kept as raw xmldsig elements. The attributes on each field fix
 * element names, namespaces and encodings, so renaming a field or moving a class to another
 * namespace changes the XML produced and read.
 */
namespace nfse_saojosedospinhais_canc_env.xsd {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/servico_cancelar_nfse_envio_v03.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://nfe.sjp.pr.gov.br/servico_cancelar_nfse_envio_v03.xsd", IsNullable=false)]
    public class CancelarNfseEnvio {
        
        /// <summary>
        /// Unqualified form writes and reads Pedido with no namespace, unlike the root and the
        /// Signature sibling. When reading, a Pedido element that has a namespace does not match
        /// this field, so the field stays null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public tcPedidoCancelamento Pedido;
        
        /// <summary>
        /// Written in the xmldsig namespace rather than the root's. SignatureType takes its content
        /// through XmlAnyElement, so the signature's elements pass through without being parsed.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#")]
        public SignatureType Signature;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcInfPedidoCancelamento {
        
        public tcIdentificacaoNfse IdentificacaoNfse;
        
        public string CodigoCancelamento;
        
        /// <summary>
        /// Serialized as an attribute of InfPedidoCancelamento rather than a child element. A null
        /// Id leaves the attribute out.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcIdentificacaoNfse {
        
        /// <summary>
        /// Held as a string, so the number is not limited to the range of int.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string Numero;
        
        public string Cnpj;
        
        public string InscricaoMunicipal;
        
        /// <summary>
        /// This is a value type, so it is always written, and an unset field goes out as 0.
        /// </summary>
        public int CodigoMunicipio;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#")]
    [System.Xml.Serialization.XmlRootAttribute("DSAKeyValue", Namespace="http://www.w3.org/2000/09/xmldsig#", IsNullable=false)]
    public class DSAKeyValueType {
        
        /// <summary>
        /// Each byte array becomes base64 text, and a null array is left out of the output.
        /// </summary>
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

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd", IsNullable=false)]
    public class ListaMensagemRetorno {
        
        /// <summary>
        /// The array has no wrapper element: each item is a MensagemRetorno element placed directly
        /// under ListaMensagemRetorno.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("MensagemRetorno")]
        public tcMensagemRetorno[] MensagemRetorno;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcMensagemRetorno {

        public string Codigo;
        
        public string Mensagem;
        
        public string Correcao;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcPedidoCancelamento {
        
        public tcInfPedidoCancelamento InfPedidoCancelamento;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#")]
    public class SignatureType {
        
        /// <summary>
        /// No other member of the class maps a child, so every child element of Signature is
        /// collected here as an XmlElement.
        /// </summary>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Any;
    }
}
