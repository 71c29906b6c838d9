// Stand-in for the integrator host program's library nfsetipos: the ABRASF 2.0 types the plug-in
// touches, in the national layout's element order, and the host's Beltaro*Envio envelopes.
namespace nfsetipos
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd", IsNullable=false)]
    public class BeltaroEnviarLoteRpsEnvio
    {
        public EnviarLoteRpsEnvio EnviarLoteRpsEnvio;

        public ComplementoLote ComplementoLote;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public class ComplementoLote
    {
        public tcDadosPrestador DadosPrestador;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public class tcDadosPrestador
    {
        public tcEndereco Endereco;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd", IsNullable=false)]
    public class BeltaroConsultarLoteRpsEnvio
    {
        public ConsultarLoteRpsEnvio ConsultarLoteRpsEnvio;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd", IsNullable=false)]
    public class BeltaroConsultarNfseRpsEnvio
    {
        public ConsultarNfseRpsEnvio ConsultarNfseRpsEnvio;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd", IsNullable=false)]
    public class BeltaroConsultarNfseEnvio
    {
        public ConsultarNfseFaixaEnvio ConsultarNfseFaixaEnvio;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd", IsNullable=false)]
    public class BeltaroCancelarNfseEnvio
    {
        public CancelarNfseEnvio CancelarNfseEnvio;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd", IsNullable=false)]
    public class EnviarLoteRpsEnvio
    {
        public tcLoteRps LoteRps;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public class tcLoteRps
    {
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string NumeroLote;

        public tcCpfCnpj CpfCnpj;

        public string InscricaoMunicipal;

        public int QuantidadeRps;

        [System.Xml.Serialization.XmlArrayItemAttribute("Rps", IsNullable=false)]
        public tcDeclaracaoPrestacaoServico[] ListaRps;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public class tcDeclaracaoPrestacaoServico
    {
        public tcInfDeclaracaoPrestacaoServico InfDeclaracaoPrestacaoServico;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public class tcInfDeclaracaoPrestacaoServico
    {
        public tcInfRps Rps;

        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime Competencia;

        public tcDadosServico Servico;

        public tcIdentificacaoPrestador Prestador;

        public tcDadosTomador Tomador;

        public tcDadosIntermediario Intermediario;

        public tcDadosConstrucaoCivil ConstrucaoCivil;

        public sbyte RegimeEspecialTributacao;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RegimeEspecialTributacaoSpecified;

        public sbyte OptanteSimplesNacional;

        public sbyte IncentivoFiscal;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public class tcInfRps
    {
        public tcIdentificacaoRps IdentificacaoRps;

        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime DataEmissao;

        public sbyte Status;

        public tcIdentificacaoRps RpsSubstituido;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public class tcIdentificacaoRps
    {
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string Numero;

        public string Serie;

        public sbyte Tipo;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public class tcDadosServico
    {
        public tcValoresDeclaracaoServico Valores;

        public sbyte IssRetido;

        public sbyte ResponsavelRetencao;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ResponsavelRetencaoSpecified;

        public string ItemListaServico;

        public int CodigoCnae;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CodigoCnaeSpecified;

        public string CodigoTributacaoMunicipio;

        public string Discriminacao;

        public int CodigoMunicipio;

        public string CodigoPais;

        public sbyte ExigibilidadeISS;

        public int MunicipioIncidencia;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MunicipioIncidenciaSpecified;

        public string NumeroProcesso;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public class tcValoresDeclaracaoServico
    {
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

        public decimal OutrasRetencoes;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OutrasRetencoesSpecified;

        public decimal ValorIss;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValorIssSpecified;

        public decimal Aliquota;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AliquotaSpecified;

        public decimal DescontoIncondicionado;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DescontoIncondicionadoSpecified;

        public decimal DescontoCondicionado;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DescontoCondicionadoSpecified;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public class tcCpfCnpj
    {
        [System.Xml.Serialization.XmlElementAttribute("Cpf", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("Cnpj", typeof(string))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public string Item;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType ItemElementName;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd", IncludeInSchema=false)]
    public enum ItemChoiceType
    {
        Cnpj,

        Cpf,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public class tcIdentificacaoPrestador
    {
        public tcCpfCnpj CpfCnpj;

        public string InscricaoMunicipal;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public class tcDadosTomador
    {
        public tcIdentificacaoTomador IdentificacaoTomador;

        public string RazaoSocial;

        public tcEndereco Endereco;

        public tcContato Contato;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public class tcIdentificacaoTomador
    {
        public tcCpfCnpj CpfCnpj;

        public string InscricaoMunicipal;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public class tcEndereco
    {
        public string Endereco;

        public string Numero;

        public string Complemento;

        public string Bairro;

        public int CodigoMunicipio;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CodigoMunicipioSpecified;

        public string Uf;

        public string CodigoPais;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CodigoPaisSpecified;

        public string Cep;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public class tcContato
    {
        public string Telefone;

        public string Email;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public class tcDadosIntermediario
    {
        public tcIdentificacaoIntermediario IdentificacaoIntermediario;

        public string RazaoSocial;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public class tcIdentificacaoIntermediario
    {
        public tcCpfCnpj CpfCnpj;

        public string InscricaoMunicipal;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public class tcDadosConstrucaoCivil
    {
        public string CodigoObra;

        public string Art;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd", IsNullable=false)]
    public class ConsultarLoteRpsEnvio
    {
        public tcIdentificacaoPrestador Prestador;

        public string Protocolo;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd", IsNullable=false)]
    public class ConsultarNfseRpsEnvio
    {
        public tcIdentificacaoRps IdentificacaoRps;

        public tcIdentificacaoPrestador Prestador;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd", IsNullable=false)]
    public class ConsultarNfseFaixaEnvio
    {
        public tcIdentificacaoPrestador Prestador;

        public ConsultarNfseFaixaEnvioFaixa Faixa;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public class ConsultarNfseFaixaEnvioFaixa
    {
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string NumeroNfseInicial;

        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string NumeroNfseFinal;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd", IsNullable=false)]
    public class CancelarNfseEnvio
    {
        public tcPedidoCancelamento Pedido;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public class tcPedidoCancelamento
    {
        public tcInfPedidoCancelamento InfPedidoCancelamento;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public class tcInfPedidoCancelamento
    {
        public tcIdentificacaoNfse IdentificacaoNfse;

        public sbyte CodigoCancelamento;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CodigoCancelamentoSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public class tcIdentificacaoNfse
    {
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string Numero;

        public tcCpfCnpj CpfCnpj;

        public string InscricaoMunicipal;

        public int CodigoMunicipio;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd", IsNullable=false)]
    public class ListaMensagemRetorno
    {
        [System.Xml.Serialization.XmlElementAttribute("MensagemRetorno")]
        public tcMensagemRetorno[] MensagemRetorno;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public class tcMensagemRetorno
    {
        public string Codigo;

        public string Mensagem;

        public string Correcao;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd", IsNullable=false)]
    public class ConsultarNfseRpsResposta
    {
        [System.Xml.Serialization.XmlElementAttribute("CompNfse", typeof(tcCompNfse))]
        [System.Xml.Serialization.XmlElementAttribute("ListaMensagemRetorno", typeof(ListaMensagemRetorno))]
        public object Item;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd", IsNullable=false)]
    public class ConsultarNfseFaixaResposta
    {
        [System.Xml.Serialization.XmlElementAttribute("ListaMensagemRetorno", typeof(ListaMensagemRetorno))]
        [System.Xml.Serialization.XmlElementAttribute("ListaNfse", typeof(ConsultarNfseFaixaRespostaListaNfse))]
        public object Item;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public class ConsultarNfseFaixaRespostaListaNfse
    {
        [System.Xml.Serialization.XmlElementAttribute("CompNfse")]
        public tcCompNfse[] CompNfse;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd", IsNullable=false)]
    public class CancelarNfseResposta
    {
        [System.Xml.Serialization.XmlElementAttribute("ListaMensagemRetorno", typeof(ListaMensagemRetorno))]
        [System.Xml.Serialization.XmlElementAttribute("RetCancelamento", typeof(RetCancelamento))]
        public object Item;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public class RetCancelamento
    {
        [System.Xml.Serialization.XmlElementAttribute("NfseCancelamento")]
        public tcCancelamentoNfse[] NfseCancelamento;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public class tcCancelamentoNfse
    {
        public tcConfirmacaoCancelamento Confirmacao;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string versao;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public class tcConfirmacaoCancelamento
    {
        public tcPedidoCancelamento Pedido;

        public System.DateTime DataHora;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public class tcCompNfse
    {
        public tcNfse Nfse;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public class tcNfse
    {
        public tcInfNfse InfNfse;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string versao;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public class tcInfNfse
    {
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string Numero;

        public string CodigoVerificacao;

        public System.DateTime DataEmissao;

        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string NfseSubstituida;

        public string OutrasInformacoes;

        public tcValoresNfse ValoresNfse;

        public decimal ValorCredito;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValorCreditoSpecified;

        public tcEndereco EnderecoPrestadorServico;

        public tcIdentificacaoOrgaoGerador OrgaoGerador;

        public tcDeclaracaoPrestacaoServico DeclaracaoPrestacaoServico;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public class tcValoresNfse
    {
        public decimal BaseCalculo;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BaseCalculoSpecified;

        public decimal Aliquota;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AliquotaSpecified;

        public decimal ValorIss;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValorIssSpecified;

        public decimal ValorLiquidoNfse;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public class tcIdentificacaoOrgaoGerador
    {
        public int CodigoMunicipio;

        public string Uf;
    }
}
