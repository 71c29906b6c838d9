/*
 * Declares the classes XmlSerializer fills when reading the response of the invoice query service.
 * The root ConsultarNfseResposta holds one choice Item: either a ListaMensagemRetorno with error
 * messages or an array of tcCompNfse. Each tcCompNfse wraps a tcNfse and then a tcInfNfse, which
 * links the service, provider, taker, intermediary and issuing-body data. Several classes repeat
 * same-named classes of the request namespace and map to the same XML types. They are still
 * distinct C# types, so an instance of one cannot be assigned to the other.
 */
namespace nfse_saojosedospinhais_cnfse_res.xsd {
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/servico_consultar_nfse_resposta_v03.xsd")]
    [System.Xml.Serialization.XmlRootAttribute("ConsultarNfseResposta", Namespace="http://nfe.sjp.pr.gov.br/servico_consultar_nfse_resposta_v03.xsd", IsNullable=false)]
    public class ConsultarNfseResposta {
        
        /// <summary>
        /// Choice element: after deserialization Item holds either a ListaMensagemRetorno (error
        /// reply) or a tcCompNfse[] (invoice list), so callers must type-test it before casting.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ListaMensagemRetorno", typeof(ListaMensagemRetorno), Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
        [System.Xml.Serialization.XmlElementAttribute("ListaNfse", typeof(tcCompNfse[]))]
        public object Item;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcMensagemRetorno {
        
        public string Codigo;
        
        public string Mensagem;
        
        public string Correcao;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcInfSubstituicaoNfse {
        
        /// <summary>
        /// A string typed as nonNegativeInteger, so long invoice numbers are not limited by .NET
        /// integer ranges.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string NfseSubstituidora;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id;
    }

    /// <summary>
    /// Bound to the XML Signature namespace and usable as a root element. Each field is read from
    /// base64 text into a byte array, and a missing element leaves that field null.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#")]
    [System.Xml.Serialization.XmlRootAttribute("DSAKeyValue", Namespace="http://www.w3.org/2000/09/xmldsig#", IsNullable=false)]
    public class DSAKeyValueType {
        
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
    public class tcInfConfirmacaoCancelamento {
        
        /// <summary>
        /// Sucesso and DataHora are value types without a Specified flag, so they are always
        /// written. If they are absent on read, they keep false and DateTime.MinValue. DataHora has
        /// no DataType, so it keeps the time of day.
        /// </summary>
        public bool Sucesso;
        
