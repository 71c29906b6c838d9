/*
 * Connects the program's common NFS-e types to one municipal web service that runs its operations
 * in version 3. For each operation, the code converts an nfsetipos request into the matching
 * municipal schema class and serializes it to XML. It signs the XML when a certificate is given,
 * then calls the proxy_saojose.nfse operation with the fixed CABECALHO header. It rebuilds the
 * reply in the common ABRASF-style shape, either by rewriting text and concatenating XML or by
 * deserializing and mapping objects. BeltaroEnviarLoteRpsSincrono chains the other calls: it
 * sends, extracts the protocol, polls the situation, then runs the lot query. Before each web
 * service call, the code sets process-wide ServicePointManager settings.
 */
using System;
using System.Text;
using System.Xml;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Serialization;
using nfsecomum;
using System.Globalization;
using System.Net;
using Funcoes;
using System.Net.Security;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.CodeDom.Compiler;

#pragma warning disable CS1591

namespace plugins
{
    public class plugin_saojosedospinhais : IPluginSolucao
    {
        /// <summary>
        /// Value that Versao hands back to the host. It is kept apart from VERSAO, which only
        /// labels log lines.
        /// </summary>
        private const string VERSAONOVA = "6";
        /// <summary>
        /// Appended to the first log line of each public operation, so a log can be matched to the
        /// plugin build that wrote it.
        /// </summary>
        private const string VERSAO = "v6 26/12/2022";
        private const string NAMESPACE = "http://nfe.sjp.pr.gov.br/";
        /// <summary>
        /// SOAP header text passed as the first argument of every proxy call in this class. It
        /// declares header version 3 and data version 3, matching the V3 operation names used here.
        /// </summary>
        private const string CABECALHO = "<ns2:cabecalho versao=\"3\" xmlns:ns2=\"http://nfe.sjp.pr.gov.br/cabecalho_v03.xsd\"><versaoDados>3</versaoDados></ns2:cabecalho>";

        private string protocolo;

        /// <summary>
        /// Reports the plugin version through the ref parameter rather than a return value, the
        /// pattern IPluginSolucao uses for every member here.
        /// </summary>
        public void Versao(ref string versao)
        {
            versao = plugin_saojosedospinhais.VERSAONOVA;
        }

        /// <summary>
        /// Fills both endpoint addresses through ref parameters. The caller chooses which one to
        /// pass back as the url argument of the other methods.
        /// </summary>
        public void RetornaURLs(ref string producao, ref string homologacao)
        {
            producao = "https://nfe.sjp.pr.gov.br/servicos/issOnline2/ws/index.php";
            homologacao = "https://nfe.sjp.pr.gov.br/servicos/issOnline2/homologacao/ws/index.php";
        }

        /// <summary>
        /// Certificate validation callback installed globally before each web service call. It logs
        /// the server certificate's name and accepts the connection only when SslPolicyErrors is
        /// None. Any chain, name or availability error makes the TLS handshake fail.
        /// </summary>
        private static bool ValidaCertificado(Object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            Log.WriteLine("Validando certificado: " + certificate.GetName());
            return sslPolicyErrors == SslPolicyErrors.None;
        }

        /// <summary>
        /// Sends a lot of RPS. It converts the common request to the municipal schema and
        /// serializes it without the default xsi/xsd declarations. It then signs the LoteRps
        /// element when a certificate exists, validates against the local schema file and calls
        /// RecepcionarLoteRpsV3. The reply's namespaces are rewritten so callers see an
        /// EnviarLoteRpsResposta in the ABRASF namespace. Exceptions from conversion, validation or
        /// the call are not caught here.
        /// </summary>
        public void BeltaroEnviarLoteRps(nfsetipos.BeltaroEnviarLoteRpsEnvio envio, string url, X509Certificate2 certificado, ref string resposta)
        {
            Log.WriteLine("plugin_saojosedospinhais BeltaroEnviarLoteRps " + VERSAO);

            // The whole envio is passed alongside its inner EnviarLoteRpsEnvio because the
            // converter needs ComplementoLote for the provider's municipality code.
            nfse_saojosedospinhais_envio_env.xsd.EnviarLoteRpsEnvio enviarLoteRpsEnvio = ConverteEnviarLoteRpsEnvio(envio.EnviarLoteRpsEnvio, envio);
            // The 512000 is only the initial capacity; the MemoryStream grows if the serialized
            // lot is larger. The Seek back to the start is required before Read, otherwise Read
            // starts at the end and the buffer stays all zeros.
            Stream streamLocal = new MemoryStream(512000);
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(nfse_saojosedospinhais_envio_env.xsd.EnviarLoteRpsEnvio));
            xmlSerializer.Serialize(streamLocal, enviarLoteRpsEnvio);
            streamLocal.Seek(0, System.IO.SeekOrigin.Begin);
            byte[] buffer = new byte[streamLocal.Length];
            streamLocal.Read(buffer, 0, (int)streamLocal.Length);
            string xml = Encoding.UTF8.GetString(buffer);
            // XmlSerializer writes the xsi and xsd namespace declarations on the root by default.
            // They are removed by exact text match before signing, so the signed XML carries only
            // the schema's own namespaces.
            xml = xml.Replace(" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"", "").Replace(" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"", "");

            Log.WriteLine("ENVIO convertido\r\n" + xml);

            XmlDocument document = new XmlDocument();
            // Parsing into an XmlDocument is needed because the signer works on a DOM passed by
            // ref, and the same DOM is handed to the validator afterwards.
            document.LoadXml(xml);

            // Without a certificate the lot is sent unsigned; signing is skipped but validation
            // and the call still happen.
            if (certificado != null)
            {
                Log.WriteLine("certificado versao:" + certificado.Version);
                Log.WriteLine("certificado expira:" + certificado.GetExpirationDateString());

                // The signer receives the element name LoteRps and the attribute name Id. The
                // document may be replaced through ref, which is why xml is re-read from document
                // afterwards.
                AssinadorXml.AssinaXML(certificado, "LoteRps", "Id", null, ref document);
            }

            // xml must be taken again after signing; the string built earlier holds the unsigned
            // text, and sending it would drop the signature.
            xml = document.OuterXml;

            Log.WriteLine("ENVIO assinado\r\n" + xml);

            // Only the send operation validates against the local schema copy, and it does so
            // after signing, so the Signature element is part of what is checked.
            ValidadorXml.ValidaXML("http://nfe.sjp.pr.gov.br/servico_enviar_lote_rps_envio_v03.xsd", "nfse_saojosedospinhais_enviar_lote_rps_envio_v03.xsd", document);

            proxy_saojose.nfse ws = new proxy_saojose.nfse();
            ws.Url = url;
            // ServicePointManager settings are static for the whole process. Setting them here
            // also changes TLS version, Expect: 100-continue and certificate validation for every
            // other HTTP connection the host makes.
            System.Net.ServicePointManager.Expect100Continue = false;
            System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            System.Net.ServicePointManager.ServerCertificateValidationCallback = ValidaCertificado;

            // The client certificate is attached only for https URLs. The certificado argument is
            // added as given, even when the signing branch above was skipped.
            if (url.StartsWith("https"))
            {
                ws.ClientCertificates.Add(certificado);
            }

            // Synchronous SOAP call; the reply comes back as a string of XML, not as typed
            // objects.
            string resp = ws.RecepcionarLoteRpsV3(CABECALHO, xml);

            Log.WriteLine("RESPOSTA\r\n" + resp);

            // Rewrites the reply by exact text. It drops the ns1 and ns2 declarations and turns
            // the xmldsig declaration into a default ABRASF namespace declaration. Then it deletes
            // the prefixes and finally swaps the root's namespace to the one callers expect. Each
            // Replace matches literal text, so a reply with other prefix names, attribute order or
            // quoting passes through unchanged.
            resp = resp.Replace(" xmlns:ns1=\"http://nfe.sjp.pr.gov.br/servico_enviar_lote_rps_resposta_v03.xsd\"", "")
                .Replace(" xmlns:ns2=\"http://nfe.sjp.pr.gov.br/tipos_v03.xsd\"", "")
                .Replace(" xmlns:ns3=\"http://www.w3.org/2000/09/xmldsig#\"", " xmlns=\"http://www.abrasf.org.br/ABRASF/arquivos/nfse.xsd\"")
                .Replace("ns1:", "")
                .Replace("ns2:", "")
                .Replace("ns3:", "")
                .Replace("<EnviarLoteRpsResposta xmlns=\"http://www.abrasf.org.br/ABRASF/arquivos/nfse.xsd\">", "<EnviarLoteRpsResposta xmlns=\"http://www.abrasf.org.br/nfse.xsd\">");

            resposta = resp;
        }

        /// <summary>
        /// Sends the lot and waits for it to be processed. The send reply must contain a Protocolo
        /// element; the code then polls ConsultarSituacaoLoteRps up to tentativas times, sleeping
        /// intervalo seconds between polls that return a Situacao. When the situation reaches 3 or
        /// 4, it runs BeltaroConsultarLoteRps to fetch the result. Otherwise it returns a
        /// not-processed answer or the last raw situation reply.
        /// </summary>
        public void BeltaroEnviarLoteRpsSincrono(nfsetipos.BeltaroEnviarLoteRpsEnvio envio, string url, X509Certificate2 certificado, int tentativas, int intervalo, ref string resposta)
        {
            Log.WriteLine("plugin_saojosedospinhais BeltaroEnviarLoteRpsSincrono " + VERSAO);

            // resposta is filled by the asynchronous send and then reused as the working string
            // for every later step of this method.
            BeltaroEnviarLoteRps(envio, url, certificado, ref resposta);

            // A send reply without a protocol is returned at once. Its root name is changed to
            // ConsultarLoteRpsResposta, so the caller gets a lot-query shape even when the lot was
            // rejected on send.
            if (!resposta.Contains("<Protocolo>"))
            {
                resposta = resposta.Replace("EnviarLoteRpsResposta", "ConsultarLoteRpsResposta");
                return;
            }

            // The 11 skips the length of the text "<Protocolo>". For a reply holding
            // "<Protocolo>123</Protocolo>" at the start, idx is 11, fim is 14, and the substring
            // of length 3 is "123". Only the first Protocolo element is read.
            int idx = resposta.IndexOf("<Protocolo>") + 11;
            int fim = resposta.IndexOf("</Protocolo>");

            string protocolo = resposta.Substring(idx, fim - idx);

            // The query object reuses the provider's document number, its element-name choice and
            // its municipal registration from the lot just sent. Only the protocol comes from the
            // reply.
            nfsetipos.BeltaroConsultarLoteRpsEnvio consulta = new nfsetipos.BeltaroConsultarLoteRpsEnvio();
            consulta.ConsultarLoteRpsEnvio = new nfsetipos.ConsultarLoteRpsEnvio();
            consulta.ConsultarLoteRpsEnvio.Prestador = new nfsetipos.tcIdentificacaoPrestador();
            consulta.ConsultarLoteRpsEnvio.Prestador.CpfCnpj = new nfsetipos.tcCpfCnpj();
            consulta.ConsultarLoteRpsEnvio.Prestador.CpfCnpj.Item = envio.EnviarLoteRpsEnvio.LoteRps.CpfCnpj.Item;
            consulta.ConsultarLoteRpsEnvio.Prestador.CpfCnpj.ItemElementName = envio.EnviarLoteRpsEnvio.LoteRps.CpfCnpj.ItemElementName;
            consulta.ConsultarLoteRpsEnvio.Prestador.InscricaoMunicipal = envio.EnviarLoteRpsEnvio.LoteRps.InscricaoMunicipal;
            consulta.ConsultarLoteRpsEnvio.Protocolo = protocolo;

            // situacao starts at "1" and recebido at false. A run where no poll ever returns a
            // Situacao therefore ends in the not-processed branch with recebido still false.
            string situacao = "1";
            bool recebido = false;

            // tentativas of zero skips polling entirely; situacao stays "1" and the method returns
            // the send reply unchanged.
            for (int i = 0; i < tentativas; i++)
            {
                // Each poll overwrites resposta, so after the loop it holds the last situation
                // reply unless a later step replaces it.
                resposta = ConsultarSituacaoLoteRps(consulta, url, certificado);

                // Polls whose reply has no Situacao element neither set recebido nor sleep, so
                // they use up attempts back to back.
                if (resposta.Contains("<Situacao>"))
                {
                    recebido = true;

                    // The 10 is the length of "<Situacao>"; "<Situacao>4</Situacao>" gives idx 10,
                    // fim 11 and situacao "4".
                    idx = resposta.IndexOf("<Situacao>") + 10;
                    fim = resposta.IndexOf("</Situacao>");
                    situacao = resposta.Substring(idx, fim - idx);

                    Log.WriteLine("Situacao: " + situacao);

                    // 3 and 4 end the polling. These are the same two values this plugin writes
                    // into its rebuilt lot-query replies, 3 with a message list and 4 with
                    // ListaNfse.
                    if (situacao.Equals("3") || situacao.Equals("4"))
                        break;

                    // intervalo is in seconds; 5 becomes a 5000 millisecond block of the calling
                    // thread after each poll that returned a Situacao.
                    System.Threading.Thread.Sleep(intervalo * 1000);
                }
            }

            // Still at 1 or 2 after all attempts: the lot has not reached a final situation, so no
            // lot query is made.
            if (situacao.Equals("1") || situacao.Equals("2"))
            {

                if (recebido)
                {
                    // Replaced only when the server did report a Situacao; if none was ever seen,
                    // the caller gets the last raw situation reply instead.
                    resposta = Rotinas.LoteNaoProcessado();
                }

                return;
            }

            // Reached for situations other than 1 and 2, which includes 3, 4 and any other value
            // the server reported last.
            BeltaroConsultarLoteRps(consulta, url, certificado, ref resposta);
        }

        /// <summary>
        /// Queries a lot by protocol through ConsultarLoteRpsV3. It signs the request with
        /// reference to Protocolo and flattens the reply's namespaces. It then hand-builds the
        /// caller's answer: Situacao 4 with a ListaNfse when any Numero element is present, else
        /// Situacao 3 with the returned messages. Errors while reading the reply become a Situacao
        /// 1 answer with code E99, but exceptions from conversion, signing or the web call still
        /// propagate.
        /// </summary>
        public void BeltaroConsultarLoteRps(nfsetipos.BeltaroConsultarLoteRpsEnvio envio, string url, X509Certificate2 certificado, ref string resposta)
        {
            Log.WriteLine("plugin_saojosedospinhais BeltaroConsultarLoteRps " + VERSAO);

            // Conversion copies the provider and protocol and fixes Id to "consultar" for every
            // query.
            nfse_saojosedospinhais_clote_env.xsd.ConsultarLoteRpsEnvio consulta = ConverteConsultarLoteRpsEnvio(envio.ConsultarLoteRpsEnvio);
            Stream streamLocal = new MemoryStream(512000);
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(nfse_saojosedospinhais_clote_env.xsd.ConsultarLoteRpsEnvio));
            xmlSerializer.Serialize(streamLocal, consulta);
            streamLocal.Seek(0, System.IO.SeekOrigin.Begin);
            byte[] buffer = new byte[streamLocal.Length];
            streamLocal.Read(buffer, 0, (int)streamLocal.Length);
            string xml = Encoding.UTF8.GetString(buffer);

            Log.WriteLine("ENVIO convertido\r\n" + xml);

            XmlDocument documentXml = new XmlDocument();
            documentXml.LoadXml(xml);

