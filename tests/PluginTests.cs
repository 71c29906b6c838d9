/*
 * Runs the NFS-e plugin end to end against a local ServidorPrefeitura on a free loopback port, and
 * also calls its converters directly. Each test loads sample requests from XML files, sends them
 * through the plugin, and then checks two things: the reply string the plugin hands back through a
 * ref parameter, and the raw request bodies the server kept in Recebidos. Configura rewrites the
 * configurador.xml that changes the plugin's behaviour for the CNPJ. xUnit builds a new instance
 * per test, so the constructor resets that file and starts a fresh server, and Dispose stops it.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using nfsecomum;
using prefeitura;
using Xunit;

namespace tests
{
    /// <summary>
    /// Every test gets its own server and config file through the constructor and Dispose, so
    /// Recebidos starts empty and index 0 is always the first request of that test.
    /// </summary>
    public class PluginTests : IDisposable
    {
        /// <summary>
        /// Provider CNPJ written into configurador.xml and passed to verificaNumeroNfse; the sample
        /// requests are expected to carry the same value.
        /// </summary>
        private const string CNPJ = "11222333000181";
        /// <summary>
        /// The configurador file, the amostras folder and certificado.pfx are all resolved against
        /// this output directory.
        /// </summary>
        private static readonly string pasta = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// Typed as the interface for the Beltaro operations; tests that need the converter methods
        /// create the concrete class instead.
        /// </summary>
        private readonly IPluginSolucao plugin = new plugins.plugin_saojosedospinhais();
        private ServidorPrefeitura prefeitura;
        private string url;

        /// <summary>
        /// Writes the config before starting the server, so a test that wants other settings must
        /// call Configura again itself.
        /// </summary>
        public PluginTests()
        {
            Configura("nao", "nao");
            Inicia(0);
        }

        public void Dispose()
        {
            prefeitura.Dispose();
        }

        /// <summary>
        /// Binding a listener to port 0 makes the OS choose an unused port; the listener is stopped
        /// at once so ServidorPrefeitura can bind that port, and url is rebuilt to match. atraso is
        /// handed to the server unchanged.
        /// </summary>
        private void Inicia(int atraso)
        {
            TcpListener livre = new TcpListener(IPAddress.Loopback, 0);
            livre.Start();
            int porta = ((IPEndPoint)livre.LocalEndpoint).Port;
            livre.Stop();
            prefeitura = new ServidorPrefeitura(porta, atraso);
            prefeitura.Iniciar();
            url = "http://127.0.0.1:" + porta + "/";
        }

        /// <summary>
        /// Overwrites the whole file each time, so only the two values given here apply afterwards;
        /// "sim"/"nao" are the values the tests use.
        /// </summary>
        private static void Configura(string issRetido, string numeroNotaPrefeitura)
        {
            File.WriteAllText(Path.Combine(pasta, "configurador.xml"), "<configurador><prestador cnpj=\"" + CNPJ + "\"><IssRetido>" + issRetido
                + "</IssRetido><NumeroNotaPrefeitura>" + numeroNotaPrefeitura + "</NumeroNotaPrefeitura></prestador></configurador>");
        }

        /// <summary>
        /// Loads amostras/&lt;operacao&gt;.xml and deserializes it into T, so each call returns a
        /// fresh object that a test can change without affecting other calls.
        /// </summary>
        private static T Amostra<T>(string operacao)
        {
            using (FileStream arquivo = File.OpenRead(Path.Combine(pasta, "amostras", operacao + ".xml")))
                return (T)new XmlSerializer(typeof(T)).Deserialize(arquivo);
        }

        /// <summary>
        /// The certificate is optional; when it is null the request is sent without one, as the
        /// other tests do.
        /// </summary>
        private string Envia(nfsetipos.BeltaroEnviarLoteRpsEnvio envio, X509Certificate2 certificado = null)
        {
            string resposta = "";
            plugin.BeltaroEnviarLoteRps(envio, url, certificado, ref resposta);
            return resposta;
        }

        /// <summary>
        /// The retry count is passed straight to the plugin, and the test with a delayed server
        /// lowers it to 2.
        /// </summary>
        private string Sincrono(nfsetipos.BeltaroEnviarLoteRpsEnvio envio, int tentativas = 5)
        {
            string resposta = "";
            plugin.BeltaroEnviarLoteRpsSincrono(envio, url, null, tentativas, 0, ref resposta);
            return resposta;
        }

        /// <summary>
        /// Returns the text of every node the XPath matches, in document order, so an assertion can
        /// check both the values and how many there are.
        /// </summary>
        private static string[] Valores(string xml, string caminho)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc.SelectNodes(caminho).Cast<XmlNode>().Select(n => n.InnerText).ToArray();
        }

        /// <summary>
        /// local-name() matches the element whatever its namespace prefix, and InvariantCulture
        /// parses "." as the decimal point on any machine. A missing element yields a null node and
        /// throws here.
        /// </summary>
        private static decimal Decimal(XmlNode rps, string campo)
        {
            return decimal.Parse(rps.SelectSingleNode(".//*[local-name()='" + campo + "']").InnerText, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// pedido selects the request by arrival order in Recebidos; each InfRps element is one RPS
        /// of the lot as the server received it.
        /// </summary>
        private XmlNode[] RpsRecebidos(int pedido)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(prefeitura.Recebidos[pedido]);
            return doc.SelectNodes("//*[local-name()='InfRps']").Cast<XmlNode>().ToArray();
        }

        [Fact]
        public void EnviarLoteRps_assinado_e_aceito_com_protocolo()
        {
            // Exportable key storage is requested when the PFX is loaded, and the certificate is
            // then passed to the plugin for signing.
            X509Certificate2 certificado = new X509Certificate2(Path.Combine(pasta, "certificado.pfx"), "1234", X509KeyStorageFlags.Exportable);

            string resposta = Envia(Amostra<nfsetipos.BeltaroEnviarLoteRpsEnvio>("EnviarLoteRps"), certificado);

            // The reply is compared as literal text, so the root element must be the first thing
            // in the string and carry exactly this default namespace.
            Assert.StartsWith("<EnviarLoteRpsResposta xmlns=\"http://www.abrasf.org.br/nfse.xsd\">", resposta);
            Assert.Contains("<Protocolo>1</Protocolo>", resposta);
            // The request the server received must contain an XML signature, which shows the
            // certificate was applied before sending.
            Assert.Contains("SignatureValue", prefeitura.Recebidos[0]);
        }

        [Fact]
        public void EnviarLoteRpsSincrono_devolve_situacao_4_com_uma_nfse_por_rps()
        {
            // One synchronous call is expected to both send the lot and return its processed
            // result.
            string resposta = Sincrono(Amostra<nfsetipos.BeltaroEnviarLoteRpsEnvio>("EnviarLoteRps"));

            Assert.Equal(new[] { "4" }, Valores(resposta, "/*/*[local-name()='Situacao']"));
            Assert.Equal(new[] { "1", "2" }, Valores(resposta, "//*[local-name()='IdentificacaoRps']/*[local-name()='Numero']"));
        }

        [Fact]
        public void ConsultarLoteRps_devolve_as_nfse_do_lote()
        {
            // Sends the lot first so the server has NFS-e to return for the query that follows.
            Envia(Amostra<nfsetipos.BeltaroEnviarLoteRpsEnvio>("EnviarLoteRps"));
            string resposta = "";

            plugin.BeltaroConsultarLoteRps(Amostra<nfsetipos.BeltaroConsultarLoteRpsEnvio>("ConsultarLoteRps"), url, null, ref resposta);

            Assert.Equal(new[] { "4" }, Valores(resposta, "/*/*[local-name()='Situacao']"));
            Assert.Equal(new[] { "1", "2" }, Valores(resposta, "//*[local-name()='InfNfse']/*[local-name()='Numero']"));
        }

        [Fact]
        public void ConsultarNfseRps_devolve_a_nfse_com_valor_liquido_sem_os_tributos()
        {
            Envia(Amostra<nfsetipos.BeltaroEnviarLoteRpsEnvio>("EnviarLoteRps"));
            string resposta = "";

            plugin.BeltaroConsultarNfseRps(Amostra<nfsetipos.BeltaroConsultarNfseRpsEnvio>("ConsultarNfseRps"), url, null, ref resposta);

            // Parses the reply back into the typed response so the values can be checked as
            // fields; Item must hold a tcCompNfse or the cast throws.
            nfsetipos.ConsultarNfseRpsResposta lida = (nfsetipos.ConsultarNfseRpsResposta)new XmlSerializer(typeof(nfsetipos.ConsultarNfseRpsResposta)).Deserialize(new StringReader(resposta));
            nfsetipos.tcInfNfse nfse = ((nfsetipos.tcCompNfse)lida.Item).Nfse.InfNfse;
            Assert.Equal("1", nfse.Numero);
            Assert.Equal("1", nfse.DeclaracaoPrestacaoServico.InfDeclaracaoPrestacaoServico.Rps.IdentificacaoRps.Numero);
            // 1000.00 less PIS 6.50, COFINS 30.00, IR 15.00 and CSLL 10.00
            Assert.Equal(938.50m, nfse.ValoresNfse.ValorLiquidoNfse);
        }

        [Fact]
        public void ConsultarNfse_por_numero_devolve_a_nfse_e_o_rps()
        {
            // Renumbering the second RPS to 12 separates RPS numbers from NFS-e numbers, so the
            // check below proves NFS-e 2 is linked to RPS 12.
            nfsetipos.BeltaroEnviarLoteRpsEnvio envio = Amostra<nfsetipos.BeltaroEnviarLoteRpsEnvio>("EnviarLoteRps");
            envio.EnviarLoteRpsEnvio.LoteRps.ListaRps[1].InfDeclaracaoPrestacaoServico.Rps.IdentificacaoRps.Numero = "12";
            Envia(envio);
            nfsetipos.BeltaroConsultarNfseEnvio consulta = Amostra<nfsetipos.BeltaroConsultarNfseEnvio>("ConsultarNfse");
            // The padded start number "0002" must reach the server as 2, which the first assertion
            // checks on the second recorded request.
            consulta.ConsultarNfseFaixaEnvio.Faixa.NumeroNfseInicial = "0002";
            string resposta = "";

            plugin.BeltaroConsultarNfse(consulta, url, null, ref resposta);

            Assert.Contains("<NumeroNfse>2</NumeroNfse>", prefeitura.Recebidos[1]);
            Assert.StartsWith("<ConsultarNfseFaixaResposta", resposta);
            Assert.Equal(new[] { "2" }, Valores(resposta, "//*[local-name()='InfNfse']/*[local-name()='Numero']"));
            Assert.Equal(new[] { "12" }, Valores(resposta, "//*[local-name()='IdentificacaoRps']/*[local-name()='Numero']"));
        }

        [Fact]
        public void CancelarNfse_responde_operacao_nao_implementada()
        {
            string resposta = "";

            // The cancel request never reaches the server; the plugin answers locally with the
            // text from Rotinas.OperacaoNaoImplementada.
            plugin.BeltaroCancelarNfse(Amostra<nfsetipos.BeltaroCancelarNfseEnvio>("CancelarNfse"), url, null, ref resposta);

            Assert.Equal(Rotinas.OperacaoNaoImplementada("CancelarNfse"), resposta);
            Assert.Empty(prefeitura.Recebidos);
        }

        [Fact]
        public void Conversores_de_cancelamento()
        {
            plugins.plugin_saojosedospinhais conversor = new plugins.plugin_saojosedospinhais();
            // Maps the generic cancel request into the city schema: CNPJ, NFS-e number and cancel
            // code come from the sample.
            nfse_saojosedospinhais_canc_env.xsd.CancelarNfseEnvio envio = conversor.ConverteCancelarNfseEnvio(Amostra<nfsetipos.BeltaroCancelarNfseEnvio>("CancelarNfse").CancelarNfseEnvio);
            Assert.Equal(CNPJ, envio.Pedido.InfPedidoCancelamento.IdentificacaoNfse.Cnpj);
            Assert.Equal("1", envio.Pedido.InfPedidoCancelamento.IdentificacaoNfse.Numero);
            Assert.Equal("1", envio.Pedido.InfPedidoCancelamento.CodigoCancelamento);

            nfse_saojosedospinhais_canc_res.xsd.tcInfPedidoCancelamento pedido = new nfse_saojosedospinhais_canc_res.xsd.tcInfPedidoCancelamento { Id = "c1", CodigoCancelamento = "2", IdentificacaoNfse = new nfse_saojosedospinhais_canc_res.xsd.tcIdentificacaoNfse { Numero = "7", Cnpj = CNPJ } };
            DateTime confirmada = new DateTime(2026, 3, 5, 14, 15, 0);
            nfse_saojosedospinhais_canc_res.xsd.CancelarNfseResposta origem = new nfse_saojosedospinhais_canc_res.xsd.CancelarNfseResposta
            {
                Item = new nfse_saojosedospinhais_canc_res.xsd.tcCancelamentoNfse
                {
                    Confirmacao = new nfse_saojosedospinhais_canc_res.xsd.tcConfirmacaoCancelamento
                    {
                        Pedido = new nfse_saojosedospinhais_canc_res.xsd.tcPedidoCancelamento { InfPedidoCancelamento = pedido },
                        InfConfirmacaoCancelamento = new nfse_saojosedospinhais_canc_res.xsd.tcInfConfirmacaoCancelamento { Sucesso = true, DataHora = confirmada }
                    }
                }
            };
            // The conversion runs with the current culture set to en-US, and the finally block
            // puts the old culture back so the rest of the thread keeps it.
            CultureInfo cultura = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            try
            {
                // A successful cancellation becomes a RetCancelamento whose first NfseCancelamento
                // holds the confirmation.
                nfsetipos.tcConfirmacaoCancelamento confirmacao = ((nfsetipos.RetCancelamento)conversor.ConverteCancelarNfseResposta(origem).Item).NfseCancelamento[0].Confirmacao;
                Assert.Equal(confirmada, confirmacao.DataHora);
                Assert.Equal("7", confirmacao.Pedido.InfPedidoCancelamento.IdentificacaoNfse.Numero);
                // The string code "2" from the city type comes out as the integer 2 in the generic
                // type.
                Assert.Equal(2, confirmacao.Pedido.InfPedidoCancelamento.CodigoCancelamento);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = cultura;
            }

            // Replacing Item with a message list shows errors are carried over as a
            // ListaMensagemRetorno, with their codes kept.
            origem.Item = new nfse_saojosedospinhais_canc_res.xsd.ListaMensagemRetorno { MensagemRetorno = new[] { new nfse_saojosedospinhais_canc_res.xsd.tcMensagemRetorno { Codigo = "E79", Mensagem = "NFS-e já cancelada" } } };
            Assert.Equal("E79", ((nfsetipos.ListaMensagemRetorno)conversor.ConverteCancelarNfseResposta(origem).Item).MensagemRetorno[0].Codigo);
        }

        [Fact]
        public void Conversores_de_consulta_e_numero_da_nfse()
        {
            plugins.plugin_saojosedospinhais conversor = new plugins.plugin_saojosedospinhais();
            // ValorCsll is set without a matching Specified flag, and the expected net value of
            // 98.5 is 100 less only the 1.5 IR.
            nfse_saojosedospinhais_cnfse_res.xsd.tcInfNfse inf = new nfse_saojosedospinhais_cnfse_res.xsd.tcInfNfse
            {
                Numero = "7",
                NaturezaOperacao = 3,
                Servico = new nfse_saojosedospinhais_cnfse_res.xsd.tcDadosServico { Valores = new nfse_saojosedospinhais_cnfse_res.xsd.tcValores { ValorServicos = 100m, ValorIr = 1.5m, ValorIrSpecified = true, ValorCsll = 9m } }
            };
            nfse_saojosedospinhais_cnfse_res.xsd.ConsultarNfseResposta origem = new nfse_saojosedospinhais_cnfse_res.xsd.ConsultarNfseResposta { Item = new[] { new nfse_saojosedospinhais_cnfse_res.xsd.tcCompNfse { Nfse = new nfse_saojosedospinhais_cnfse_res.xsd.tcNfse { InfNfse = inf } } } };

            // A response listing NFS-e becomes a ConsultarNfseFaixaRespostaListaNfse, and
            // NaturezaOperacao 3 comes back as ExigibilidadeISS 3.
            nfsetipos.tcInfNfse nfse = ((nfsetipos.ConsultarNfseFaixaRespostaListaNfse)conversor.ConverteConsultarNfseResposta(origem).Item).CompNfse[0].Nfse.InfNfse;
            Assert.Equal("7", nfse.Numero);
            Assert.Equal(98.5m, nfse.ValoresNfse.ValorLiquidoNfse);
            Assert.Equal(3, nfse.DeclaracaoPrestacaoServico.InfDeclaracaoPrestacaoServico.Servico.ExigibilidadeISS);

            origem.Item = new nfse_saojosedospinhais_cnfse_res.xsd.ListaMensagemRetorno { MensagemRetorno = new[] { new nfse_saojosedospinhais_cnfse_res.xsd.tcMensagemRetorno { Codigo = "E78" } } };
            Assert.Equal("E78", ((nfsetipos.ListaMensagemRetorno)conversor.ConverteConsultarNfseResposta(origem).Item).MensagemRetorno[0].Codigo);

            // With NumeroNotaPrefeitura "nao", leading zeros are removed from Numero (000123
            // becomes 123); after switching the setting to "sim", the number is returned
            // unchanged.
            Assert.Equal("<ListaNfse><Numero>123</Numero></ListaNfse>", conversor.verificaNumeroNfse("<ListaNfse><Numero>000123</Numero></ListaNfse>", CNPJ));
            Configura("nao", "sim");
            Assert.Equal("<ListaNfse><Numero>000123</Numero></ListaNfse>", conversor.verificaNumeroNfse("<ListaNfse><Numero>000123</Numero></ListaNfse>", CNPJ));
        }

        [Fact]
        public void Lote_convertido_para_o_layout_da_cidade()
        {
            Envia(Amostra<nfsetipos.BeltaroEnviarLoteRpsEnvio>("EnviarLoteRps"));

            // Checks the lot as the server received it after conversion to the city layout.
            XmlNode[] rps = RpsRecebidos(0);
            // ExigibilidadeISS 1 gives NaturezaOperacao 1; a service taxed in another municipality 2
            Assert.Equal("1", rps[0].SelectSingleNode("*[local-name()='NaturezaOperacao']").InnerText);
            Assert.Equal("2", rps[1].SelectSingleNode("*[local-name()='NaturezaOperacao']").InnerText);
            // 1000.00 less deductions 100.00 and unconditional discount 50.00
            Assert.Equal(850m, Decimal(rps[0], "BaseCalculo"));
            // The first RPS base of 850 at 0.025 gives the 21.25 ISS asserted below; the second
            // RPS gets 500 × 0.05 = 25.
            Assert.Equal(0.025m, Decimal(rps[0], "Aliquota"));
            Assert.Equal(0.05m, Decimal(rps[1], "Aliquota"));
            // ISS withheld: ValorIss moves into ValorIssRetido
            Assert.Equal(21.25m, Decimal(rps[0], "ValorIssRetido"));
            Assert.Equal(0m, Decimal(rps[0], "ValorIss"));
            Assert.Equal(25m, Decimal(rps[1], "ValorIss"));
            // When ISS is not withheld, the element is left out entirely rather than written as
            // zero.
            Assert.Null(rps[1].SelectSingleNode(".//*[local-name()='ValorIssRetido']"));
            // 1000.00 - 21.25 ISS - 6.50 - 30.00 - 15.00 - 10.00 - 50.00; 500.00 - 55.00 INSS - 10.00 discount
            Assert.Equal(867.25m, Decimal(rps[0], "ValorLiquidoNfse"));
            Assert.Equal(435m, Decimal(rps[1], "ValorLiquidoNfse"));
        }

        [Fact]
        public void Configurador_IssRetido_sim_decide_pelo_municipio_do_tomador()
        {
            // With IssRetido "sim", the withholding in the converted lot is set per RPS from the
            // tomador's municipality rather than copied from the input.
            Configura("sim", "nao");
            nfsetipos.BeltaroEnviarLoteRpsEnvio envio = Amostra<nfsetipos.BeltaroEnviarLoteRpsEnvio>("EnviarLoteRps");
            nfsetipos.tcDadosServico[] servicos = envio.EnviarLoteRpsEnvio.LoteRps.ListaRps.Select(r => r.InfDeclaracaoPrestacaoServico.Servico).ToArray();
            // The inputs are set to the opposite of what is expected afterwards (2 then 1), and
            // the second RPS also gets a different CodigoMunicipio.
            servicos[0].IssRetido = 2;
            servicos[1].IssRetido = 1;
            servicos[1].CodigoMunicipio = 4125506;

            Envia(envio);

            XmlNode[] rps = RpsRecebidos(0);
            // The output is 1 for the first RPS and 2 for the second, the reverse of the input, so
            // the input IssRetido is not what decides it.
            Assert.Equal("1", rps[0].SelectSingleNode(".//*[local-name()='IssRetido']").InnerText);
            Assert.Equal(21.25m, Decimal(rps[0], "ValorIssRetido"));
            Assert.Equal("2", rps[1].SelectSingleNode(".//*[local-name()='IssRetido']").InnerText);
            Assert.Equal(25m, Decimal(rps[1], "ValorIss"));
            // The net value follows the withholding the setting decides
            Assert.Equal(867.25m, Decimal(rps[0], "ValorLiquidoNfse"));
            Assert.Equal(435m, Decimal(rps[1], "ValorLiquidoNfse"));
            // ExigibilidadeISS 3, taxed in the provider's municipality
            Assert.Equal("3", rps[1].SelectSingleNode("*[local-name()='NaturezaOperacao']").InnerText);
        }

        [Fact]
        public void Lote_sem_elemento_obrigatorio_e_recusado_pelo_schema()
        {
            nfsetipos.BeltaroEnviarLoteRpsEnvio envio = Amostra<nfsetipos.BeltaroEnviarLoteRpsEnvio>("EnviarLoteRps");
            // Removing a required element must make sending throw, with the element named in the
            // message.
            envio.EnviarLoteRpsEnvio.LoteRps.ListaRps[0].InfDeclaracaoPrestacaoServico.Servico.Discriminacao = null;

            Exception erro = Assert.ThrowsAny<Exception>(() => Envia(envio));

            Assert.Contains("Discriminacao", erro.Message);
            // The schema check fails before any request is sent, so the server records nothing.
            Assert.Empty(prefeitura.Recebidos);
        }

        [Fact]
        public void EnviarLoteRpsSincrono_recusado_repetido_e_pendente()
        {
            nfsetipos.BeltaroEnviarLoteRpsEnvio recusado = Amostra<nfsetipos.BeltaroEnviarLoteRpsEnvio>("EnviarLoteRps");
            // A different provider CNPJ on the second RPS makes the lot refused with the single
            // code E157, and no protocol number is returned.
            recusado.EnviarLoteRpsEnvio.LoteRps.ListaRps[1].InfDeclaracaoPrestacaoServico.Prestador.CpfCnpj.Item = "99888777000166";
            string resposta = Sincrono(recusado);
            Assert.StartsWith("<ConsultarLoteRpsResposta", resposta);
            Assert.Equal(new[] { "E157" }, Valores(resposta, "//*[local-name()='Codigo']"));
            Assert.DoesNotContain("<Protocolo>", resposta);

            // Sending the same sample lot twice makes the second attempt end in Situacao 3 with
            // two E10 messages, one entry for each of the lot's two RPS.
            Sincrono(Amostra<nfsetipos.BeltaroEnviarLoteRpsEnvio>("EnviarLoteRps"));
            resposta = Sincrono(Amostra<nfsetipos.BeltaroEnviarLoteRpsEnvio>("EnviarLoteRps"));
            Assert.Equal(new[] { "3" }, Valores(resposta, "/*/*[local-name()='Situacao']"));
            Assert.Equal(new[] { "E10", "E10" }, Valores(resposta, "//*[local-name()='Codigo']"));

            // Restarts the server with atraso 60; with two attempts, the synchronous call returns
            // exactly Rotinas.LoteNaoProcessado() instead of a processed lot.
            prefeitura.Dispose();
            Inicia(60);
            Assert.Equal(Rotinas.LoteNaoProcessado(), Sincrono(Amostra<nfsetipos.BeltaroEnviarLoteRpsEnvio>("EnviarLoteRps"), 2));
        }

        [Fact]
        public void Consultas_desconhecidas_devolvem_as_mensagens()
        {
            // No lot has been sent in this test, so each query asks the fresh server about data it
            // does not hold.
            nfsetipos.BeltaroConsultarLoteRpsEnvio lote = Amostra<nfsetipos.BeltaroConsultarLoteRpsEnvio>("ConsultarLoteRps");
            nfsetipos.BeltaroConsultarNfseRpsEnvio rps = Amostra<nfsetipos.BeltaroConsultarNfseRpsEnvio>("ConsultarNfseRps");
            nfsetipos.BeltaroConsultarNfseEnvio nfse = Amostra<nfsetipos.BeltaroConsultarNfseEnvio>("ConsultarNfse");
            string respostaLote = "", respostaRps = "", respostaNfse = "";

            plugin.BeltaroConsultarLoteRps(lote, url, null, ref respostaLote);
            plugin.BeltaroConsultarNfseRps(rps, url, null, ref respostaRps);
            plugin.BeltaroConsultarNfse(nfse, url, null, ref respostaNfse);

            Assert.Equal(new[] { "3" }, Valores(respostaLote, "/*/*[local-name()='Situacao']"));
            Assert.Equal(new[] { "E86" }, Valores(respostaLote, "//*[local-name()='Codigo']"));
            // The XPath requires ListaMensagemRetorno to sit directly under the
            // ConsultarNfseRpsResposta root, so the error has to be at that level.
            Assert.Equal(new[] { "E92" }, Valores(respostaRps, "/*[local-name()='ConsultarNfseRpsResposta']/*[local-name()='ListaMensagemRetorno']//*[local-name()='Codigo']"));
            Assert.Equal(new[] { "E78" }, Valores(respostaNfse, "/*[local-name()='ConsultarNfseFaixaResposta']//*[local-name()='Codigo']"));
        }
    }
}
