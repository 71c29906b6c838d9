/*
 * Defines the classes that XmlSerializer maps to and from a lookup response. The response holds
 * either a composed result (CompNfse) or a list of return messages. ConsultarNfseRpsResposta is
 * the root. Its Item holds either a tcCompNfse, which nests tcNfse, tcInfNfse and then service,
 * values, provider, taker and other sections, or a ListaMensagemRetorno. The classes carry no
 * logic. Public fields become child elements in declaration order. XmlIgnore'd *Specified flags
 * and the ItemChoiceType selector decide which optional or alternative elements are written and
 * record which ones were read.
 */
namespace nfse_saojosedospinhais_cnrps_res.xsd
{
    using System.Xml.Serialization;

    /// <summary>
    /// Serialized as a root element named DSAKeyValue rather than the class name; each byte[] field
    /// with DataType base64Binary travels as base64 text.
    /// </summary>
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

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcInfConfirmacaoCancelamento
    {
    
        /// <summary>
        /// Both fields are value types with no Specified partner, so they are always written; if
        /// absent on read they stay false and DateTime.MinValue.
        /// </summary>
        public bool Sucesso;
    
        /// <summary>
        /// Without a DataType this maps to xs:dateTime, so the time of day round-trips, unlike the
        /// date-typed fields in tcInfNfse.
        /// </summary>
        public System.DateTime DataHora;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcIdentificacaoNfse
    {
    
        /// <summary>
        /// XmlSerializer maps nonNegativeInteger to string, so the number stays as text and values
        /// wider than long still fit.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string Numero;
    
        public string Cnpj;
    
        public string InscricaoMunicipal;
    
        /// <summary>
        /// A plain int with no Specified flag is always emitted, as 0 when never set.
        /// </summary>
        public int CodigoMunicipio;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcInfPedidoCancelamento
    {
        
        public tcIdentificacaoNfse IdentificacaoNfse;
        
        public string CodigoCancelamento;
        
        /// <summary>
        /// Written as an XML attribute on this element, and left out when null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcConfirmacaoCancelamento
    {
        
        /// <summary>
        /// Embeds the cancellation request itself, so one confirmation carries both the request and
        /// its outcome in InfConfirmacaoCancelamento.
        /// </summary>
        public tcPedidoCancelamento Pedido;

        public tcInfConfirmacaoCancelamento InfConfirmacaoCancelamento;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcDadosConstrucaoCivil
    {
    
        public string CodigoObra;
    
        public string Art;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcIdentificacaoOrgaoGerador
    {
    
        public int CodigoMunicipio;
    
        public string Uf;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcIdentificacaoIntermediarioServico
    {
    
        public string RazaoSocial;
    
        public tcCpfCnpj CpfCnpj;
    
        public string InscricaoMunicipal;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcCpfCnpj
    {
    
        /// <summary>
        /// Only one element is written, named by ItemElementName: for example ItemElementName = Cpf
        /// with Item = "123" writes &lt;Cpf&gt;123&lt;/Cpf&gt;. Setting Item without the matching
        /// selector writes the wrong element name. On read the serializer fills both fields.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Cnpj", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("Cpf", typeof(string))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public string Item;
        
        /// <summary>
        /// XmlIgnore keeps the selector out of the XML; the XmlChoiceIdentifier above points to
        /// this field by name, so renaming it breaks serialization.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType ItemElementName;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcIdentificacaoTomador
    {
        
        public tcCpfCnpj CpfCnpj;
        
        public string InscricaoMunicipal;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcDadosTomador
    {
        
        public tcIdentificacaoTomador IdentificacaoTomador;
        
        public string RazaoSocial;
        
        public tcEndereco Endereco;
        
        public tcContato Contato;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcEndereco
    {
    
        public string Endereco;
    
        public string Numero;
    
        public string Complemento;
    
        public string Bairro;
    
        public int CodigoMunicipio;
    
        /// <summary>
        /// CodigoMunicipio is written only when this is true; after a read, false means the element
        /// was absent even though CodigoMunicipio reads 0.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CodigoMunicipioSpecified;
    
        public string Uf;
    
        /// <summary>
        /// Held as int, so leading zeros are lost: an incoming 01234 reads as 1234 and is written
        /// back as 1234.
        /// </summary>
        public int Cep;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CepSpecified;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcContato
    {
    
        public string Telefone;
    
        public string Email;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcIdentificacaoPrestador
    {
    
        public string Cnpj;
    
        public string InscricaoMunicipal;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcDadosPrestador
    {
        
        public tcIdentificacaoPrestador IdentificacaoPrestador;
        
        public string RazaoSocial;
        
        public string NomeFantasia;
        
        public tcEndereco Endereco;
        
        public tcContato Contato;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcValores
    {
    
        /// <summary>
        /// ValorServicos and IssRetido have no Specified partner, so they are always emitted, as 0
        /// when unset.
        /// </summary>
        public decimal ValorServicos;
    
        /// <summary>
        /// Each optional decimal below pairs with an XmlIgnore'd Specified flag. ValorIss = 12.50m
        /// with ValorIssSpecified left false writes no ValorIss element at all, so set the flag
        /// together with the value.
        /// </summary>
        public decimal ValorDeducoes;
    
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValorDeducoesSpecified;
    
        public decimal ValorPis;
    
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValorPisSpecified;
    
        public decimal ValorCofins;
    
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValorCofinsSpecified;
    
        public decimal ValorInss;
    
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValorInssSpecified;
    
        public decimal ValorIr;
    
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValorIrSpecified;
    
        public decimal ValorCsll;
    
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValorCsllSpecified;
    
        /// <summary>
        /// sbyte maps to xs:byte, limiting the value to -128..127.
        /// </summary>
        public sbyte IssRetido;
    
        public decimal ValorIss;
    
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValorIssSpecified;
    
        public decimal ValorIssRetido;
    
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValorIssRetidoSpecified;
    
        public decimal OutrasRetencoes;
    
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OutrasRetencoesSpecified;
    
        public decimal BaseCalculo;
    
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BaseCalculoSpecified;
    
        public decimal Aliquota;
    
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AliquotaSpecified;
    
        public decimal ValorLiquidoNfse;
    
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValorLiquidoNfseSpecified;
    
        public decimal DescontoIncondicionado;
    
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DescontoIncondicionadoSpecified;
    
        public decimal DescontoCondicionado;
    
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DescontoCondicionadoSpecified;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcDadosServico
    {
        
        public tcValores Valores;
        
        public string ItemListaServico;
        
        /// <summary>
        /// Emitted only when CodigoCnaeSpecified is true; on read the flag shows whether the
        /// element was present.
        /// </summary>
        public int CodigoCnae;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CodigoCnaeSpecified;
        
        public string CodigoTributacaoMunicipio;

        public string Discriminacao;

        /// <summary>
        /// Unlike CodigoCnae this int has no Specified flag and is always written.
        /// </summary>
        public int CodigoMunicipio;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcIdentificacaoRps
    {
    
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string Numero;
    
        public string Serie;
    
        public sbyte Tipo;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcInfNfse
    {
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string Numero;
        
        public string CodigoVerificacao;

        /// <summary>
        /// Plain dateTime, keeping the time of day, while DataEmissaoRps and Competencia below use
        /// DataType date.
        /// </summary>
        public System.DateTime DataEmissao;

        public tcIdentificacaoRps IdentificacaoRps;

        /// <summary>
        /// DataType date writes only the calendar date; any time of day set here is dropped on
        /// write and reads back as midnight. It is emitted only when DataEmissaoRpsSpecified is
        /// true.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime DataEmissaoRps;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DataEmissaoRpsSpecified;
        
        public sbyte NaturezaOperacao;
        
        public sbyte RegimeEspecialTributacao;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RegimeEspecialTributacaoSpecified;
        
        public sbyte OptanteSimplesNacional;
        
        public sbyte IncentivadorCultural;
        
        /// <summary>
        /// Also date-only, but with no Specified flag, so an unset value is written as 0001-01-01.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime Competencia;
        
        /// <summary>
        /// Text like Numero; a null reference omits the element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string NfseSubstituida;
        
        public string OutrasInformacoes;
        
        /// <summary>
        /// Each nested section reference below is written only when non-null, and reads back null
        /// when its element is missing.
        /// </summary>
        public tcDadosServico Servico;
        
        public decimal ValorCredito;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValorCreditoSpecified;
        
        public tcDadosPrestador PrestadorServico;
        
        public tcDadosTomador TomadorServico;
        
        public tcIdentificacaoIntermediarioServico IntermediarioServico;
        
        public tcIdentificacaoOrgaoGerador OrgaoGerador;
        
        public tcDadosConstrucaoCivil ConstrucaoCivil;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcCompNfse
    {
        
        /// <summary>
        /// Each of the three sections is optional in practice: null references are omitted on
        /// write, so readers check for null before walking into them.
        /// </summary>
        public tcNfse Nfse;
        
        public tcCancelamentoNfse NfseCancelamento;
        
        public tcSubstituicaoNfse NfseSubstituicao;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd", IsNullable=false)]
    public class ListaMensagemRetorno
    {
    
        /// <summary>
        /// XmlElement on an array writes each item as a repeated MensagemRetorno sibling directly
        /// under this element, with no extra wrapper element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("MensagemRetorno")]
        public tcMensagemRetorno[] MensagemRetorno;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/servico_consultar_nfse_rps_resposta_v03.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://nfe.sjp.pr.gov.br/servico_consultar_nfse_rps_resposta_v03.xsd", IsNullable=false)]
    public class ConsultarNfseRpsResposta
    {
        
        /// <summary>
        /// The runtime type of Item picks the element name: a tcCompNfse is written as CompNfse and
        /// a ListaMensagemRetorno as ListaMensagemRetorno in the types namespace. Assigning any
        /// other type makes serialization throw. After a read, callers test Item's type to tell a
        /// result from a message list.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("CompNfse", typeof(tcCompNfse))]
        [System.Xml.Serialization.XmlElementAttribute("ListaMensagemRetorno", typeof(ListaMensagemRetorno), Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
        public object Item;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcNfse
    {
        
        public tcInfNfse InfNfse;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcCancelamentoNfse
    {
        
        public tcConfirmacaoCancelamento Confirmacao;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcSubstituicaoNfse
    {
        
        public tcInfSubstituicaoNfse SubstituicaoNfse;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcInfSubstituicaoNfse
    {
        
        /// <summary>
        /// Text rather than a number, so arbitrarily long digit strings survive a round trip.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string NfseSubstituidora;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcPedidoCancelamento
    {
        
        public tcInfPedidoCancelamento InfPedidoCancelamento;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcMensagemRetorno
    {
        
        public string Codigo;
        
        public string Mensagem;
        
        public string Correcao;
    }

    /// <summary>
    /// IncludeInSchema=false keeps the enum out of generated schemas. Its member names must equal
    /// the element names in tcCpfCnpj's XmlElement attributes, since the serializer matches them by
    /// name.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd", IncludeInSchema=false)]
    public enum ItemChoiceType
    {
        
        Cnpj,
        
        Cpf,
    }
}