        public System.DateTime DataHora;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcIdentificacaoNfse {
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string Numero;
        
        public string Cnpj;
        
        public string InscricaoMunicipal;
        
        public int CodigoMunicipio;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcInfPedidoCancelamento {
        
        public tcIdentificacaoNfse IdentificacaoNfse;
        
        public string CodigoCancelamento;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcConfirmacaoCancelamento {
        
        /// <summary>
        /// Pedido, then InfPedidoCancelamento, then IdentificacaoNfse nests the cancellation
        /// request data inside the confirmation, next to its result in InfConfirmacaoCancelamento.
        /// </summary>
        public tcPedidoCancelamento Pedido;
        
        public tcInfConfirmacaoCancelamento InfConfirmacaoCancelamento;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcDadosConstrucaoCivil {
        
        public string CodigoObra;
        
        public string Art;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcIdentificacaoOrgaoGerador {
        
        public int CodigoMunicipio;
        
        public string Uf;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcIdentificacaoIntermediarioServico {
        
        public string RazaoSocial;
        
        public tcCpfCnpj CpfCnpj;
        
        public string InscricaoMunicipal;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcCpfCnpj {
        
        /// <summary>
        /// Same choice as the request's tcCpfCnpj. The listing order of Cnpj and Cpf differs there
        /// but does not matter, because ItemElementName, set while reading, tells which element
        /// held Item.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Cnpj", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("Cpf", typeof(string))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public string Item;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType ItemElementName;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcIdentificacaoTomador {
        
        public tcCpfCnpj CpfCnpj;
        
        public string InscricaoMunicipal;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcDadosTomador {
        
        public tcIdentificacaoTomador IdentificacaoTomador;
        
        public string RazaoSocial;
        
        public tcEndereco Endereco;
        
        public tcContato Contato;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcEndereco {
        
        public string Endereco;
        
        public string Numero;
        
        public string Complemento;
        
        public string Bairro;
        
        public int CodigoMunicipio;
        
        /// <summary>
        /// CodigoMunicipioSpecified and CepSpecified follow the XmlSerializer Specified convention.
        /// On read they become true only when the element was present, and on write the element is
        /// emitted only if the flag is true. Check the flag before trusting CodigoMunicipio or Cep,
        /// since an absent element leaves 0.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CodigoMunicipioSpecified;
        
        public string Uf;
        
        public int Cep;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CepSpecified;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcContato {
        
        public string Telefone;
        
        public string Email;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcIdentificacaoPrestador {
        
        public string Cnpj;
        
        public string InscricaoMunicipal;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcDadosPrestador {
        
        public tcIdentificacaoPrestador IdentificacaoPrestador;
        
        public string RazaoSocial;
        
        public string NomeFantasia;
        
        public tcEndereco Endereco;
        
        public tcContato Contato;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd", IsNullable=false)]
    public class ListaMensagemRetorno {
        
        [System.Xml.Serialization.XmlElementAttribute("MensagemRetorno")]
        public tcMensagemRetorno[] MensagemRetorno;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcCompNfse {
        
        /// <summary>
        /// tcCompNfse and tcNfse each add one level of nesting, so an invoice's data is reached as
        /// Item[i].Nfse.InfNfse after casting Item to tcCompNfse[].
        /// </summary>
        public tcNfse Nfse;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcNfse {
        
        public tcInfNfse InfNfse;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcInfNfse {
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string Numero;
        
        public string CodigoVerificacao;
        
        /// <summary>
        /// Without a DataType, DataEmissao is read as xs:dateTime and keeps the time of day.
        /// DataEmissaoRps and Competencia are date-only.
        /// </summary>
        public System.DateTime DataEmissao;
        
        public tcIdentificacaoRps IdentificacaoRps;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime DataEmissaoRps;
        
        /// <summary>
        /// These sbyte codes have no Specified flag, so a missing element reads as 0.
        /// Deserialization fails on text outside -128 to 127.
        /// </summary>
        public sbyte NaturezaOperacao;
        
        public sbyte OptanteSimplesNacional;
        
        public sbyte IncentivadorCultural;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime Competencia;
        
        public tcDadosServico Servico;
        
        public tcDadosPrestador PrestadorServico;
        
        public tcDadosTomador TomadorServico;
        
        /// <summary>
        /// IntermediarioServico and OrgaoGerador are reference types, as are TomadorServico and the
        /// other nested objects, so they stay null when the response omits them.
        /// </summary>
        public tcIdentificacaoIntermediarioServico IntermediarioServico;
        
        public tcIdentificacaoOrgaoGerador OrgaoGerador;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcIdentificacaoRps {
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string Numero;
        
        public string Serie;
        
        public sbyte Tipo;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcValores {
        
        /// <summary>
        /// ValorServicos and IssRetido are always written and read as 0 when missing, while each
        /// other amount has a Specified flag. Example: with ValorPis = 1.50m and ValorPisSpecified
        /// false, no ValorPis element is written. On read, an absent ValorPis leaves 0 with the
        /// flag false, so the flag tells a missing tax apart from a zero one.
        /// </summary>
        public decimal ValorServicos;
        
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
        
        public sbyte IssRetido;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcDadosServico {
        
        public tcValores Valores;
        
        public string ItemListaServico;
        
        /// <summary>
        /// CodigoCnae is governed by CodigoCnaeSpecified. CodigoMunicipio below has no flag and
        /// reads as 0 if absent.
        /// </summary>
        public int CodigoCnae;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CodigoCnaeSpecified;
        
        public string CodigoTributacaoMunicipio;
        
        public string Discriminacao;
        
        public int CodigoMunicipio;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcPedidoCancelamento {
        
        public tcInfPedidoCancelamento InfPedidoCancelamento;
    }

    /// <summary>
    /// Member names pair by name with the Cnpj and Cpf elements of tcCpfCnpj. Cnpj, with value 0,
    /// is the default for new instances.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd", IncludeInSchema=false)]
    public enum ItemChoiceType {
        
        Cnpj,
        
        Cpf,
    }
}