            if (certificado != null)
            {
                Log.WriteLine("certificado versao:" + certificado.Version);
                Log.WriteLine("certificado expira:" + certificado.GetExpirationDateString());

                // Signed against the ConsultarLoteRpsEnvio element's Id attribute, with
                // "Protocolo" passed as the fourth signer argument where the send operation passes
                // null.
                AssinadorXml.AssinaXML(certificado, "ConsultarLoteRpsEnvio", "Id", "Protocolo", ref documentXml);
            }

            xml = documentXml.OuterXml;

            Log.WriteLine("CONSULTA assinado\r\n" + xml);

            proxy_saojose.nfse ws = new proxy_saojose.nfse();
            ws.Url = url;
            System.Net.ServicePointManager.Expect100Continue = false;
            System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            System.Net.ServicePointManager.ServerCertificateValidationCallback = ValidaCertificado;

            if (url.StartsWith("https"))
            {
                ws.ClientCertificates.Add(certificado);
            }

            // The request XML is sent as serialized, including the xsi and xsd declarations that
            // only the send operation strips.
            string resp = ws.ConsultarLoteRpsV3(CABECALHO, xml);

            Log.WriteLine("RESPOSTA\r\n" + resp);

            // Only the reply handling is inside the try. Everything before it, including the
            // network call, throws to the caller.
            try
            {
                // Same prefix flattening as the send reply, without renaming the root. Numero and
                // MensagemRetorno can then be found below without caring about the server's
                // prefixes.
                resp = resp.Replace(" xmlns:ns1=\"http://nfe.sjp.pr.gov.br/servico_consultar_lote_rps_resposta_v03.xsd\"", "")
                .Replace(" xmlns:ns2=\"http://nfe.sjp.pr.gov.br/tipos_v03.xsd\"", "")
                .Replace(" xmlns:ns3=\"http://www.w3.org/2000/09/xmldsig#\"", " xmlns=\"http://www.abrasf.org.br/ABRASF/arquivos/nfse.xsd\"")
                .Replace("ns1:", "")
                .Replace("ns2:", "")
                .Replace("ns3:", "");

                XmlDocument xmldoc = new XmlDocument();
                XmlNodeList xnList;

                xmldoc.LoadXml(resp);

                // The wildcard namespace matches Numero in any namespace. Any Numero anywhere in
                // the reply, not only an NFS-e number, selects the success branch.
                xnList = xmldoc.GetElementsByTagName("Numero", "*");
                if (xnList != null && xnList.Count > 0)
                {
                    // FunGenericas.MontaCompNfse builds the CompNfse content from the flattened
                    // reply and the provider's document number; the code wraps it with an XML
                    // declaration and Situacao 4.
                    resposta = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><ConsultarLoteRpsResposta xmlns=\"http://www.abrasf.org.br/nfse.xsd\"><Situacao>4</Situacao><ListaNfse>"
                       + FunGenericas.MontaCompNfse(resp, envio.ConsultarLoteRpsEnvio.Prestador.CpfCnpj.Item)
                       + "</ListaNfse></ConsultarLoteRpsResposta>";
                }
                else
                {
                    // resp is reused as the accumulator for message elements, so the flattened
                    // reply text is no longer available after this point.
                    xnList = xmldoc.GetElementsByTagName("MensagemRetorno", "*");
                    resp = "";
                    foreach (XmlNode x in xnList)
                    {
                        // Children are read by position: 0 as Codigo, 1 as Mensagem, 2 as
                        // Correcao. A MensagemRetorno with fewer than three child nodes makes Item
                        // return null, the InnerText access throws, and the catch below produces
                        // the E99 answer instead.
                        resp += "<MensagemRetorno><Codigo>" + x.ChildNodes.Item(0).InnerText + "</Codigo><Mensagem>" + x.ChildNodes.Item(1).InnerText + "</Mensagem><Correcao>" + x.ChildNodes.Item(2).InnerText + "</Correcao></MensagemRetorno>";

                    }
                    // With no MensagemRetorno elements at all, the answer is Situacao 3 with an
                    // empty ListaMensagemRetorno.
                    resposta = "<ConsultarLoteRpsResposta xmlns=\"http://www.abrasf.org.br/nfse.xsd\"><Situacao>3</Situacao><ListaMensagemRetorno>" + resp + "</ListaMensagemRetorno></ConsultarLoteRpsResposta>";
                }

            }
            catch
            {
                // Any failure while parsing or rebuilding the reply lands here, including
                // malformed XML and missing message children.
                Log.WriteLine("Nota com erro 2: catch");

                // The fallback reports Situacao 1, so BeltaroEnviarLoteRpsSincrono's callers see
                // it the same way as an unprocessed lot, with code E99 as the only message.
                resposta = "<ConsultarLoteRpsResposta xmlns=\"http://www.abrasf.org.br/nfse.xsd\"><Situacao>1</Situacao><ListaMensagemRetorno><MensagemRetorno><Codigo>E99</Codigo><Mensagem>Erro de exceção no plugin_saojosedospinhais</Mensagem><Correcao>Verficiar Log do integrador para identificar erro.</Correcao></MensagemRetorno></ListaMensagemRetorno></ConsultarLoteRpsResposta>";
            }
        }

        /// <summary>
        /// Queries an NFS-e by its RPS identification. Unlike the lot and range queries, the reply
        /// is not rebuilt as text. It is passed through verificaNumeroNfse, deserialized into the
        /// municipal response class, mapped by ConverteConsultarNfseRpsResposta and serialized
        /// again as the common type. No exception is caught, so a reply that does not deserialize
        /// throws to the caller.
        /// </summary>
        public void BeltaroConsultarNfseRps(nfsetipos.BeltaroConsultarNfseRpsEnvio envio, string url, X509Certificate2 certificado, ref string resposta)
        {
            Log.WriteLine("plugin_saojosedospinhais BeltaroConsultarNfseRps " + VERSAO);

            // The municipal request fixes Id to "consultar"; the RPS number, series and type are
            // copied as given.
            nfse_saojosedospinhais_cnrps_env.xsd.ConsultarNfseRpsEnvio consulta = ConverteConsultarNfseRpsEnvio(envio.ConsultarNfseRpsEnvio);
            Stream streamLocal = new MemoryStream(512000);
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(nfse_saojosedospinhais_cnrps_env.xsd.ConsultarNfseRpsEnvio));
            xmlSerializer.Serialize(streamLocal, consulta);
            streamLocal.Seek(0, System.IO.SeekOrigin.Begin);
            byte[] buffer = new byte[streamLocal.Length];
            streamLocal.Read(buffer, 0, (int)streamLocal.Length);
            string xml = Encoding.UTF8.GetString(buffer);

            Log.WriteLine("ENVIO convertido\r\n" + xml);

            XmlDocument documentXml = new XmlDocument();
            documentXml.LoadXml(xml);

            if (certificado != null)
            {
                Log.WriteLine("certificado versao:" + certificado.Version);
                Log.WriteLine("certificado expira:" + certificado.GetExpirationDateString());

                // Signed against ConsultarNfseRpsEnvio's Id, with "Prestador" as the fourth signer
                // argument.
                AssinadorXml.AssinaXML(certificado, "ConsultarNfseRpsEnvio", "Id", "Prestador", ref documentXml);
            }

            xml = documentXml.OuterXml;

            Log.WriteLine("CONSULTA assinado\r\n" + xml);

            proxy_saojose.nfse ws = new proxy_saojose.nfse();
            ws.Url = url;
            System.Net.ServicePointManager.Expect100Continue = false;
            System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            System.Net.ServicePointManager.ServerCertificateValidationCallback = ValidaCertificado;

            if (url.StartsWith("https"))
            {
                ws.ClientCertificates.Add(certificado);
            }

            // The raw reply is kept in respWS because resposta receives the re-serialized common
            // object at the end.
            string respWS = ws.ConsultarNfsePorRpsV3(CABECALHO, xml);

            Log.WriteLine("RESPOSTA\r\n" + respWS);

            // May rewrite the first Numero according to the provider's setting before
            // deserialization, so the converted object carries the adjusted number.
            respWS = verificaNumeroNfse(respWS, envio.ConsultarNfseRpsEnvio.Prestador.CpfCnpj.Item);

            // The string is encoded back to UTF-8 bytes and rewound so XmlSerializer reads from
            // the start. A root element that does not match ConsultarNfseRpsResposta makes
            // Deserialize throw.
            streamLocal = new MemoryStream(512000);
            buffer = Encoding.UTF8.GetBytes(respWS);
            streamLocal.Write(buffer, 0, buffer.Length);
            streamLocal.Seek(0, System.IO.SeekOrigin.Begin);
            XmlSerializer xmlSerializerResp = new XmlSerializer(typeof(nfse_saojosedospinhais_cnrps_res.xsd.ConsultarNfseRpsResposta));
            nfse_saojosedospinhais_cnrps_res.xsd.ConsultarNfseRpsResposta consultaResp = (nfse_saojosedospinhais_cnrps_res.xsd.ConsultarNfseRpsResposta)xmlSerializerResp.Deserialize(streamLocal);

            // The converter picks the branch by the runtime type of the deserialized Item, message
            // list or CompNfse.
            nfsetipos.ConsultarNfseRpsResposta retorno = ConverteConsultarNfseRpsResposta(consultaResp);

            // Serializing the common type again gives the caller XML in the program's own schema,
            // with the serializer's default namespace declarations left in.
            streamLocal = new MemoryStream(512000);
            xmlSerializerResp = new XmlSerializer(typeof(nfsetipos.ConsultarNfseRpsResposta));
            xmlSerializerResp.Serialize(streamLocal, retorno);
            streamLocal.Seek(0, System.IO.SeekOrigin.Begin);
            buffer = new byte[streamLocal.Length];
            streamLocal.Read(buffer, 0, (int)streamLocal.Length);
            resposta = Encoding.UTF8.GetString(buffer);

            Log.WriteLine("RESPOSTA convertida\r\n" + resposta);
        }

        /// <summary>
        /// Queries one NFS-e by number through ConsultarNfseV3, using only the start of the range
        /// in the common request. The reply is flattened and its root renamed to
        /// ConsultarNfseFaixaResposta. A CompNfse is then hand-built from the first Numero,
        /// CodigoVerificacao, DataEmissao and Competencia and the second Numero, or a message list
        /// is returned. Errors while reading the reply become an E99 message, and errors before the
        /// reply is read propagate.
        /// </summary>
        public void BeltaroConsultarNfse(nfsetipos.BeltaroConsultarNfseEnvio envio, string url, X509Certificate2 certificado, ref string resposta)
        {
            Log.WriteLine("plugin_saojosedospinhais BeltaroConsultarNfse " + VERSAO);

            // FormataNumero may reformat NumeroNfseInicial before it is sent; NumeroNfseFinal is
            // not read.
            nfse_saojosedospinhais_cnfse_env.xsd.ConsultarNfseEnvio consulta = ConverteConsultarNfseEnvio(envio.ConsultarNfseFaixaEnvio);
            Stream streamLocal = new MemoryStream(512000);
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(nfse_saojosedospinhais_cnfse_env.xsd.ConsultarNfseEnvio));
            xmlSerializer.Serialize(streamLocal, consulta);
            streamLocal.Seek(0, System.IO.SeekOrigin.Begin);
            byte[] buffer = new byte[streamLocal.Length];
            streamLocal.Read(buffer, 0, (int)streamLocal.Length);
            string xml = Encoding.UTF8.GetString(buffer);

            Log.WriteLine("ENVIO convertido\r\n" + xml);

            XmlDocument documentXml = new XmlDocument();
            documentXml.LoadXml(xml);

            if (certificado != null)
            {
                Log.WriteLine("certificado versao:" + certificado.Version);
                Log.WriteLine("certificado expira:" + certificado.GetExpirationDateString());

                AssinadorXml.AssinaXML(certificado, "ConsultarNfseEnvio", "Id", "Prestador", ref documentXml);
            }

            xml = documentXml.OuterXml;

            Log.WriteLine("CONSULTA assinado\r\n" + xml);

            proxy_saojose.nfse ws = new proxy_saojose.nfse();
            ws.Url = url;
            // Unlike the other calls, this one leaves Expect100Continue alone, so the request uses
            // whatever process-wide value is current at the time.
            System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            System.Net.ServicePointManager.ServerCertificateValidationCallback = ValidaCertificado;

            if (url.StartsWith("https"))
            {
                ws.ClientCertificates.Add(certificado);
            }

            string resp = ws.ConsultarNfseV3(CABECALHO, xml);

            Log.WriteLine("RESPOSTA\r\n" + resp);

            // Besides the prefix flattening used elsewhere, this also drops a "default" prefix
            // declaration and a default declaration of the types namespace. Only then is the root
            // renamed, so the answer carries a single ABRASF namespace.
            resp = resp.Replace(" xmlns:ns1=\"http://nfe.sjp.pr.gov.br/servico_consultar_nfse_resposta_v03.xsd\"", "")
                .Replace(" xmlns:ns2=\"http://nfe.sjp.pr.gov.br/tipos_v03.xsd\"", "")
                .Replace(" xmlns:ns3=\"http://www.w3.org/2000/09/xmldsig#\"", " xmlns=\"http://www.abrasf.org.br/ABRASF/arquivos/nfse.xsd\"")
                .Replace("ns1:", "")
                .Replace("ns2:", "")
                .Replace("ns3:", "")
                .Replace(" xmlns:default=\"http://nfe.sjp.pr.gov.br/tipos_v03.xsd\"", "")
                .Replace(" xmlns=\"http://nfe.sjp.pr.gov.br/tipos_v03.xsd\"", "")
                .Replace("ConsultarNfseResposta", "ConsultarNfseFaixaResposta");

            try
            {
                XmlDocument xmldoc = new XmlDocument();
                XmlNodeList xnList;
                xmldoc.LoadXml(resp);

                // The four lists are read by index below, so the first occurrence of each element
                // in document order is the one used.
                xnList = xmldoc.GetElementsByTagName("Numero", "*");
                XmlNodeList xnListCod = xmldoc.GetElementsByTagName("CodigoVerificacao", "*");
                XmlNodeList xnListData = xmldoc.GetElementsByTagName("DataEmissao", "*");
                XmlNodeList xnListComp = xmldoc.GetElementsByTagName("Competencia", "*");

                if (xnList != null && xnList.Count > 0)
                {
                    // The first Numero is taken as the NFS-e number and the second as the RPS
                    // number. The RPS Serie "E", Tipo 1 and Status 1 are fixed, the RPS date
                    // repeats DataEmissao, and Competencia gets "T00:00:00" appended. A reply with
                    // only one Numero makes xnList[1] null, and the resulting exception is turned
                    // into the E99 answer.
                    resposta = "<ConsultarNfseFaixaResposta xmlns=\"http://www.abrasf.org.br/nfse.xsd\"><ListaNfse><CompNfse><Nfse><InfNfse><Numero>" + xnList[0].InnerText +
                    "</Numero><CodigoVerificacao>" + xnListCod[0].InnerText +
                    "</CodigoVerificacao><DataEmissao>" + xnListData[0].InnerText +
                    "</DataEmissao><DeclaracaoPrestacaoServico><InfDeclaracaoPrestacaoServico><Rps><IdentificacaoRps><Numero>" + xnList[1].InnerText +
                    "</Numero><Serie>E</Serie><Tipo>1</Tipo></IdentificacaoRps><DataEmissao>" + xnListData[0].InnerText +
                    "</DataEmissao><Status>1</Status></Rps><Competencia>" + xnListComp[0].InnerText + "T00:00:00</Competencia></InfDeclaracaoPrestacaoServico></DeclaracaoPrestacaoServico></InfNfse></Nfse></CompNfse></ListaNfse></ConsultarNfseFaixaResposta>";
                }
                else
                {
                    // Same positional reading of Codigo, Mensagem and Correcao as the lot query,
                    // but with no Situacao element in the answer.
                    xnList = xmldoc.GetElementsByTagName("MensagemRetorno", "*");
                    resp = "";
                    foreach (XmlNode x in xnList)
                    {
                        resp += "<MensagemRetorno><Codigo>" + x.ChildNodes.Item(0).InnerText + "</Codigo><Mensagem>" + x.ChildNodes.Item(1).InnerText + "</Mensagem><Correcao>" + x.ChildNodes.Item(2).InnerText + "</Correcao></MensagemRetorno>";

                    }
                    resposta = "<ConsultarNfseFaixaResposta xmlns=\"http://www.abrasf.org.br/nfse.xsd\"><ListaMensagemRetorno>" + resp + "</ListaMensagemRetorno></ConsultarNfseFaixaResposta>";
                }

            }
            catch
            {
                Log.WriteLine("Nota com erro 2: catch");

                // Fallback for any failure while parsing or building the answer; it carries only
                // the E99 message.
                resposta = "<ConsultarNfseFaixaResposta xmlns=\"http://www.abrasf.org.br/nfse.xsd\"><ListaMensagemRetorno><MensagemRetorno><Codigo>E99</Codigo><Mensagem>Erro de exceção no plugin_saojosedospinhais</Mensagem><Correcao>Verficiar Log do integrador para identificar erro.</Correcao></MensagemRetorno></ListaMensagemRetorno></ConsultarNfseFaixaResposta>";

            }
        }

        /// <summary>
        /// Chooses how an NFS-e number is sent. When FunGenericas.CarregaParamNumeroNotaPrefeitura
        /// returns false for the provider's document number, the number goes through
        /// FunGenericas.retornaNumeroNfse; otherwise it is returned untouched.
        /// </summary>
        private string FormataNumero(string psnumero, string cnpj)
        {
            bool lbBool = FunGenericas.CarregaParamNumeroNotaPrefeitura(cnpj);
            if (!lbBool)
            {
                return FunGenericas.retornaNumeroNfse(psnumero);
            }
            return psnumero;
        }
        /// <summary>
        /// Cancellation is answered locally with Rotinas.OperacaoNaoImplementada; no conversion,
        /// signing or network call takes place.
        /// </summary>
        public void BeltaroCancelarNfse(nfsetipos.BeltaroCancelarNfseEnvio envio, string url, X509Certificate2 certificado, ref string resposta)
        {
            Log.WriteLine("plugin_saojosedospinhais BeltaroCancelarNfse " + VERSAO);

            resposta = Rotinas.OperacaoNaoImplementada("CancelarNfse");
        }

        /// <summary>
        /// Asks the server for a lot's situation and returns its raw reply string without any
        /// namespace rewriting. BeltaroEnviarLoteRpsSincrono finds Situacao in that text by plain
        /// search. The request is built from a BeltaroConsultarLoteRpsEnvio so the same object can
        /// later feed BeltaroConsultarLoteRps.
        /// </summary>
        private string ConsultarSituacaoLoteRps(nfsetipos.BeltaroConsultarLoteRpsEnvio envio, string url, X509Certificate2 certificado)
        {
            nfse_saojosedospinhais_csit_env.xsd.ConsultarSituacaoLoteRpsEnvio consulta = new nfse_saojosedospinhais_csit_env.xsd.ConsultarSituacaoLoteRpsEnvio();
            consulta.Prestador = new nfse_saojosedospinhais_csit_env.xsd.tcIdentificacaoPrestador();
            // The common CpfCnpj item is copied into a Cnpj field, so the situation query always
            // sends the document number as a CNPJ whatever its element choice was.
            consulta.Prestador.Cnpj = envio.ConsultarLoteRpsEnvio.Prestador.CpfCnpj.Item;
            consulta.Prestador.InscricaoMunicipal = envio.ConsultarLoteRpsEnvio.Prestador.InscricaoMunicipal;
            consulta.Protocolo = envio.ConsultarLoteRpsEnvio.Protocolo;

            // This request is serialized but not signed, and the xsi/xsd declarations are left in.
            Stream streamLocal = new MemoryStream(512000);
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(nfse_saojosedospinhais_csit_env.xsd.ConsultarSituacaoLoteRpsEnvio));
            xmlSerializer.Serialize(streamLocal, consulta);
            streamLocal.Seek(0, System.IO.SeekOrigin.Begin);
            byte[] buffer = new byte[streamLocal.Length];
            streamLocal.Read(buffer, 0, (int)streamLocal.Length);
            string xml = Encoding.UTF8.GetString(buffer);

            Log.WriteLine("ENVIO CONSULTA SITUACAO\r\n" + xml);

            proxy_saojose.nfse ws = new proxy_saojose.nfse();
            ws.Url = url;
            System.Net.ServicePointManager.Expect100Continue = false;
            System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            System.Net.ServicePointManager.ServerCertificateValidationCallback = ValidaCertificado;

            if (url.StartsWith("https"))
            {
                ws.ClientCertificates.Add(certificado);
            }

            // Exceptions from the web call are not caught, so one failed poll ends
            // BeltaroEnviarLoteRpsSincrono with that exception.
            string resp = ws.ConsultarSituacaoLoteRpsV3(CABECALHO, xml);

            Log.WriteLine("RESPOSTA CONSULTA SITUACAO\r\n" + resp);

            return resp;
        }

        /// <summary>
        /// Maps a common lot to the municipal lot, one RPS at a time. Besides copying fields, it
        /// derives NaturezaOperacao from ExigibilidadeISS and the municipalities involved. It
        /// computes BaseCalculo and ValorLiquidoNfse and scales the rate. It moves ISS between
        /// ValorIss and ValorIssRetido, first by the request's IssRetido flag and then, when the
        /// provider's "IssRetido" setting is "sim", by comparing municipalities.
        /// </summary>
        private nfse_saojosedospinhais_envio_env.xsd.EnviarLoteRpsEnvio ConverteEnviarLoteRpsEnvio(nfsetipos.EnviarLoteRpsEnvio orig, nfsetipos.BeltaroEnviarLoteRpsEnvio envio)
        {

            nfse_saojosedospinhais_envio_env.xsd.EnviarLoteRpsEnvio dest = new nfse_saojosedospinhais_envio_env.xsd.EnviarLoteRpsEnvio();
            dest.LoteRps = new nfse_saojosedospinhais_envio_env.xsd.tcLoteRps();

            dest.LoteRps.Id = orig.LoteRps.Id;
            dest.LoteRps.NumeroLote = orig.LoteRps.NumeroLote;
            dest.LoteRps.Cnpj = orig.LoteRps.CpfCnpj.Item;
            dest.LoteRps.InscricaoMunicipal = orig.LoteRps.InscricaoMunicipal;
            dest.LoteRps.QuantidadeRps = orig.LoteRps.QuantidadeRps;
            // The array size and loop count come from QuantidadeRps, not from the source list
            // length, so orig.LoteRps.ListaRps must hold at least that many entries.
            dest.LoteRps.ListaRps = new nfse_saojosedospinhais_envio_env.xsd.tcRps[dest.LoteRps.QuantidadeRps];
            for (int i = 0; i < dest.LoteRps.QuantidadeRps; i++)
            {
                dest.LoteRps.ListaRps[i] = new nfse_saojosedospinhais_envio_env.xsd.tcRps();
                dest.LoteRps.ListaRps[i].InfRps = new nfse_saojosedospinhais_envio_env.xsd.tcInfRps();
                nfse_saojosedospinhais_envio_env.xsd.tcInfRps destRps = dest.LoteRps.ListaRps[i].InfRps;
                // Each source RPS keeps its data split between InfDeclaracaoPrestacaoServico and
                // its Rps child; both are read for the same destination InfRps.
                nfsetipos.tcInfRps origRps = orig.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico.Rps;
                destRps.Servico = new nfse_saojosedospinhais_envio_env.xsd.tcDadosServico();
                nfse_saojosedospinhais_envio_env.xsd.tcDadosServico destServico = destRps.Servico;
                nfsetipos.tcInfDeclaracaoPrestacaoServico origInfServico = orig.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico;
                nfsetipos.tcDadosServico origServico = origInfServico.Servico;


                destRps.Id = origRps.Id;
                destRps.IdentificacaoRps = new nfse_saojosedospinhais_envio_env.xsd.tcIdentificacaoRps();
                destRps.IdentificacaoRps.Numero = origRps.IdentificacaoRps.Numero;
                destRps.IdentificacaoRps.Serie = origRps.IdentificacaoRps.Serie;
                destRps.IdentificacaoRps.Tipo = origRps.IdentificacaoRps.Tipo;
                destRps.DataEmissao = origRps.DataEmissao;
                // ExigibilidadeISS 1 and 4 give NaturezaOperacao 1, 2 and 3 give 3, and 5, 6 and 7
                // give 4, 5 and 6. Any other value leaves NaturezaOperacao as it was when the
                // object was created.
                switch (origServico.ExigibilidadeISS) //campo específico de Xml PR - São José dos Pinhais
                {
                    case 1:
                    case 4:
                        destRps.NaturezaOperacao = 1;
                        break;
                    case 2:
                    case 3:
                        destRps.NaturezaOperacao = 3;
                        break;
                    case 5:
                        destRps.NaturezaOperacao = 4;
                        break;
                    case 6:
                        destRps.NaturezaOperacao = 5;
                        break;
                    case 7:
                        destRps.NaturezaOperacao = 6;
                        break;
                    default:
                        break;
                }

                // The provider's municipality comes from ComplementoLote, outside the ABRASF lot
                // itself, so ComplementoLote and its DadosPrestador address must be present.
                int codCidadePrestador = envio.ComplementoLote.DadosPrestador.Endereco.CodigoMunicipio; //campo específico de Xml PR - São José dos Pinhais
                int codCidadeTomador = origServico.CodigoMunicipio;
                // When the provider's municipality differs from the service's CodigoMunicipio,
                // NaturezaOperacao becomes 2 and overrides the switch above. For example,
                // ExigibilidadeISS 1 with different municipalities sends 2, not 1.
                if (codCidadePrestador != codCidadeTomador)
                {
                    destRps.NaturezaOperacao = 2; //Necessário para notas de fora de São José dos Pinhais
                }
                destRps.RegimeEspecialTributacaoSpecified = origInfServico.RegimeEspecialTributacaoSpecified; //campo específico de Xml PR - São José dos Pinhais
                destRps.RegimeEspecialTributacao = origInfServico.RegimeEspecialTributacao;
                destRps.OptanteSimplesNacional = origInfServico.OptanteSimplesNacional;
                // The common IncentivoFiscal value is written to IncentivadorCultural as is.
                destRps.IncentivadorCultural = origInfServico.IncentivoFiscal; //campo específico de Xml PR - São José dos Pinhais
                destRps.Status = origRps.Status;
                // A substituted RPS is copied only when present; otherwise the destination keeps
                // no RpsSubstituido.
                if (origRps.RpsSubstituido != null) //campo específico de Xml PR - São José dos Pinhais
                {
                    destRps.RpsSubstituido = new nfse_saojosedospinhais_envio_env.xsd.tcIdentificacaoRps();
                    destRps.RpsSubstituido.Numero = origRps.RpsSubstituido.Numero;
                    destRps.RpsSubstituido.Serie = origRps.RpsSubstituido.Serie;
                    destRps.RpsSubstituido.Tipo = origRps.RpsSubstituido.Tipo;
                }

                // destValores is the same object as destServico.Valores, so assignments through
                // either name below change the same values.
                destServico.Valores = new nfse_saojosedospinhais_envio_env.xsd.tcValores();
                nfse_saojosedospinhais_envio_env.xsd.tcValores destValores = destServico.Valores;
                nfsetipos.tcValoresDeclaracaoServico origValores = origServico.Valores;

                destValores.ValorServicos = origValores.ValorServicos;
                destValores.ValorDeducoes = origValores.ValorDeducoes;
                destValores.ValorDeducoesSpecified = origValores.ValorDeducoesSpecified; //campo específico de Xml PR - São José dos Pinhais
                destValores.ValorPis = origValores.ValorPis;
                destValores.ValorPisSpecified = origValores.ValorPisSpecified;
                destValores.ValorCofins = origValores.ValorCofins;
                destValores.ValorCofinsSpecified = origValores.ValorCofinsSpecified;
                destValores.ValorInss = origValores.ValorInss;
                destValores.ValorInssSpecified = origValores.ValorInssSpecified;
                destValores.ValorIr = origValores.ValorIr;
                destValores.ValorIrSpecified = origValores.ValorIrSpecified;
                destValores.ValorCsll = origValores.ValorCsll;
                destValores.ValorCsllSpecified = origValores.ValorCsllSpecified;
                destServico.Valores.IssRetido = origServico.IssRetido;//campo específico de Xml PR - São José dos Pinhais
                destValores.ValorIss = origValores.ValorIss;
                destValores.ValorIssSpecified = origValores.ValorIssSpecified;
                destValores.OutrasRetencoes = origValores.OutrasRetencoes;
                destValores.OutrasRetencoesSpecified = origValores.OutrasRetencoesSpecified;
                // BaseCalculo is always sent. It is computed as ValorServicos minus deductions and
                // minus the unconditional discount, each only when flagged as specified. Example:
                // 1000.00 with deductions 100.00 and a discount of 50.00 gives 850.00.
                destValores.BaseCalculoSpecified = true; //campo específico de Xml PR - São José dos Pinhais
                destValores.BaseCalculo = origValores.ValorServicos;
                if (origValores.ValorDeducoesSpecified)
                    destValores.BaseCalculo -= origValores.ValorDeducoes;
                if (origValores.DescontoIncondicionadoSpecified)
                    destValores.BaseCalculo -= origValores.DescontoIncondicionado;
                // The common rate is a percentage and the municipal field a fraction. 5 becomes
                // 0.05, formatted with four decimals and parsed back, giving 0.0500. A rate of
                // 2.12345 rounds to 0.0212. Formatting and parsing both use the current culture,
                // so the decimal separator round-trips.
                destValores.Aliquota = Convert.ToDecimal((origValores.Aliquota / 100).ToString("N4")); //campo específico de Xml PR - São José dos Pinhais
                destValores.AliquotaSpecified = origValores.AliquotaSpecified;
                // With IssRetido 1, the ISS amount moves into ValorIssRetido and ValorIss is sent
                // as 0. For example, ValorIss 50.00 becomes ValorIssRetido 50.00 and ValorIss
                // 0.00.
                if (origServico.IssRetido == 1)
                {
                    destValores.ValorIssRetidoSpecified = true;
                    destValores.ValorIssRetido = destValores.ValorIss;
                    destValores.ValorIss = Convert.ToDecimal(0);
                    destValores.ValorIssSpecified = true;
                }
                else
                {
                    // For any other IssRetido value, ValorIssRetido ends at 0 and is not marked as
                    // specified, so it is left out of the XML. ValorIss keeps the source value.
                    destValores.ValorIssRetidoSpecified = true;
                    destValores.ValorIssRetido = Convert.ToDecimal(0);
                    destValores.ValorIssRetidoSpecified = false;
                }
                // ValorLiquidoNfse starts as ValorServicos minus ValorIssRetido, then subtracts
                // each specified federal retention, other retentions and both discounts. Example:
                // 1000.00 with 50.00 withheld ISS and specified PIS 6.50 gives 943.50.
                destValores.ValorLiquidoNfseSpecified = true; //campo específico de Xml PR - São José dos Pinhais
                destValores.ValorLiquidoNfse = origValores.ValorServicos - destValores.ValorIssRetido;
                if (origValores.ValorPisSpecified)
                    destValores.ValorLiquidoNfse -= origValores.ValorPis;
                if (origValores.ValorCofinsSpecified)
                    destValores.ValorLiquidoNfse -= origValores.ValorCofins;
                if (origValores.ValorInssSpecified)
                    destValores.ValorLiquidoNfse -= origValores.ValorInss;
                if (origValores.ValorIrSpecified)
                    destValores.ValorLiquidoNfse -= origValores.ValorIr;
                if (origValores.ValorCsllSpecified)
                    destValores.ValorLiquidoNfse -= origValores.ValorCsll;
                if (origValores.OutrasRetencoesSpecified)
                    destValores.ValorLiquidoNfse -= origValores.OutrasRetencoes;
                if (origValores.DescontoIncondicionadoSpecified)
                    destValores.ValorLiquidoNfse -= origValores.DescontoIncondicionado;
                if (origValores.DescontoCondicionadoSpecified)
                    destValores.ValorLiquidoNfse -= origValores.DescontoCondicionado;

                // Both discounts are copied after the net value is computed; the order does not
                // matter because the computation reads them from origValores.
                destValores.DescontoCondicionado = origValores.DescontoCondicionado;
                destValores.DescontoCondicionadoSpecified = origValores.DescontoCondicionadoSpecified;
                destValores.DescontoIncondicionado = origValores.DescontoIncondicionado;
                destValores.DescontoIncondicionadoSpecified = origValores.DescontoIncondicionadoSpecified;

                destServico.ItemListaServico = origServico.ItemListaServico;
                destServico.CodigoCnaeSpecified = origServico.CodigoCnaeSpecified;
                destServico.CodigoCnae = origServico.CodigoCnae;
                destServico.CodigoTributacaoMunicipio = origServico.CodigoTributacaoMunicipio;
                destServico.Discriminacao = origServico.Discriminacao;
                destServico.CodigoMunicipio = origServico.CodigoMunicipio;

                // The provider is sent with a Cnpj field filled from the common CpfCnpj item
                // whatever element choice it had.
                destRps.Prestador = new nfse_saojosedospinhais_envio_env.xsd.tcIdentificacaoPrestador();
                destRps.Prestador.Cnpj = origInfServico.Prestador.CpfCnpj.Item;
                destRps.Prestador.InscricaoMunicipal = origInfServico.Prestador.InscricaoMunicipal;

                destRps.Tomador = new nfse_saojosedospinhais_envio_env.xsd.tcDadosTomador();
                nfse_saojosedospinhais_envio_env.xsd.tcDadosTomador destTomador = destRps.Tomador;
                nfsetipos.tcDadosTomador origTomador = origInfServico.Tomador;



                // A missing IdentificacaoTomador, Endereco or Contato is simply left out;
                // RazaoSocial is copied in every case.
                if (origTomador.IdentificacaoTomador != null)
                {
                    destTomador.IdentificacaoTomador = new nfse_saojosedospinhais_envio_env.xsd.tcIdentificacaoTomador();
                    if (origTomador.IdentificacaoTomador.CpfCnpj != null)
                    {
                        destTomador.IdentificacaoTomador.CpfCnpj = new nfse_saojosedospinhais_envio_env.xsd.tcCpfCnpj();
                        // Only a Cnpj choice maps to Cnpj; every other choice in the common type
                        // is sent as Cpf.
                        destTomador.IdentificacaoTomador.CpfCnpj.ItemElementName = origTomador.IdentificacaoTomador.CpfCnpj.ItemElementName == nfsetipos.ItemChoiceType.Cnpj ? nfse_saojosedospinhais_envio_env.xsd.ItemChoiceType.Cnpj : nfse_saojosedospinhais_envio_env.xsd.ItemChoiceType.Cpf; //campo específico de Xml PR - São José dos Pinhais
                        destTomador.IdentificacaoTomador.CpfCnpj.Item = origTomador.IdentificacaoTomador.CpfCnpj.Item;
                    }
                    destTomador.IdentificacaoTomador.InscricaoMunicipal = origTomador.IdentificacaoTomador.InscricaoMunicipal;
                }
                destTomador.RazaoSocial = origTomador.RazaoSocial;

                if (origTomador.Endereco != null)
                {
                    destTomador.Endereco = new nfse_saojosedospinhais_envio_env.xsd.tcEndereco();
                    destTomador.Endereco.Endereco = origTomador.Endereco.Endereco;
                    destTomador.Endereco.Numero = origTomador.Endereco.Numero;
                    destTomador.Endereco.Complemento = origTomador.Endereco.Complemento;
                    destTomador.Endereco.Bairro = origTomador.Endereco.Bairro;
                    destTomador.Endereco.CodigoMunicipioSpecified = origTomador.Endereco.CodigoMunicipioSpecified;
                    destTomador.Endereco.CodigoMunicipio = origTomador.Endereco.CodigoMunicipio;
                    destTomador.Endereco.Uf = origTomador.Endereco.Uf;
                    destTomador.Endereco.CepSpecified = true;                                       //campo específico de Xml PR - São José dos Pinhais
                    // The municipal schema holds the postal code as an int. The text must be
                    // digits only: "12345-678" makes int.Parse throw, and a leading zero is lost,
                    // so "01234567" is sent as 1234567.
                    destTomador.Endereco.Cep = int.Parse(origTomador.Endereco.Cep);                 //campo específico de Xml PR - São José dos Pinhais
                }
                if (origTomador.Contato != null)
                {
                    destTomador.Contato = new nfse_saojosedospinhais_envio_env.xsd.tcContato();
                    destTomador.Contato.Telefone = origTomador.Contato.Telefone;
                    destTomador.Contato.Email = origTomador.Contato.Email;
                }

                // The intermediary is never sent, even when the common RPS has one.
                destRps.IntermediarioServico = null;

                // Per-provider override looked up by CNPJ under the key "IssRetido"; only the
                // exact lowercase text "sim" enables it. The recomputation below compares the
                // provider's municipality with the taker's address municipality, not the service
                // municipality used for NaturezaOperacao.
                if (Funcoes.FunGenericas.BuscaComplementosConfigurador(dest.LoteRps.Cnpj, "IssRetido").Equals("sim"))
                {
                    codCidadePrestador = envio.ComplementoLote.DadosPrestador.Endereco.CodigoMunicipio;
                    codCidadeTomador = destTomador.Endereco.CodigoMunicipio;
                    if (codCidadePrestador == codCidadeTomador)
                    {
                        // Same municipality: the ISS becomes withheld. The net value is adjusted
                        // by the old withheld amount minus the ISS, so 1000.00 with ValorIss 50.00
                        // not previously withheld drops to 950.00. If it was already withheld, the
                        // adjustment is zero.
                        destValores.IssRetido = 1;

                        destValores.ValorLiquidoNfse += destValores.ValorIssRetido - origValores.ValorIss;
                        destValores.ValorIssRetido = origValores.ValorIss;
                        destValores.ValorIssRetidoSpecified = true;
                        destValores.ValorIss = Convert.ToDecimal(0);
                        destValores.ValorIssSpecified = true;
                    }
                    else
                    {
                        // Different municipality: the ISS is not withheld. The previously withheld
                        // amount is added back to the net value, so 950.00 with 50.00 withheld
                        // returns to 1000.00, and ValorIss is restored from the source.
                        destValores.IssRetido = 2;

                        destValores.ValorLiquidoNfse += destValores.ValorIssRetido;
                        destValores.ValorIssRetido = Convert.ToDecimal(0);
                        destValores.ValorIssRetidoSpecified = false;

                        destValores.ValorIss = origValores.ValorIss;
                        destValores.ValorIssSpecified = true;
                    }
                }

            }

            return dest;
        }


        /// <summary>
        /// Builds the municipal lot query from the provider and protocol. Id is always "consultar",
        /// a value the query signature refers to through its Id attribute.
        /// </summary>
        public nfse_saojosedospinhais_clote_env.xsd.ConsultarLoteRpsEnvio ConverteConsultarLoteRpsEnvio(nfsetipos.ConsultarLoteRpsEnvio orig)
        {

            nfse_saojosedospinhais_clote_env.xsd.ConsultarLoteRpsEnvio dest = new nfse_saojosedospinhais_clote_env.xsd.ConsultarLoteRpsEnvio();
            dest.Prestador = new nfse_saojosedospinhais_clote_env.xsd.tcIdentificacaoPrestador();

            dest.Prestador.Cnpj = orig.Prestador.CpfCnpj.Item;
            dest.Prestador.InscricaoMunicipal = orig.Prestador.InscricaoMunicipal;
            dest.Protocolo = orig.Protocolo;            
            // The same fixed Id is used by every query converter in this class, so two queries
            // never differ by Id.
            dest.Id = "consultar";

            return dest;
        }

        /// <summary>
        /// Copies the provider and RPS identification into the municipal query by RPS; Id is fixed
        /// to "consultar".
        /// </summary>
        public nfse_saojosedospinhais_cnrps_env.xsd.ConsultarNfseRpsEnvio ConverteConsultarNfseRpsEnvio(nfsetipos.ConsultarNfseRpsEnvio orig)
        {

            nfse_saojosedospinhais_cnrps_env.xsd.ConsultarNfseRpsEnvio dest = new nfse_saojosedospinhais_cnrps_env.xsd.ConsultarNfseRpsEnvio();
            dest.Prestador = new nfse_saojosedospinhais_cnrps_env.xsd.tcIdentificacaoPrestador();
            dest.Prestador.Cnpj = orig.Prestador.CpfCnpj.Item;
            dest.Prestador.InscricaoMunicipal = orig.Prestador.InscricaoMunicipal;
            dest.IdentificacaoRps = new nfse_saojosedospinhais_cnrps_env.xsd.tcIdentificacaoRps();
            dest.IdentificacaoRps.Numero = orig.IdentificacaoRps.Numero;
            dest.IdentificacaoRps.Serie = orig.IdentificacaoRps.Serie;
            dest.IdentificacaoRps.Tipo = orig.IdentificacaoRps.Tipo;
            dest.Id = "consultar";

            return dest;
        }

        /// <summary>
        /// Maps a deserialized query-by-RPS reply to the common type by checking the exact runtime
        /// type of Item. A message list or a single CompNfse each fill dest.Item. Any other type
        /// leaves dest.Item null, and a null Item throws on GetType.
        /// </summary>
        public nfsetipos.ConsultarNfseRpsResposta ConverteConsultarNfseRpsResposta(nfse_saojosedospinhais_cnrps_res.xsd.ConsultarNfseRpsResposta orig)
        {

            nfsetipos.ConsultarNfseRpsResposta dest = new nfsetipos.ConsultarNfseRpsResposta();
            // Exact type equality is used rather than is, so a subclass of the message list would
            // not match either branch.
            if (orig.Item.GetType() == typeof(nfse_saojosedospinhais_cnrps_res.xsd.ListaMensagemRetorno))
            {
                dest.Item = new nfsetipos.ListaMensagemRetorno();
                ConverteListaMensagemRetornoCrpr((nfse_saojosedospinhais_cnrps_res.xsd.ListaMensagemRetorno)orig.Item, (nfsetipos.ListaMensagemRetorno)dest.Item);
            }

            // Only InfNfse is converted; the rest of CompNfse, such as any signature or
            // cancellation data, is not carried over.
            if (orig.Item.GetType() == typeof(nfse_saojosedospinhais_cnrps_res.xsd.tcCompNfse))
            {
                nfsetipos.tcCompNfse compNfse = new nfsetipos.tcCompNfse();
                compNfse.Nfse = new nfsetipos.tcNfse();
                compNfse.Nfse.InfNfse = new nfsetipos.tcInfNfse();
                nfse_saojosedospinhais_cnrps_res.xsd.tcInfNfse infNfseOrig = ((nfse_saojosedospinhais_cnrps_res.xsd.tcCompNfse)orig.Item).Nfse.InfNfse;
                nfsetipos.tcInfNfse infNfseDest = compNfse.Nfse.InfNfse;
                ConverteNfseCrpr(infNfseOrig, infNfseDest);
                dest.Item = compNfse;
            }

            return dest;
        }


        /// <summary>
        /// Builds the municipal query by number from the range request; only NumeroNfseInicial is
        /// used, after FormataNumero.
        /// </summary>
        public nfse_saojosedospinhais_cnfse_env.xsd.ConsultarNfseEnvio ConverteConsultarNfseEnvio(nfsetipos.ConsultarNfseFaixaEnvio orig)
        {

            nfse_saojosedospinhais_cnfse_env.xsd.ConsultarNfseEnvio dest = new nfse_saojosedospinhais_cnfse_env.xsd.ConsultarNfseEnvio();
            dest.Prestador = new nfse_saojosedospinhais_cnfse_env.xsd.tcIdentificacaoPrestador();
            dest.Prestador.Cnpj = orig.Prestador.CpfCnpj.Item;
            dest.Prestador.InscricaoMunicipal = orig.Prestador.InscricaoMunicipal;
            // The provider's document number is passed to FormataNumero so the per-provider
            // numbering setting applies to the query.
            dest.NumeroNfse = FormataNumero(orig.Faixa.NumeroNfseInicial, orig.Prestador.CpfCnpj.Item);
            dest.Id = "consultar";

            return dest;
        }

        /// <summary>
        /// Maps a deserialized query-by-number reply. A message list is copied, and for a CompNfse
        /// array only element 0 is converted into a one-element ListaNfse tagged with versao
        /// "2.00". Other Item types leave dest.Item null.
        /// </summary>
        public nfsetipos.ConsultarNfseFaixaResposta ConverteConsultarNfseResposta(nfse_saojosedospinhais_cnfse_res.xsd.ConsultarNfseResposta orig)
        {

            nfsetipos.ConsultarNfseFaixaResposta dest = new nfsetipos.ConsultarNfseFaixaResposta();
            if (orig.Item.GetType() == typeof(nfse_saojosedospinhais_cnfse_res.xsd.ListaMensagemRetorno))
            {
                dest.Item = new nfsetipos.ListaMensagemRetorno();
                ConverteListaMensagemRetornoCnfr((nfse_saojosedospinhais_cnfse_res.xsd.ListaMensagemRetorno)orig.Item, (nfsetipos.ListaMensagemRetorno)dest.Item);
            }

            // The array type is compared exactly, so an empty array also matches and then fails on
            // the [0] access below.
            if (orig.Item.GetType() == typeof(nfse_saojosedospinhais_cnfse_res.xsd.tcCompNfse[]))
            {
                dest.Item = new nfsetipos.ConsultarNfseFaixaRespostaListaNfse();
                nfsetipos.tcCompNfse[] compNfse = new nfsetipos.tcCompNfse[1];
                compNfse[0] = new nfsetipos.tcCompNfse();
                // Later NFS-e in the reply array are dropped; the common answer always holds
                // exactly one.
                nfse_saojosedospinhais_cnfse_res.xsd.tcCompNfse origCompNfse = ((nfse_saojosedospinhais_cnfse_res.xsd.tcCompNfse[])orig.Item)[0];
                compNfse[0].Nfse = new nfsetipos.tcNfse();
                compNfse[0].Nfse.versao = "2.00";
                compNfse[0].Nfse.InfNfse = new nfsetipos.tcInfNfse();
                nfse_saojosedospinhais_cnfse_res.xsd.tcInfNfse infNfseOrig = origCompNfse.Nfse.InfNfse;
                nfsetipos.tcInfNfse infNfseDest = compNfse[0].Nfse.InfNfse;
                ConverteNfseCnfr(infNfseOrig, infNfseDest);
                ((nfsetipos.ConsultarNfseFaixaRespostaListaNfse)dest.Item).CompNfse = compNfse;
            }
            return dest;
        }

        /// <summary>
        /// Maps a common cancellation request to the municipal one. The document number becomes
        /// Cnpj, and the sbyte cancellation code becomes its decimal text, so code 2 is sent as
        /// "2".
        /// </summary>
        public nfse_saojosedospinhais_canc_env.xsd.CancelarNfseEnvio ConverteCancelarNfseEnvio(nfsetipos.CancelarNfseEnvio orig)
        {

            nfse_saojosedospinhais_canc_env.xsd.CancelarNfseEnvio dest = new nfse_saojosedospinhais_canc_env.xsd.CancelarNfseEnvio();
            dest.Pedido = new nfse_saojosedospinhais_canc_env.xsd.tcPedidoCancelamento();
            dest.Pedido.InfPedidoCancelamento = new nfse_saojosedospinhais_canc_env.xsd.tcInfPedidoCancelamento();
            dest.Pedido.InfPedidoCancelamento.Id = orig.Pedido.InfPedidoCancelamento.Id;
            dest.Pedido.InfPedidoCancelamento.IdentificacaoNfse = new nfse_saojosedospinhais_canc_env.xsd.tcIdentificacaoNfse();
            dest.Pedido.InfPedidoCancelamento.IdentificacaoNfse.Cnpj = orig.Pedido.InfPedidoCancelamento.IdentificacaoNfse.CpfCnpj.Item;
            dest.Pedido.InfPedidoCancelamento.IdentificacaoNfse.InscricaoMunicipal = orig.Pedido.InfPedidoCancelamento.IdentificacaoNfse.InscricaoMunicipal;
            dest.Pedido.InfPedidoCancelamento.IdentificacaoNfse.Numero = orig.Pedido.InfPedidoCancelamento.IdentificacaoNfse.Numero;
            dest.Pedido.InfPedidoCancelamento.IdentificacaoNfse.CodigoMunicipio = orig.Pedido.InfPedidoCancelamento.IdentificacaoNfse.CodigoMunicipio;
            dest.Pedido.InfPedidoCancelamento.CodigoCancelamento = orig.Pedido.InfPedidoCancelamento.CodigoCancelamento.ToString();

            return dest;
        }

        /// <summary>
        /// Maps a municipal cancellation reply. A message list is copied; a tcCancelamentoNfse
        /// becomes a one-element cancellation list with versao "2.00", carrying the request data
        /// and the confirmation time.
        /// </summary>
        public nfsetipos.CancelarNfseResposta ConverteCancelarNfseResposta(nfse_saojosedospinhais_canc_res.xsd.CancelarNfseResposta orig)
        {

            nfsetipos.CancelarNfseResposta dest = new nfsetipos.CancelarNfseResposta();
            if (orig.Item.GetType() == typeof(nfse_saojosedospinhais_canc_res.xsd.ListaMensagemRetorno))
            {
                dest.Item = new nfsetipos.ListaMensagemRetorno();
                ConverteListaMensagemRetornoCan((nfse_saojosedospinhais_canc_res.xsd.ListaMensagemRetorno)orig.Item, (nfsetipos.ListaMensagemRetorno)dest.Item);
            }

            if (orig.Item.GetType() == typeof(nfse_saojosedospinhais_canc_res.xsd.tcCancelamentoNfse))
            {
                nfsetipos.RetCancelamento retCancelamento = new nfsetipos.RetCancelamento();
                retCancelamento.NfseCancelamento = new nfsetipos.tcCancelamentoNfse[1];
                retCancelamento.NfseCancelamento[0] = new nfsetipos.tcCancelamentoNfse();
                retCancelamento.NfseCancelamento[0].versao = "2.00";
                nfsetipos.tcConfirmacaoCancelamento infCancelamento = new nfsetipos.tcConfirmacaoCancelamento();
                nfse_saojosedospinhais_canc_res.xsd.tcConfirmacaoCancelamento origInfCancelamento = ((nfse_saojosedospinhais_canc_res.xsd.tcCancelamentoNfse)orig.Item).Confirmacao;
                infCancelamento.Pedido = new nfsetipos.tcPedidoCancelamento();
                infCancelamento.Pedido.InfPedidoCancelamento = new nfsetipos.tcInfPedidoCancelamento();
                infCancelamento.Pedido.InfPedidoCancelamento.Id = origInfCancelamento.Pedido.InfPedidoCancelamento.Id;
                // The code text is parsed to int and then narrowed to sbyte. "2" gives 2, a value
                // outside -128 to 127 throws OverflowException, and non-numeric text makes
                // int.Parse throw.
                infCancelamento.Pedido.InfPedidoCancelamento.CodigoCancelamento = Convert.ToSByte(int.Parse(origInfCancelamento.Pedido.InfPedidoCancelamento.CodigoCancelamento));
                infCancelamento.Pedido.InfPedidoCancelamento.CodigoCancelamentoSpecified = true;
                infCancelamento.Pedido.InfPedidoCancelamento.IdentificacaoNfse = new nfsetipos.tcIdentificacaoNfse();
                infCancelamento.Pedido.InfPedidoCancelamento.IdentificacaoNfse.CpfCnpj = new nfsetipos.tcCpfCnpj();
                infCancelamento.Pedido.InfPedidoCancelamento.IdentificacaoNfse.CpfCnpj.ItemElementName = nfsetipos.ItemChoiceType.Cnpj;
                infCancelamento.Pedido.InfPedidoCancelamento.IdentificacaoNfse.CpfCnpj.Item = origInfCancelamento.Pedido.InfPedidoCancelamento.IdentificacaoNfse.Cnpj;
                infCancelamento.Pedido.InfPedidoCancelamento.IdentificacaoNfse.InscricaoMunicipal = origInfCancelamento.Pedido.InfPedidoCancelamento.IdentificacaoNfse.InscricaoMunicipal;
                infCancelamento.Pedido.InfPedidoCancelamento.IdentificacaoNfse.CodigoMunicipio = origInfCancelamento.Pedido.InfPedidoCancelamento.IdentificacaoNfse.CodigoMunicipio;
                infCancelamento.Pedido.InfPedidoCancelamento.IdentificacaoNfse.Numero = origInfCancelamento.Pedido.InfPedidoCancelamento.IdentificacaoNfse.Numero;
                // The invariant culture is used for both formatting and parsing, so the separators
                // in the text do not depend on the machine's settings.
                CultureInfo enUs = CultureInfo.InvariantCulture;
                // Formatting DataHora and parsing it back with the same pattern keeps date and
                // time to the second. The fraction of a second is dropped, and the parsed value
                // has an unspecified DateTimeKind.
                string dtHr = origInfCancelamento.InfConfirmacaoCancelamento.DataHora.ToString("dd/M/yyyy HH:mm:ss", enUs);
                // If the formatted text contains "aaaa", the confirmation time is replaced by
                // today's date at midnight from the local clock.
                if (dtHr.Contains("aaaa"))
                {
                    string[] date = new string[5];
                    date[0] = DateTime.Now.ToString("dd");
                    date[1] = "/";
                    date[2] = DateTime.Now.ToString("MM");
                    date[3] = "/";
                    date[4] = DateTime.Now.ToString("yyyy");
                    dtHr = String.Concat(date);
                    infCancelamento.DataHora = DateTime.ParseExact(dtHr, "dd/MM/yyyy", enUs);
                }
                else
                {
                    // Day, month without padding, year and a 24-hour time, e.g. "05/3/2023
                    // 14:15:00", written and read with the invariant culture.
                    infCancelamento.DataHora = DateTime.ParseExact(dtHr, "dd/M/yyyy HH:mm:ss", enUs);
                }
                retCancelamento.NfseCancelamento[0].Confirmacao = infCancelamento;
                dest.Item = retCancelamento;
            }

            return dest;
        }

        /// <summary>
        /// Copies a bare array of municipal send messages into a common list, field by field
        /// including Correcao. An empty array leaves dest.MensagemRetorno untouched; a null array
        /// throws on Length.
        /// </summary>
        private void ConverteListaMensagemRetornoEnvio2(nfse_saojosedospinhais_envio_res.xsd.tcMensagemRetorno[] orig, nfsetipos.ListaMensagemRetorno dest)
        {
            if (orig.Length == 0)
                return;

            dest.MensagemRetorno = new nfsetipos.tcMensagemRetorno[orig.Length];
            for (int i = 0; i < orig.Length; i++)
            {
                dest.MensagemRetorno[i] = new nfsetipos.tcMensagemRetorno();
                dest.MensagemRetorno[i].Codigo = orig[i].Codigo;
                dest.MensagemRetorno[i].Mensagem = orig[i].Mensagem;
                dest.MensagemRetorno[i].Correcao = orig[i].Correcao;
            }
        }

        /// <summary>
        /// Same copy as ConverteListaMensagemRetornoEnvio2, but from the list wrapper. A null or
        /// empty MensagemRetorno leaves dest.MensagemRetorno as it was.
        /// </summary>
        private void ConverteListaMensagemRetornoEnvio(nfse_saojosedospinhais_envio_res.xsd.ListaMensagemRetorno orig, nfsetipos.ListaMensagemRetorno dest)
        {
            if (orig.MensagemRetorno == null || orig.MensagemRetorno.Length == 0)
                return;

            dest.MensagemRetorno = new nfsetipos.tcMensagemRetorno[orig.MensagemRetorno.Length];
            for (int i = 0; i < orig.MensagemRetorno.Length; i++)
            {
                dest.MensagemRetorno[i] = new nfsetipos.tcMensagemRetorno();
                dest.MensagemRetorno[i].Codigo = orig.MensagemRetorno[i].Codigo;
                dest.MensagemRetorno[i].Mensagem = orig.MensagemRetorno[i].Mensagem;
                dest.MensagemRetorno[i].Correcao = orig.MensagemRetorno[i].Correcao;
            }
        }

        /// <summary>
        /// Copies lot-query messages and derives a situation. Situacao is 3 by default. It becomes
        /// 2 when a message arrives with a null Codigo and the first Codigo element in the raw
        /// reply is "99999"; in that case the code and message are taken from the raw XML in
        /// xmlResp.
        /// </summary>
        private void ConverteListaMensagemRetornoClrr(nfse_saojosedospinhais_clote_res.xsd.ListaMensagemRetorno orig, nfsetipos.ListaMensagemRetorno dest, string xmlResp, out sbyte Situacao)
        {
            // Assigned before the early return, so an empty or missing message list still yields 3
            // to the caller.
            Situacao = 3;

            if (orig.MensagemRetorno == null || orig.MensagemRetorno.Length == 0)
                return;

            XmlDocument docMsgRetorno = new XmlDocument();
            docMsgRetorno.LoadXml(xmlResp);
            XmlNodeList xnListCodigo = docMsgRetorno.GetElementsByTagName("Codigo", "*");
            XmlNodeList xnListMensagem = docMsgRetorno.GetElementsByTagName("Mensagem", "*");

            dest.MensagemRetorno = new nfsetipos.tcMensagemRetorno[orig.MensagemRetorno.Length];
            for (int i = 0; i < orig.MensagemRetorno.Length; i++)
            {
                dest.MensagemRetorno[i] = new nfsetipos.tcMensagemRetorno();
                dest.MensagemRetorno[i].Codigo = orig.MensagemRetorno[i].Codigo;
                dest.MensagemRetorno[i].Mensagem = orig.MensagemRetorno[i].Mensagem;
                // The deserialized object can lack Codigo while the raw XML still has it; only
                // then is the raw document consulted.
                if (dest.MensagemRetorno[i].Codigo == null)
                {
                    if (xnListCodigo[0].InnerText == "99999")
                    {
                        Situacao = 2;
                        dest.MensagemRetorno[i].Codigo = xnListCodigo[i].InnerText;
                        dest.MensagemRetorno[i].Mensagem = xnListMensagem[0].InnerText;
                    }
                }
            }

        }

        /// <summary>
        /// Copies query-by-RPS messages. Correcao is always set to an empty string rather than
        /// copied, so callers never get a null there.
        /// </summary>
        private void ConverteListaMensagemRetornoCrpr(nfse_saojosedospinhais_cnrps_res.xsd.ListaMensagemRetorno orig, nfsetipos.ListaMensagemRetorno dest)
        {
            if (orig.MensagemRetorno == null || orig.MensagemRetorno.Length == 0)
                return;

            dest.MensagemRetorno = new nfsetipos.tcMensagemRetorno[orig.MensagemRetorno.Length];
            for (int i = 0; i < orig.MensagemRetorno.Length; i++)
            {
                dest.MensagemRetorno[i] = new nfsetipos.tcMensagemRetorno();
                dest.MensagemRetorno[i].Codigo = orig.MensagemRetorno[i].Codigo;
                dest.MensagemRetorno[i].Mensagem = orig.MensagemRetorno[i].Mensagem;
                dest.MensagemRetorno[i].Correcao = "";
            }
        }
        /// <summary>
        /// Same copy for query-by-number messages, with an empty Correcao for every entry.
        /// </summary>
        private void ConverteListaMensagemRetornoCnfr(nfse_saojosedospinhais_cnfse_res.xsd.ListaMensagemRetorno orig, nfsetipos.ListaMensagemRetorno dest)
        {
            if (orig.MensagemRetorno == null || orig.MensagemRetorno.Length == 0)
                return;

            dest.MensagemRetorno = new nfsetipos.tcMensagemRetorno[orig.MensagemRetorno.Length];
            for (int i = 0; i < orig.MensagemRetorno.Length; i++)
            {
                dest.MensagemRetorno[i] = new nfsetipos.tcMensagemRetorno();
                dest.MensagemRetorno[i].Codigo = orig.MensagemRetorno[i].Codigo;
                dest.MensagemRetorno[i].Mensagem = orig.MensagemRetorno[i].Mensagem;
                dest.MensagemRetorno[i].Correcao = "";
            }
        }

        /// <summary>
        /// Same copy for cancellation messages, with an empty Correcao for every entry.
        /// </summary>
        private void ConverteListaMensagemRetornoCan(nfse_saojosedospinhais_canc_res.xsd.ListaMensagemRetorno orig, nfsetipos.ListaMensagemRetorno dest)
        {
            if (orig.MensagemRetorno == null || orig.MensagemRetorno.Length == 0)
                return;

            dest.MensagemRetorno = new nfsetipos.tcMensagemRetorno[orig.MensagemRetorno.Length];
            for (int i = 0; i < orig.MensagemRetorno.Length; i++)
            {
                dest.MensagemRetorno[i] = new nfsetipos.tcMensagemRetorno();
                dest.MensagemRetorno[i].Codigo = orig.MensagemRetorno[i].Codigo;
                dest.MensagemRetorno[i].Mensagem = orig.MensagemRetorno[i].Mensagem;
                dest.MensagemRetorno[i].Correcao = "";
            }
        }

        /// <summary>
        /// Turns competence text into a date. Text shorter than ten characters is read as four year
        /// digits followed by two month digits and becomes the first day of that month. Longer text
        /// goes to Convert.ToDateTime with the current culture.
        /// </summary>
        private DateTime ConverteCompetencia(string psCompetencia)
        {
            // Text shorter than six characters makes Substring throw ArgumentOutOfRangeException
            // before any parsing.
            if (psCompetencia.Length < 10)
            {
                CultureInfo enUs = CultureInfo.InvariantCulture;
                return DateTime.ParseExact("01/" + psCompetencia.Substring(4, 2) + "/" + psCompetencia.Substring(0, 4), "dd/MM/yyyy", enUs);
            }
            else
            {
                // Full dates go through Convert.ToDateTime, so the accepted formats follow the
                // machine's current culture.
                return Convert.ToDateTime(psCompetencia);
            }
        }

        /// <summary>
        /// Maps a lot-query InfNfse to the common InfNfse. It copies identity and parties,
        /// recomputes the net value, reverses the NaturezaOperacao mapping into ExigibilidadeISS,
        /// and clears or leaves unspecified the fields the municipal schema does not carry. It
        /// differs from ConverteNfseCnfr and ConverteNfseCrpr only in its source type and in
        /// dropping the RPS issue time.
        /// </summary>
        private void ConverteNfse(nfse_saojosedospinhais_clote_res.xsd.tcInfNfse nfseOrig, nfsetipos.tcInfNfse nfseDest)
        {
            nfseDest.Id = nfseOrig.Id;
            nfseDest.Numero = nfseOrig.Numero;
            nfseDest.CodigoVerificacao = nfseOrig.CodigoVerificacao;
            nfseDest.DataEmissao = nfseOrig.DataEmissao;
            nfseDest.NfseSubstituida = null;
            nfseDest.OutrasInformacoes = null;

            if (nfseOrig.Servico != null && nfseOrig.Servico.Valores != null)
            {
                nfseDest.ValoresNfse = new nfsetipos.tcValoresNfse();
                nfseDest.ValoresNfse.BaseCalculoSpecified = false; //campo específico de Xml PR - São José dos Pinhais
                nfseDest.ValoresNfse.AliquotaSpecified = false; //campo específico de Xml PR - São José dos Pinhais
                nfseDest.ValoresNfse.ValorIssSpecified = false; //campo específico de Xml PR - São José dos Pinhais
                // The net value subtracts only the specified federal retentions, not ISS or
                // discounts. Example: ValorServicos 1000.00 with specified PIS 6.50 and an
                // unspecified COFINS of 30.00 gives 993.50.
                nfseDest.ValoresNfse.ValorLiquidoNfse =
                    nfseOrig.Servico.Valores.ValorServicos
                    - (nfseOrig.Servico.Valores.ValorPisSpecified ? nfseOrig.Servico.Valores.ValorPis : 0)
                    - (nfseOrig.Servico.Valores.ValorCofinsSpecified ? nfseOrig.Servico.Valores.ValorCofins : 0)
                    - (nfseOrig.Servico.Valores.ValorInssSpecified ? nfseOrig.Servico.Valores.ValorInss : 0)
                    - (nfseOrig.Servico.Valores.ValorIrSpecified ? nfseOrig.Servico.Valores.ValorIr : 0)
                    - (nfseOrig.Servico.Valores.ValorCsllSpecified ? nfseOrig.Servico.Valores.ValorCsll : 0); //campo específico de Xml PR - São José dos Pinhais

            }
            nfseDest.ValorCreditoSpecified = false; //campo específico de Xml PR - São José dos Pinhais

            if (nfseOrig.PrestadorServico != null && nfseOrig.PrestadorServico.Endereco != null)
            {
                nfseDest.EnderecoPrestadorServico = new nfsetipos.tcEndereco();
                nfseDest.EnderecoPrestadorServico.Endereco = nfseOrig.PrestadorServico.Endereco.Endereco;
                nfseDest.EnderecoPrestadorServico.Numero = nfseOrig.PrestadorServico.Endereco.Numero;
                nfseDest.EnderecoPrestadorServico.Complemento = nfseOrig.PrestadorServico.Endereco.Complemento;
                nfseDest.EnderecoPrestadorServico.Bairro = nfseOrig.PrestadorServico.Endereco.Bairro;
                nfseDest.EnderecoPrestadorServico.CodigoMunicipio = nfseOrig.PrestadorServico.Endereco.CodigoMunicipio;
                nfseDest.EnderecoPrestadorServico.Uf = nfseOrig.PrestadorServico.Endereco.Uf;
                nfseDest.EnderecoPrestadorServico.CodigoPaisSpecified = false; //campo específico de Xml PR - São José dos Pinhais
                // The numeric postal code is turned back into text without padding, so 1234567
                // stays seven digits.
                nfseDest.EnderecoPrestadorServico.Cep = nfseOrig.PrestadorServico.Endereco.Cep.ToString(); //representado como string no Xml PR - São José dos Pinhais
            }

            if (nfseOrig.OrgaoGerador != null)
            {
                nfseDest.OrgaoGerador = new nfsetipos.tcIdentificacaoOrgaoGerador();
                nfseDest.OrgaoGerador.CodigoMunicipio = nfseOrig.OrgaoGerador.CodigoMunicipio;
                nfseDest.OrgaoGerador.Uf = nfseOrig.OrgaoGerador.Uf;
            }

            nfseDest.DeclaracaoPrestacaoServico = new nfsetipos.tcDeclaracaoPrestacaoServico();
            nfseDest.DeclaracaoPrestacaoServico.InfDeclaracaoPrestacaoServico = new nfsetipos.tcInfDeclaracaoPrestacaoServico();
            nfsetipos.tcInfDeclaracaoPrestacaoServico infDpsDest = nfseDest.DeclaracaoPrestacaoServico.InfDeclaracaoPrestacaoServico;
            infDpsDest.Rps = new nfsetipos.tcInfRps();
            if (nfseOrig.IdentificacaoRps != null)
            {
                infDpsDest.Rps.IdentificacaoRps = new nfsetipos.tcIdentificacaoRps();
                infDpsDest.Rps.IdentificacaoRps.Numero = nfseOrig.IdentificacaoRps.Numero;
                infDpsDest.Rps.IdentificacaoRps.Serie = nfseOrig.IdentificacaoRps.Serie;
                infDpsDest.Rps.IdentificacaoRps.Tipo = nfseOrig.IdentificacaoRps.Tipo;
            }
            CultureInfo enUs = CultureInfo.InvariantCulture;

            // Keeps only the calendar day of DataEmissaoRps by formatting and parsing it back, so
            // the time becomes midnight. The two sibling converters copy the value with its time.
            infDpsDest.Rps.DataEmissao = DateTime.ParseExact(nfseOrig.DataEmissaoRps.ToString("dd/MM/yyyy"), "dd/MM/yyyy", enUs);
            // The RPS status is always 1, whatever the municipal reply contained.
            infDpsDest.Rps.Status = Convert.ToSByte(1);
            infDpsDest.Rps.RpsSubstituido = null; //campo específico de Xml PR - São José dos Pinhais
            infDpsDest.Competencia = nfseOrig.Competencia;
            infDpsDest.Servico = new nfsetipos.tcDadosServico();
            nfse_saojosedospinhais_clote_res.xsd.tcDadosServico origServico = nfseOrig.Servico;
            nfsetipos.tcDadosServico destServico = infDpsDest.Servico;
            // Only ValorServicos and IssRetido are carried over; every other amount is marked as
            // not specified, so it is absent when serialized.
            if (origServico.Valores != null)
            {
                infDpsDest.Servico.Valores = new nfsetipos.tcValoresDeclaracaoServico();
                nfse_saojosedospinhais_clote_res.xsd.tcValores origValores = origServico.Valores;
                nfsetipos.tcValoresDeclaracaoServico destValores = destServico.Valores;
                destValores.ValorServicos = origValores.ValorServicos;
                destValores.ValorDeducoesSpecified = false; //campo específico de Xml PR - São José dos Pinhais
                destValores.ValorPisSpecified = false; //campo específico de Xml PR - São José dos Pinhais
                destValores.ValorCofinsSpecified = false; //campo específico de Xml PR - São José dos Pinhais
                destValores.ValorInssSpecified = false; //campo específico de Xml PR - São José dos Pinhais
                destValores.ValorIrSpecified = false; //campo específico de Xml PR - São José dos Pinhais
                destValores.ValorCsllSpecified = false; //campo específico de Xml PR - São José dos Pinhais
                destValores.OutrasRetencoesSpecified = false; //campo específico de Xml PR - São José dos Pinhais
                destValores.ValorIssSpecified = false; //campo específico de Xml PR - São José dos Pinhais
                destValores.AliquotaSpecified = false; //campo específico de Xml PR - São José dos Pinhais
                destValores.DescontoIncondicionadoSpecified = false; //campo específico de Xml PR - São José dos Pinhais
                destValores.DescontoCondicionadoSpecified = false; //campo específico de Xml PR - São José dos Pinhais
                destServico.IssRetido = origServico.Valores.IssRetido; //campo específico de Xml PR - São José dos Pinhais
            }
            destServico.ResponsavelRetencaoSpecified = false; //campo específico de Xml PR - São José dos Pinhais
            destServico.ItemListaServico = origServico.ItemListaServico;
            destServico.CodigoCnaeSpecified = origServico.CodigoCnaeSpecified;
            destServico.CodigoCnae = origServico.CodigoCnae;
            destServico.CodigoTributacaoMunicipio = origServico.CodigoTributacaoMunicipio;
            destServico.Discriminacao = origServico.Discriminacao;
            destServico.CodigoMunicipio = origServico.CodigoMunicipio;
            // Fixed country code written on every converted service.
            destServico.CodigoPais = "1058"; //campo específico de Xml PR - São José dos Pinhais     
            // Reverse of the mapping used when sending: NaturezaOperacao 1 and 2 give
            // ExigibilidadeISS 1, and 3, 4, 5 and 6 give 3, 5, 6 and 7. A sent ExigibilidadeISS of
            // 4 comes back as 1, and 2 comes back as 3. Any other value leaves ExigibilidadeISS
            // unset by this switch.
            switch (nfseOrig.NaturezaOperacao)//campo específico de Xml PR - São José dos Pinhais
            {
                case 1:
                case 2:
                    destServico.ExigibilidadeISS = 1;
                    break;
                case 3:
                    destServico.ExigibilidadeISS = 3;
                    break;
                case 4:
                    destServico.ExigibilidadeISS = 5;
                    break;
                case 5:
                    destServico.ExigibilidadeISS = 6;
                    break;
                case 6:
                    destServico.ExigibilidadeISS = 7;
                    break;
            }
            destServico.MunicipioIncidenciaSpecified = false;  //campo específico de Xml PR - São José dos Pinhais
            destServico.NumeroProcesso = null;  //campo específico de Xml PR - São José dos Pinhais

            if (nfseOrig.PrestadorServico != null)
            {
                infDpsDest.Prestador = new nfsetipos.tcIdentificacaoPrestador();
                infDpsDest.Prestador.CpfCnpj = new nfsetipos.tcCpfCnpj();
                // The municipal provider has only a Cnpj field, so the common choice is always
                // Cnpj.
                infDpsDest.Prestador.CpfCnpj.ItemElementName = nfsetipos.ItemChoiceType.Cnpj;
                infDpsDest.Prestador.CpfCnpj.Item = nfseOrig.PrestadorServico.IdentificacaoPrestador.Cnpj;
                infDpsDest.Prestador.InscricaoMunicipal = nfseOrig.PrestadorServico.IdentificacaoPrestador.InscricaoMunicipal;
            }

            if (nfseOrig.TomadorServico != null)
            {
                infDpsDest.Tomador = new nfsetipos.tcDadosTomador();
                infDpsDest.Tomador.IdentificacaoTomador = new nfsetipos.tcIdentificacaoTomador();
                infDpsDest.Tomador.IdentificacaoTomador.CpfCnpj = new nfsetipos.tcCpfCnpj();
                // As on the sending side, only Cnpj maps to Cnpj, and any other choice becomes
                // Cpf. IdentificacaoTomador and its CpfCnpj must be present whenever
                // TomadorServico is.
                infDpsDest.Tomador.IdentificacaoTomador.CpfCnpj.ItemElementName = nfseOrig.TomadorServico.IdentificacaoTomador.CpfCnpj.ItemElementName == nfse_saojosedospinhais_clote_res.xsd.ItemChoiceType.Cnpj ? nfsetipos.ItemChoiceType.Cnpj : nfsetipos.ItemChoiceType.Cpf; //campo específico de Xml PR - São José dos Pinhais
                infDpsDest.Tomador.IdentificacaoTomador.CpfCnpj.Item = nfseOrig.TomadorServico.IdentificacaoTomador.CpfCnpj.Item;
                infDpsDest.Tomador.IdentificacaoTomador.InscricaoMunicipal = nfseOrig.TomadorServico.IdentificacaoTomador.InscricaoMunicipal;
                infDpsDest.Tomador.RazaoSocial = nfseOrig.TomadorServico.RazaoSocial;
                if (nfseOrig.TomadorServico.Endereco != null)
                {
                    infDpsDest.Tomador.Endereco = new nfsetipos.tcEndereco();
                    infDpsDest.Tomador.Endereco.Endereco = nfseOrig.TomadorServico.Endereco.Endereco;
                    infDpsDest.Tomador.Endereco.Numero = nfseOrig.TomadorServico.Endereco.Numero;
                    infDpsDest.Tomador.Endereco.Complemento = nfseOrig.TomadorServico.Endereco.Complemento;
                    infDpsDest.Tomador.Endereco.Bairro = nfseOrig.TomadorServico.Endereco.Bairro;
                    infDpsDest.Tomador.Endereco.CodigoMunicipio = nfseOrig.TomadorServico.Endereco.CodigoMunicipio;
                    infDpsDest.Tomador.Endereco.Uf = nfseOrig.TomadorServico.Endereco.Uf;
                    infDpsDest.Tomador.Endereco.CodigoPaisSpecified = false; //campo específico de Xml PR - São José dos Pinhais
                    infDpsDest.Tomador.Endereco.Cep = nfseOrig.TomadorServico.Endereco.Cep.ToString(); //representado como string no Xml PR - São José dos Pinhais
                }
                if (nfseOrig.TomadorServico.Contato != null)
                {
                    infDpsDest.Tomador.Contato = new nfsetipos.tcContato();
                    infDpsDest.Tomador.Contato.Email = nfseOrig.TomadorServico.Contato.Email;
                    infDpsDest.Tomador.Contato.Telefone = nfseOrig.TomadorServico.Contato.Telefone;
                }
            }

            if (nfseOrig.IntermediarioServico != null)
            {
                infDpsDest.Intermediario = new nfsetipos.tcDadosIntermediario();
                infDpsDest.Intermediario.IdentificacaoIntermediario = new nfsetipos.tcIdentificacaoIntermediario();
                infDpsDest.Intermediario.IdentificacaoIntermediario.CpfCnpj = new nfsetipos.tcCpfCnpj();
                infDpsDest.Intermediario.IdentificacaoIntermediario.CpfCnpj.ItemElementName = nfseOrig.IntermediarioServico.CpfCnpj.ItemElementName == nfse_saojosedospinhais_clote_res.xsd.ItemChoiceType.Cnpj ? nfsetipos.ItemChoiceType.Cnpj : nfsetipos.ItemChoiceType.Cpf; //campo específico de Xml PR - São José dos Pinhais
                infDpsDest.Intermediario.IdentificacaoIntermediario.CpfCnpj.Item = nfseOrig.IntermediarioServico.CpfCnpj.Item;
                infDpsDest.Intermediario.IdentificacaoIntermediario.InscricaoMunicipal = nfseOrig.IntermediarioServico.InscricaoMunicipal;
                infDpsDest.Intermediario.RazaoSocial = nfseOrig.IntermediarioServico.RazaoSocial;
            }
            // Construction-site data and the special tax regime are never returned, even when the
            // municipal reply had them.
            infDpsDest.ConstrucaoCivil = null;
            infDpsDest.RegimeEspecialTributacaoSpecified = false;
            infDpsDest.OptanteSimplesNacional = nfseOrig.OptanteSimplesNacional;
            infDpsDest.IncentivoFiscal = nfseOrig.IncentivadorCultural; //campo específico de Xml PR - São José dos Pinhais                        
        }

        /// <summary>
        /// Maps a query-by-number InfNfse to the common type with the same rules as ConverteNfse.
        /// The RPS issue date is copied with its time, and ConverteConsultarNfseResposta calls it
        /// for element 0 of the reply.
        /// </summary>
        private void ConverteNfseCnfr(nfse_saojosedospinhais_cnfse_res.xsd.tcInfNfse nfseOrig, nfsetipos.tcInfNfse nfseDest)
        {            
            nfseDest.Id = nfseOrig.Id;
            nfseDest.Numero = nfseOrig.Numero;
            nfseDest.CodigoVerificacao = nfseOrig.CodigoVerificacao;
            nfseDest.DataEmissao = nfseOrig.DataEmissao;            
            nfseDest.NfseSubstituida = null;
            nfseDest.OutrasInformacoes = null;
           
            // Net value from ValorServicos minus the specified PIS, COFINS, INSS, IR and CSLL, as
            // in ConverteNfse.
            if(nfseOrig.Servico != null && nfseOrig.Servico.Valores != null)
            {
                nfseDest.ValoresNfse = new nfsetipos.tcValoresNfse();
                nfseDest.ValoresNfse.BaseCalculoSpecified = false; //campo específico de Xml PR - São José dos Pinhais
                nfseDest.ValoresNfse.AliquotaSpecified = false; //campo específico de Xml PR - São José dos Pinhais
                nfseDest.ValoresNfse.ValorIssSpecified = false; //campo específico de Xml PR - São José dos Pinhais
                nfseDest.ValoresNfse.ValorLiquidoNfse = 
                    nfseOrig.Servico.Valores.ValorServicos
                    - (nfseOrig.Servico.Valores.ValorPisSpecified ? nfseOrig.Servico.Valores.ValorPis : 0)
                    - (nfseOrig.Servico.Valores.ValorCofinsSpecified ? nfseOrig.Servico.Valores.ValorCofins : 0)
                    - (nfseOrig.Servico.Valores.ValorInssSpecified ? nfseOrig.Servico.Valores.ValorInss : 0)
                    - (nfseOrig.Servico.Valores.ValorIrSpecified ? nfseOrig.Servico.Valores.ValorIr : 0)
                    - (nfseOrig.Servico.Valores.ValorCsllSpecified ? nfseOrig.Servico.Valores.ValorCsll : 0); //campo específico de Xml PR - São José dos Pinhais

            }
            nfseDest.ValorCreditoSpecified = false; //campo específico de Xml PR - São José dos Pinhais

            if (nfseOrig.PrestadorServico != null && nfseOrig.PrestadorServico.Endereco != null)
            {
                nfseDest.EnderecoPrestadorServico = new nfsetipos.tcEndereco();
                nfseDest.EnderecoPrestadorServico.Endereco = nfseOrig.PrestadorServico.Endereco.Endereco;
                nfseDest.EnderecoPrestadorServico.Numero = nfseOrig.PrestadorServico.Endereco.Numero;
                nfseDest.EnderecoPrestadorServico.Complemento = nfseOrig.PrestadorServico.Endereco.Complemento;
                nfseDest.EnderecoPrestadorServico.Bairro = nfseOrig.PrestadorServico.Endereco.Bairro;
                nfseDest.EnderecoPrestadorServico.CodigoMunicipio = nfseOrig.PrestadorServico.Endereco.CodigoMunicipio;
                nfseDest.EnderecoPrestadorServico.Uf = nfseOrig.PrestadorServico.Endereco.Uf;
                nfseDest.EnderecoPrestadorServico.CodigoPaisSpecified = false; //campo específico de Xml PR - São José dos Pinhais
                nfseDest.EnderecoPrestadorServico.Cep = nfseOrig.PrestadorServico.Endereco.Cep.ToString(); //representado como string no Xml PR - São José dos Pinhais
            }

            if (nfseOrig.OrgaoGerador != null)
            {
                nfseDest.OrgaoGerador = new nfsetipos.tcIdentificacaoOrgaoGerador();
                nfseDest.OrgaoGerador.CodigoMunicipio = nfseOrig.OrgaoGerador.CodigoMunicipio;
                nfseDest.OrgaoGerador.Uf = nfseOrig.OrgaoGerador.Uf;
            }

            nfseDest.DeclaracaoPrestacaoServico = new nfsetipos.tcDeclaracaoPrestacaoServico();
            nfseDest.DeclaracaoPrestacaoServico.InfDeclaracaoPrestacaoServico = new nfsetipos.tcInfDeclaracaoPrestacaoServico();
            nfsetipos.tcInfDeclaracaoPrestacaoServico infDpsDest = nfseDest.DeclaracaoPrestacaoServico.InfDeclaracaoPrestacaoServico;
            infDpsDest.Rps = new nfsetipos.tcInfRps();
            if (nfseOrig.IdentificacaoRps != null)
            {
                infDpsDest.Rps.IdentificacaoRps = new nfsetipos.tcIdentificacaoRps();
                infDpsDest.Rps.IdentificacaoRps.Numero = nfseOrig.IdentificacaoRps.Numero;
                infDpsDest.Rps.IdentificacaoRps.Serie = nfseOrig.IdentificacaoRps.Serie;
                infDpsDest.Rps.IdentificacaoRps.Tipo = nfseOrig.IdentificacaoRps.Tipo;
            }
            // Copied directly, so the time part of the RPS issue date is kept here.
            infDpsDest.Rps.DataEmissao = nfseOrig.DataEmissaoRps;
            infDpsDest.Rps.Status = Convert.ToSByte(1);
            infDpsDest.Rps.RpsSubstituido = null; //campo específico de Xml PR - São José dos Pinhais
            infDpsDest.Competencia = nfseOrig.Competencia;
            infDpsDest.Servico = new nfsetipos.tcDadosServico();
            nfse_saojosedospinhais_cnfse_res.xsd.tcDadosServico origServico = nfseOrig.Servico;
            nfsetipos.tcDadosServico destServico = infDpsDest.Servico;
            if (origServico.Valores != null)
            {
                infDpsDest.Servico.Valores = new nfsetipos.tcValoresDeclaracaoServico();
                nfse_saojosedospinhais_cnfse_res.xsd.tcValores origValores = origServico.Valores;
                nfsetipos.tcValoresDeclaracaoServico destValores = destServico.Valores;
                destValores.ValorServicos = origValores.ValorServicos;
                destValores.ValorDeducoesSpecified = false; //campo específico de Xml PR - São José dos Pinhais
                destValores.ValorPisSpecified = false; //campo específico de Xml PR - São José dos Pinhais
                destValores.ValorCofinsSpecified = false; //campo específico de Xml PR - São José dos Pinhais
                destValores.ValorInssSpecified = false; //campo específico de Xml PR - São José dos Pinhais
                destValores.ValorIrSpecified = false; //campo específico de Xml PR - São José dos Pinhais
                destValores.ValorCsllSpecified = false; //campo específico de Xml PR - São José dos Pinhais
                destValores.OutrasRetencoesSpecified = false; //campo específico de Xml PR - São José dos Pinhais
                destValores.ValorIssSpecified = false; //campo específico de Xml PR - São José dos Pinhais
                destValores.AliquotaSpecified = false; //campo específico de Xml PR - São José dos Pinhais
                destValores.DescontoIncondicionadoSpecified = false; //campo específico de Xml PR - São José dos Pinhais
                destValores.DescontoCondicionadoSpecified = false; //campo específico de Xml PR - São José dos Pinhais
                destServico.IssRetido = origServico.Valores.IssRetido; //campo específico de Xml PR - São José dos Pinhais
            }
            destServico.ResponsavelRetencaoSpecified = false; //campo específico de Xml PR - São José dos Pinhais
            destServico.ItemListaServico = origServico.ItemListaServico;
            destServico.CodigoCnaeSpecified = origServico.CodigoCnaeSpecified;
            destServico.CodigoCnae = origServico.CodigoCnae;
            destServico.CodigoTributacaoMunicipio = origServico.CodigoTributacaoMunicipio;
            destServico.Discriminacao = origServico.Discriminacao;
            destServico.CodigoMunicipio = origServico.CodigoMunicipio;
            destServico.CodigoPais = "1058"; //campo específico de Xml PR - São José dos Pinhais    
            // Same reverse NaturezaOperacao mapping as ConverteNfse; values outside 1 to 6 leave
            // ExigibilidadeISS unset.
            switch (nfseOrig.NaturezaOperacao)//campo específico de Xml PR - São José dos Pinhais
            {
                case 1:
                case 2:
                    destServico.ExigibilidadeISS = 1;
                    break;
                case 3:
                    destServico.ExigibilidadeISS = 3;
                    break;
                case 4:
                    destServico.ExigibilidadeISS = 5;
                    break;
                case 5:
                    destServico.ExigibilidadeISS = 6;
                    break;
                case 6:
                    destServico.ExigibilidadeISS = 7;
                    break;
            }
            destServico.MunicipioIncidenciaSpecified = false;  //campo específico de Xml PR - São José dos Pinhais
            destServico.NumeroProcesso = null;  //campo específico de Xml PR - São José dos Pinhais

            if (nfseOrig.PrestadorServico != null)
            {
                infDpsDest.Prestador = new nfsetipos.tcIdentificacaoPrestador();
                infDpsDest.Prestador.CpfCnpj = new nfsetipos.tcCpfCnpj();
                infDpsDest.Prestador.CpfCnpj.ItemElementName = nfsetipos.ItemChoiceType.Cnpj;
                infDpsDest.Prestador.CpfCnpj.Item = nfseOrig.PrestadorServico.IdentificacaoPrestador.Cnpj;
                infDpsDest.Prestador.InscricaoMunicipal = nfseOrig.PrestadorServico.IdentificacaoPrestador.InscricaoMunicipal;
            }

            if (nfseOrig.TomadorServico != null)
            {
                infDpsDest.Tomador = new nfsetipos.tcDadosTomador();
                infDpsDest.Tomador.IdentificacaoTomador = new nfsetipos.tcIdentificacaoTomador();
                infDpsDest.Tomador.IdentificacaoTomador.CpfCnpj = new nfsetipos.tcCpfCnpj();
                infDpsDest.Tomador.IdentificacaoTomador.CpfCnpj.ItemElementName = nfseOrig.TomadorServico.IdentificacaoTomador.CpfCnpj.ItemElementName == nfse_saojosedospinhais_cnfse_res.xsd.ItemChoiceType.Cnpj ? nfsetipos.ItemChoiceType.Cnpj : nfsetipos.ItemChoiceType.Cpf; //campo específico de Xml PR - São José dos Pinhais
                infDpsDest.Tomador.IdentificacaoTomador.CpfCnpj.Item = nfseOrig.TomadorServico.IdentificacaoTomador.CpfCnpj.Item;
                infDpsDest.Tomador.IdentificacaoTomador.InscricaoMunicipal = nfseOrig.TomadorServico.IdentificacaoTomador.InscricaoMunicipal;
                infDpsDest.Tomador.RazaoSocial = nfseOrig.TomadorServico.RazaoSocial;
                if (nfseOrig.TomadorServico.Endereco != null)
                {
                    infDpsDest.Tomador.Endereco = new nfsetipos.tcEndereco();
                    infDpsDest.Tomador.Endereco.Endereco = nfseOrig.TomadorServico.Endereco.Endereco;
                    infDpsDest.Tomador.Endereco.Numero = nfseOrig.TomadorServico.Endereco.Numero;
                    infDpsDest.Tomador.Endereco.Complemento = nfseOrig.TomadorServico.Endereco.Complemento;
                    infDpsDest.Tomador.Endereco.Bairro = nfseOrig.TomadorServico.Endereco.Bairro;
                    infDpsDest.Tomador.Endereco.CodigoMunicipio = nfseOrig.TomadorServico.Endereco.CodigoMunicipio;
                    infDpsDest.Tomador.Endereco.Uf = nfseOrig.TomadorServico.Endereco.Uf;
                    infDpsDest.Tomador.Endereco.CodigoPaisSpecified = false; //campo específico de Xml PR - São José dos Pinhais
                    infDpsDest.Tomador.Endereco.Cep = nfseOrig.TomadorServico.Endereco.Cep.ToString(); //representado como string no Xml PR - São José dos Pinhais
                }
                if (nfseOrig.TomadorServico.Contato != null)
                {
                    infDpsDest.Tomador.Contato = new nfsetipos.tcContato();
                    infDpsDest.Tomador.Contato.Email = nfseOrig.TomadorServico.Contato.Email;
                    infDpsDest.Tomador.Contato.Telefone = nfseOrig.TomadorServico.Contato.Telefone;
                }
            }

            if (nfseOrig.IntermediarioServico != null)
            {
                infDpsDest.Intermediario = new nfsetipos.tcDadosIntermediario();
                infDpsDest.Intermediario.IdentificacaoIntermediario = new nfsetipos.tcIdentificacaoIntermediario();
                infDpsDest.Intermediario.IdentificacaoIntermediario.CpfCnpj = new nfsetipos.tcCpfCnpj();
                infDpsDest.Intermediario.IdentificacaoIntermediario.CpfCnpj.ItemElementName = nfseOrig.IntermediarioServico.CpfCnpj.ItemElementName == nfse_saojosedospinhais_cnfse_res.xsd.ItemChoiceType.Cnpj ? nfsetipos.ItemChoiceType.Cnpj : nfsetipos.ItemChoiceType.Cpf; //campo específico de Xml PR - São José dos Pinhais
                infDpsDest.Intermediario.IdentificacaoIntermediario.CpfCnpj.Item = nfseOrig.IntermediarioServico.CpfCnpj.Item;
                infDpsDest.Intermediario.IdentificacaoIntermediario.InscricaoMunicipal = nfseOrig.IntermediarioServico.InscricaoMunicipal;
                infDpsDest.Intermediario.RazaoSocial = nfseOrig.IntermediarioServico.RazaoSocial;
            }
            infDpsDest.ConstrucaoCivil = null;
            infDpsDest.RegimeEspecialTributacaoSpecified = false;
            infDpsDest.OptanteSimplesNacional = nfseOrig.OptanteSimplesNacional;
            infDpsDest.IncentivoFiscal = nfseOrig.IncentivadorCultural; //campo específico de Xml PR - São José dos Pinhais                        
        }

        /// <summary>
        /// Maps a query-by-RPS InfNfse to the common type with the same rules as ConverteNfseCnfr,
        /// from the query-by-RPS schema types. ConverteConsultarNfseRpsResposta calls it for the
        /// single CompNfse of the reply.
        /// </summary>
        private void ConverteNfseCrpr(nfse_saojosedospinhais_cnrps_res.xsd.tcInfNfse nfseOrig, nfsetipos.tcInfNfse nfseDest)
        {
            nfseDest.Id = nfseOrig.Id;
            nfseDest.Numero = nfseOrig.Numero;
            nfseDest.CodigoVerificacao = nfseOrig.CodigoVerificacao;
            nfseDest.DataEmissao = nfseOrig.DataEmissao;
            nfseDest.NfseSubstituida = null;
            nfseDest.OutrasInformacoes = null;

            if (nfseOrig.Servico != null && nfseOrig.Servico.Valores != null)
            {
                nfseDest.ValoresNfse = new nfsetipos.tcValoresNfse();
                nfseDest.ValoresNfse.BaseCalculoSpecified = false; //campo específico de Xml PR - São José dos Pinhais
                nfseDest.ValoresNfse.AliquotaSpecified = false; //campo específico de Xml PR - São José dos Pinhais
                nfseDest.ValoresNfse.ValorIssSpecified = false; //campo específico de Xml PR - São José dos Pinhais
                nfseDest.ValoresNfse.ValorLiquidoNfse =
                    nfseOrig.Servico.Valores.ValorServicos
                    - (nfseOrig.Servico.Valores.ValorPisSpecified ? nfseOrig.Servico.Valores.ValorPis : 0)
                    - (nfseOrig.Servico.Valores.ValorCofinsSpecified ? nfseOrig.Servico.Valores.ValorCofins : 0)
                    - (nfseOrig.Servico.Valores.ValorInssSpecified ? nfseOrig.Servico.Valores.ValorInss : 0)
                    - (nfseOrig.Servico.Valores.ValorIrSpecified ? nfseOrig.Servico.Valores.ValorIr : 0)
                    - (nfseOrig.Servico.Valores.ValorCsllSpecified ? nfseOrig.Servico.Valores.ValorCsll : 0); //campo específico de Xml PR - São José dos Pinhais

            }
            nfseDest.ValorCreditoSpecified = false; //campo específico de Xml PR - São José dos Pinhais

            if (nfseOrig.PrestadorServico != null && nfseOrig.PrestadorServico.Endereco != null)
            {
                nfseDest.EnderecoPrestadorServico = new nfsetipos.tcEndereco();
                nfseDest.EnderecoPrestadorServico.Endereco = nfseOrig.PrestadorServico.Endereco.Endereco;
                nfseDest.EnderecoPrestadorServico.Numero = nfseOrig.PrestadorServico.Endereco.Numero;
                nfseDest.EnderecoPrestadorServico.Complemento = nfseOrig.PrestadorServico.Endereco.Complemento;
                nfseDest.EnderecoPrestadorServico.Bairro = nfseOrig.PrestadorServico.Endereco.Bairro;
                nfseDest.EnderecoPrestadorServico.CodigoMunicipio = nfseOrig.PrestadorServico.Endereco.CodigoMunicipio;
                nfseDest.EnderecoPrestadorServico.Uf = nfseOrig.PrestadorServico.Endereco.Uf;
                nfseDest.EnderecoPrestadorServico.CodigoPaisSpecified = false; //campo específico de Xml PR - São José dos Pinhais
                nfseDest.EnderecoPrestadorServico.Cep = nfseOrig.PrestadorServico.Endereco.Cep.ToString(); //representado como string no Xml PR - São José dos Pinhais
            }

            if (nfseOrig.OrgaoGerador != null)
            {
                nfseDest.OrgaoGerador = new nfsetipos.tcIdentificacaoOrgaoGerador();
                nfseDest.OrgaoGerador.CodigoMunicipio = nfseOrig.OrgaoGerador.CodigoMunicipio;
                nfseDest.OrgaoGerador.Uf = nfseOrig.OrgaoGerador.Uf;
            }

            nfseDest.DeclaracaoPrestacaoServico = new nfsetipos.tcDeclaracaoPrestacaoServico();
            nfseDest.DeclaracaoPrestacaoServico.InfDeclaracaoPrestacaoServico = new nfsetipos.tcInfDeclaracaoPrestacaoServico();
            nfsetipos.tcInfDeclaracaoPrestacaoServico infDpsDest = nfseDest.DeclaracaoPrestacaoServico.InfDeclaracaoPrestacaoServico;
            infDpsDest.Rps = new nfsetipos.tcInfRps();
            if (nfseOrig.IdentificacaoRps != null)
            {
                infDpsDest.Rps.IdentificacaoRps = new nfsetipos.tcIdentificacaoRps();
                infDpsDest.Rps.IdentificacaoRps.Numero = nfseOrig.IdentificacaoRps.Numero;
                infDpsDest.Rps.IdentificacaoRps.Serie = nfseOrig.IdentificacaoRps.Serie;
                infDpsDest.Rps.IdentificacaoRps.Tipo = nfseOrig.IdentificacaoRps.Tipo;
            }
            // Copied with its time, matching ConverteNfseCnfr rather than ConverteNfse.
            infDpsDest.Rps.DataEmissao = nfseOrig.DataEmissaoRps;
            infDpsDest.Rps.Status = Convert.ToSByte(1);
            infDpsDest.Rps.RpsSubstituido = null; //campo específico de Xml PR - São José dos Pinhais
            infDpsDest.Competencia = nfseOrig.Competencia;
            infDpsDest.Servico = new nfsetipos.tcDadosServico();
            nfse_saojosedospinhais_cnrps_res.xsd.tcDadosServico origServico = nfseOrig.Servico;
            nfsetipos.tcDadosServico destServico = infDpsDest.Servico;
            if (origServico.Valores != null)
            {
                infDpsDest.Servico.Valores = new nfsetipos.tcValoresDeclaracaoServico();
                nfse_saojosedospinhais_cnrps_res.xsd.tcValores origValores = origServico.Valores;
                nfsetipos.tcValoresDeclaracaoServico destValores = destServico.Valores;
                destValores.ValorServicos = origValores.ValorServicos;
                destValores.ValorDeducoesSpecified = false; //campo específico de Xml PR - São José dos Pinhais
                destValores.ValorPisSpecified = false; //campo específico de Xml PR - São José dos Pinhais
                destValores.ValorCofinsSpecified = false; //campo específico de Xml PR - São José dos Pinhais
                destValores.ValorInssSpecified = false; //campo específico de Xml PR - São José dos Pinhais
                destValores.ValorIrSpecified = false; //campo específico de Xml PR - São José dos Pinhais
                destValores.ValorCsllSpecified = false; //campo específico de Xml PR - São José dos Pinhais
                destValores.OutrasRetencoesSpecified = false; //campo específico de Xml PR - São José dos Pinhais
                destValores.ValorIssSpecified = false; //campo específico de Xml PR - São José dos Pinhais
                destValores.AliquotaSpecified = false; //campo específico de Xml PR - São José dos Pinhais
                destValores.DescontoIncondicionadoSpecified = false; //campo específico de Xml PR - São José dos Pinhais
                destValores.DescontoCondicionadoSpecified = false; //campo específico de Xml PR - São José dos Pinhais
                destServico.IssRetido = origServico.Valores.IssRetido; //campo específico de Xml PR - São José dos Pinhais
            }
            destServico.ResponsavelRetencaoSpecified = false; //campo específico de Xml PR - São José dos Pinhais
            destServico.ItemListaServico = origServico.ItemListaServico;
            destServico.CodigoCnaeSpecified = origServico.CodigoCnaeSpecified;
            destServico.CodigoCnae = origServico.CodigoCnae;
            destServico.CodigoTributacaoMunicipio = origServico.CodigoTributacaoMunicipio;
            destServico.Discriminacao = origServico.Discriminacao;
            destServico.CodigoMunicipio = origServico.CodigoMunicipio;
            destServico.CodigoPais = "1058"; //campo específico de Xml PR - São José dos Pinhais    
            // Same reverse NaturezaOperacao mapping: 1 and 2 give 1, 3 gives 3, 4 gives 5, 5 gives
            // 6 and 6 gives 7.
            switch (nfseOrig.NaturezaOperacao)//campo específico de Xml PR - São José dos Pinhais
            {
                case 1:
                case 2:
                    destServico.ExigibilidadeISS = 1;
                    break;
                case 3:
                    destServico.ExigibilidadeISS = 3;
                    break;
                case 4:
                    destServico.ExigibilidadeISS = 5;
                    break;
                case 5:
                    destServico.ExigibilidadeISS = 6;
                    break;
                case 6:
                    destServico.ExigibilidadeISS = 7;
                    break;
            }
            destServico.MunicipioIncidenciaSpecified = false;  //campo específico de Xml PR - São José dos Pinhais
            destServico.NumeroProcesso = null;  //campo específico de Xml PR - São José dos Pinhais

            if (nfseOrig.PrestadorServico != null)
            {
                infDpsDest.Prestador = new nfsetipos.tcIdentificacaoPrestador();
                infDpsDest.Prestador.CpfCnpj = new nfsetipos.tcCpfCnpj();
                infDpsDest.Prestador.CpfCnpj.ItemElementName = nfsetipos.ItemChoiceType.Cnpj;
                infDpsDest.Prestador.CpfCnpj.Item = nfseOrig.PrestadorServico.IdentificacaoPrestador.Cnpj;
                infDpsDest.Prestador.InscricaoMunicipal = nfseOrig.PrestadorServico.IdentificacaoPrestador.InscricaoMunicipal;
            }

            if (nfseOrig.TomadorServico != null)
            {
                infDpsDest.Tomador = new nfsetipos.tcDadosTomador();
                infDpsDest.Tomador.IdentificacaoTomador = new nfsetipos.tcIdentificacaoTomador();
                infDpsDest.Tomador.IdentificacaoTomador.CpfCnpj = new nfsetipos.tcCpfCnpj();
                infDpsDest.Tomador.IdentificacaoTomador.CpfCnpj.ItemElementName = nfseOrig.TomadorServico.IdentificacaoTomador.CpfCnpj.ItemElementName == nfse_saojosedospinhais_cnrps_res.xsd.ItemChoiceType.Cnpj ? nfsetipos.ItemChoiceType.Cnpj : nfsetipos.ItemChoiceType.Cpf; //campo específico de Xml PR - São José dos Pinhais
                infDpsDest.Tomador.IdentificacaoTomador.CpfCnpj.Item = nfseOrig.TomadorServico.IdentificacaoTomador.CpfCnpj.Item;
                infDpsDest.Tomador.IdentificacaoTomador.InscricaoMunicipal = nfseOrig.TomadorServico.IdentificacaoTomador.InscricaoMunicipal;
                infDpsDest.Tomador.RazaoSocial = nfseOrig.TomadorServico.RazaoSocial;
                if (nfseOrig.TomadorServico.Endereco != null)
                {
                    infDpsDest.Tomador.Endereco = new nfsetipos.tcEndereco();
                    infDpsDest.Tomador.Endereco.Endereco = nfseOrig.TomadorServico.Endereco.Endereco;
                    infDpsDest.Tomador.Endereco.Numero = nfseOrig.TomadorServico.Endereco.Numero;
                    infDpsDest.Tomador.Endereco.Complemento = nfseOrig.TomadorServico.Endereco.Complemento;
                    infDpsDest.Tomador.Endereco.Bairro = nfseOrig.TomadorServico.Endereco.Bairro;
                    infDpsDest.Tomador.Endereco.CodigoMunicipio = nfseOrig.TomadorServico.Endereco.CodigoMunicipio;
                    infDpsDest.Tomador.Endereco.Uf = nfseOrig.TomadorServico.Endereco.Uf;
                    infDpsDest.Tomador.Endereco.CodigoPaisSpecified = false; //campo específico de Xml PR - São José dos Pinhais
                    infDpsDest.Tomador.Endereco.Cep = nfseOrig.TomadorServico.Endereco.Cep.ToString(); //representado como string no Xml PR - São José dos Pinhais
                }
                if (nfseOrig.TomadorServico.Contato != null)
                {
                    infDpsDest.Tomador.Contato = new nfsetipos.tcContato();
                    infDpsDest.Tomador.Contato.Email = nfseOrig.TomadorServico.Contato.Email;
                    infDpsDest.Tomador.Contato.Telefone = nfseOrig.TomadorServico.Contato.Telefone;
                }
            }

            if (nfseOrig.IntermediarioServico != null)
            {
                infDpsDest.Intermediario = new nfsetipos.tcDadosIntermediario();
                infDpsDest.Intermediario.IdentificacaoIntermediario = new nfsetipos.tcIdentificacaoIntermediario();
                infDpsDest.Intermediario.IdentificacaoIntermediario.CpfCnpj = new nfsetipos.tcCpfCnpj();
                infDpsDest.Intermediario.IdentificacaoIntermediario.CpfCnpj.ItemElementName = nfseOrig.IntermediarioServico.CpfCnpj.ItemElementName == nfse_saojosedospinhais_cnrps_res.xsd.ItemChoiceType.Cnpj ? nfsetipos.ItemChoiceType.Cnpj : nfsetipos.ItemChoiceType.Cpf; //campo específico de Xml PR - São José dos Pinhais
                infDpsDest.Intermediario.IdentificacaoIntermediario.CpfCnpj.Item = nfseOrig.IntermediarioServico.CpfCnpj.Item;
                infDpsDest.Intermediario.IdentificacaoIntermediario.InscricaoMunicipal = nfseOrig.IntermediarioServico.InscricaoMunicipal;
                infDpsDest.Intermediario.RazaoSocial = nfseOrig.IntermediarioServico.RazaoSocial;
            }
            infDpsDest.ConstrucaoCivil = null;
            infDpsDest.RegimeEspecialTributacaoSpecified = false;
            infDpsDest.OptanteSimplesNacional = nfseOrig.OptanteSimplesNacional;
            infDpsDest.IncentivoFiscal = nfseOrig.IncentivadorCultural; //campo específico de Xml PR - São José dos Pinhais                        
        }
        /// <summary>
        /// Rewrites the first Numero in a raw reply when the provider's numbering setting is off,
        /// so callers of the query by RPS see the number as FunGenericas.retornaNumeroNfse formats
        /// it. When the setting is on, the reply is returned unchanged without being parsed.
        /// </summary>
        public string verificaNumeroNfse(string resp, string cnpj)
        {
            bool lbBool = FunGenericas.CarregaParamNumeroNotaPrefeitura(cnpj);
            if (!lbBool)
            {
                XmlDocument xmlResposta = new XmlDocument();
                xmlResposta.LoadXml(resp);
                // The wildcard namespace finds Numero under any prefix, and the first one in
                // document order is taken.
                XmlNodeList nList = xmlResposta.GetElementsByTagName("Numero", "*");
                if (nList != null && nList.Count > 0)
                {
                    string ls = nList[0].InnerText;
                    string ls1=FunGenericas.retornaNumeroNfse(ls);
                    // The replacement is literal text, so only unprefixed Numero tags change.
                    // Every element whose text equals the first number is rewritten, not only the
                    // first.
                    resp=resp.Replace("<Numero>"+ls+"</Numero>","<Numero>"+ls1+"</Numero>");
                }
            }
            return resp;
        }
    }
}
