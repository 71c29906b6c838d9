/*
 * Maps the city's reply XML into objects for XmlSerializer. A ListaMensagemRetorno root carries
 * error messages, and tcInfNfse holds one issued NFS-e with its RPS, service values, provider,
 * taker, intermediary and generating body. Every type sits in the shared types namespace. Optional
 * numbers are paired with bool XxxSpecified fields: the serializer sets such a field when the
 * element is present and checks it before writing. The Cpf-or-Cnpj choice is held by tcCpfCnpj and
 * its ItemChoiceType tag.
 */
namespace nfse_saojosedospinhais_clote_res.xsd
{
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd", IsNullable=false)]
    public class ListaMensagemRetorno
    {
        
        /// <summary>
        /// There is no wrapper element, so each MensagemRetorno child directly under the root
        /// becomes one array entry, in document order.
        /// </summary>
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

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcInfNfse
    {
        
        /// <summary>
        /// Held as text rather than an integer type, so the number comes through as the city wrote
        /// it: 000123 stays 000123, with no int or long range limit.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string Numero;
        
        public string CodigoVerificacao;
        
        /// <summary>
        /// With no DataType this is an xs:dateTime that carries a time part. DataEmissaoRps and
        /// Competencia below use DataType date, so they read and write only the yyyy-MM-dd part.
        /// </summary>
        public System.DateTime DataEmissao;
        
        public tcIdentificacaoRps IdentificacaoRps;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime DataEmissaoRps;
        
        /// <summary>
        /// Each sbyte code is parsed from the element text, so a non-numeric value or one outside
        /// -128..127 makes the whole Deserialize call throw. These codes have no Specified partner,
        /// so they are always written and are 0 when unset.
        /// </summary>
        public sbyte NaturezaOperacao;
        
        public sbyte OptanteSimplesNacional;
        
        public sbyte IncentivadorCultural;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime Competencia;
        
        public tcDadosServico Servico;
        
        public tcDadosPrestador PrestadorServico;
        
        public tcDadosTomador TomadorServico;
        
        public tcIdentificacaoIntermediarioServico IntermediarioServico;
        
        public tcIdentificacaoOrgaoGerador OrgaoGerador;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id;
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
    public class tcValores
    {
        
        /// <summary>
        /// ValorServicos and IssRetido have no Specified partner, so both are always written. Each
        /// other amount is written only when its flag is true. For example, ValorPis = 10.50 with
        /// ValorPisSpecified false writes no ValorPis element.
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
    public class tcDadosServico
    {
        
        public tcValores Valores;
        
        public string ItemListaServico;
        
        /// <summary>
        /// Reading a reply without CodigoCnae leaves the value 0 and the flag false. The flag is
        /// the only way to tell a missing element from a real 0.
        /// </summary>
        public int CodigoCnae;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CodigoCnaeSpecified;
        
        public string CodigoTributacaoMunicipio;
        
        public string Discriminacao;
        
        public int CodigoMunicipio;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcDadosPrestador
    {
        
        public tcIdentificacaoPrestador IdentificacaoPrestador;
        
        public tcEndereco Endereco;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcIdentificacaoPrestador
    {
        
        public string Cnpj;
        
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
    public class tcIdentificacaoTomador
    {
        
        public tcCpfCnpj CpfCnpj;
        
        public string InscricaoMunicipal;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcCpfCnpj
    {
        
        /// <summary>
        /// On reading, the element name decides the tag: for a Cpf element, its text goes into Item
        /// and ItemElementName becomes Cpf. On writing, ItemElementName picks the element name. Its
        /// default is Cnpj, the first enum member, so it must be set to Cpf for a CPF to come out
        /// as a Cpf element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Cnpj", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("Cpf", typeof(string))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public string Item;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType ItemElementName;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd", IncludeInSchema=false)]
    public enum ItemChoiceType
    {
        
        Cnpj,
        
        Cpf,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcEndereco
    {
        
        public string Endereco;
        
        public string Numero;
        
        public string Complemento;
        
        public string Bairro;
        
        /// <summary>
        /// In this reply shape, CodigoMunicipio and Cep are plain ints with no Specified flag. A
        /// reply without them leaves both at 0, and writing always emits them. The submission
        /// shape's tcEndereco makes both optional instead.
        /// </summary>
        public int CodigoMunicipio;
        
        public string Uf;
        
        public int Cep;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcContato
    {
        
        public string Telefone;
        
        public string Email;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcIdentificacaoIntermediarioServico
    {
        
        public string RazaoSocial;
        
        public tcCpfCnpj CpfCnpj;
        
        public string InscricaoMunicipal;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcIdentificacaoOrgaoGerador
    {
        
        public int CodigoMunicipio;
        
        public string Uf;
    }
}
