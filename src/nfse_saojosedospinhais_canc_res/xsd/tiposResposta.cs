/*
 * Describes the cancellation response for XmlSerializer. The CancelarNfseResposta root carries
 * either a Cancelamento or a ListaMensagemRetorno of Codigo, Mensagem and Correcao entries. A
 * Cancelamento's Confirmacao repeats the Pedido and adds an InfConfirmacaoCancelamento with a
 * success flag and a timestamp. Several classes have the same names and fields as the request-side
 * classes, but they live in another namespace and so are distinct CLR types. A request
 * tcPedidoCancelamento therefore has to be copied field by field into Confirmacao.Pedido; it
 * cannot be assigned directly.
 */
namespace nfse_saojosedospinhais_canc_res.xsd {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Holds exactly one of two children. Item is either a tcCancelamentoNfse or a
    /// ListaMensagemRetorno, so callers must type-check it before use.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/servico_cancelar_nfse_resposta_v03.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://nfe.sjp.pr.gov.br/servico_cancelar_nfse_resposta_v03.xsd", IsNullable=false)]
    public class CancelarNfseResposta {
        
        /// <summary>
        /// The element name selects the type. Cancelamento maps to tcCancelamentoNfse in the
        /// response namespace, and ListaMensagemRetorno maps to the class in the tipos namespace.
        /// Assigning an object of any other type makes serialization throw, and a null Item writes
        /// neither child.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Cancelamento", typeof(tcCancelamentoNfse))]
        [System.Xml.Serialization.XmlElementAttribute("ListaMensagemRetorno", typeof(ListaMensagemRetorno), Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
        public object Item;
    }
   
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcConfirmacaoCancelamento {
        
        public tcPedidoCancelamento Pedido;
        
        /// <summary>
        /// Pedido reuses the request's shape, built from this namespace's classes, while the
        /// outcome itself is carried here.
        /// </summary>
        public tcInfConfirmacaoCancelamento InfConfirmacaoCancelamento;
        
        /// <summary>
        /// Attribute of the confirmation element, separate from the Id inside the repeated
        /// InfPedidoCancelamento.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id;
    }
   
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcInfPedidoCancelamento {
        
        public tcIdentificacaoNfse IdentificacaoNfse;
        
        public string CodigoCancelamento;
        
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

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcMensagemRetorno {
        
        public string Codigo;
        
        public string Mensagem;
        
        public string Correcao;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcInfConfirmacaoCancelamento {
        
        /// <summary>
        /// Both fields are value types and are always written: an unset Sucesso goes out as false,
        /// and an unset DataHora goes out as DateTime.MinValue.
        /// </summary>
        public bool Sucesso;
        
        /// <summary>
        /// Serialized in xs:dateTime form; the DateTime Kind decides whether an offset or no zone
        /// marker is written.
        /// </summary>
        public System.DateTime DataHora;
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
    public class tcCancelamentoNfse {
        
        /// <summary>
        /// Reached through CancelarNfseResposta.Item only after Item has been checked to be a
        /// tcCancelamentoNfse. The field is null when the response element has no Confirmacao
        /// child.
        /// </summary>
        public tcConfirmacaoCancelamento Confirmacao;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcPedidoCancelamento {
        
        public tcInfPedidoCancelamento InfPedidoCancelamento;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd", IsNullable=false)]
    public class ListaMensagemRetorno {
        
        /// <summary>
        /// There is no wrapper element: each entry appears as a MensagemRetorno element directly
        /// under ListaMensagemRetorno, in array order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("MensagemRetorno")]
        public tcMensagemRetorno[] MensagemRetorno;
    }
}
