/*
 * Shapes the lot submission. EnviarLoteRpsEnvio is the root in the submission namespace and wraps
 * one tcLoteRps. Its ListaRps holds the RPS documents, each a tcRps wrapping a tcInfRps with
 * identification, dates, tax codes, service values, provider, taker and optional intermediary.
 * Optional numbers follow the XxxSpecified pattern, and a taker's or intermediary's document is a
 * Cpf or Cnpj element chosen by tcCpfCnpj.ItemElementName. Null reference fields such as
 * RpsSubstituido or IntermediarioServico are simply left out of the XML.
 */
namespace nfse_saojosedospinhais_envio_env.xsd
{
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/servico_enviar_lote_rps_envio_v03.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://nfe.sjp.pr.gov.br/servico_enviar_lote_rps_envio_v03.xsd", IsNullable=false)]
    public class EnviarLoteRpsEnvio
    {
        
        /// <summary>
        /// LoteRps is written in the submission namespace because its declaring type is there. Its
        /// own children switch to the shared types namespace.
        /// </summary>
        public tcLoteRps LoteRps;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcLoteRps
    {
        
        /// <summary>
        /// Held as text, so the lot number is written exactly as the caller sets it, with any
        /// leading zeros kept.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string NumeroLote;
        
        public string Cnpj;
        
        public string InscricaoMunicipal;
        
        /// <summary>
        /// Always written. Nothing here ties it to ListaRps.Length, so the caller sets both, for
        /// example 3 for a list of three Rps.
        /// </summary>
        public int QuantidadeRps;
        
        /// <summary>
        /// Written as a ListaRps wrapper with one Rps child per entry. IsNullable=false means null
        /// entries are skipped rather than written as nil, and a null array leaves out the wrapper
        /// entirely.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Rps", IsNullable=false)]
        public tcRps[] ListaRps;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcRps
    {
        
        public tcInfRps InfRps;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://nfe.sjp.pr.gov.br/tipos_v03.xsd")]
    public class tcInfRps
    {
        
        public tcIdentificacaoRps IdentificacaoRps;
        
        /// <summary>
        /// Written as a full xs:dateTime with its time part. A DateTime of Utc or Local kind also
        /// carries its offset, and an Unspecified one carries none.
        /// </summary>
        public System.DateTime DataEmissao;
        
        public sbyte NaturezaOperacao;
        
        /// <summary>
        /// RegimeEspecialTributacao appears only when RegimeEspecialTributacaoSpecified is true, so
        /// an assigned code with the flag left false is dropped. The other sbyte codes have no flag
        /// and always appear, 0 when unset.
        /// </summary>
        public sbyte RegimeEspecialTributacao;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RegimeEspecialTributacaoSpecified;
        
        public sbyte OptanteSimplesNacional;
        
        public sbyte IncentivadorCultural;
        
        public sbyte Status;
        
        /// <summary>
        /// Same shape as IdentificacaoRps; when it is left null, no RpsSubstituido element is
        /// written.
        /// </summary>
        public tcIdentificacaoRps RpsSubstituido;
        
        public tcDadosServico Servico;
        
        public tcIdentificacaoPrestador Prestador;
        
        public tcDadosTomador Tomador;
        
        public tcIdentificacaoIntermediarioServico IntermediarioServico;
        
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
        /// Only ValorServicos and IssRetido are always written. Every other amount needs its
        /// Specified flag set true: ValorIss = 50 appears only together with ValorIssSpecified =
        /// true.
        /// </summary>
        public decimal ValorServicos;
        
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
        
        /// <summary>
        /// Decimals are written with a dot and keep their own scale, so 5.00m appears as 5.00 and
        /// 0.05m as 0.05.
        /// </summary>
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
        
        public int CodigoCnae;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CodigoCnaeSpecified;
        
        public string CodigoTributacaoMunicipio;
        
        public string Discriminacao;
        
        /// <summary>
        /// Always written, unlike the address's CodigoMunicipio, which has its own Specified flag
        /// here.
        /// </summary>
        public int CodigoMunicipio;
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
        /// Set ItemElementName together with Item, because it picks the element name and defaults
        /// to Cnpj. A CPF number needs ItemElementName = ItemChoiceType.Cpf to come out as a Cpf
        /// element.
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
        /// In this submission shape, CodigoMunicipio and Cep are optional: each is written only
        /// when its Specified flag is true, and reading sets the flag when the element is present.
        /// </summary>
        public int CodigoMunicipio;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CodigoMunicipioSpecified;
        
        public string Uf;
        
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
    public class tcIdentificacaoIntermediarioServico
    {
        
        public string RazaoSocial;
        
        public tcCpfCnpj CpfCnpj;
        
        public string InscricaoMunicipal;
    }
}
