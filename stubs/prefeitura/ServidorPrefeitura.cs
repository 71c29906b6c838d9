// Stand-in for the São José dos Pinhais city NFS-e SOAP web service (layout v03): it serves the
// five operations the plug-in calls on http://127.0.0.1:<port>/, keeps the lots and NFS-e it
// issues in memory, checks request signatures and answers in the city's reply forms.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;

namespace prefeitura
{
    public class ServidorPrefeitura : IDisposable
    {
        private const string SJP = "http://nfe.sjp.pr.gov.br";
        private const string TIPOS = "http://nfe.sjp.pr.gov.br/tipos_v03.xsd";
        private const string DSIG = "http://www.w3.org/2000/09/xmldsig#";

        private class Lote
        {
            public string Protocolo, NumeroLote, Cnpj;
            public DateTime Recebimento;
            public List<XmlElement> ListaRps;
            public List<Nota> Notas = new List<Nota>();
            public List<string[]> Mensagens = new List<string[]>();
            public bool Processado;
        }

        private class Nota
        {
            public long Numero;
            public string Cnpj, CodigoVerificacao;
            public DateTime Emissao;
            public XmlElement InfRps;
        }

        private readonly HttpListener listener = new HttpListener();
        private readonly int atraso;
        private readonly Dictionary<string, Lote> lotes = new Dictionary<string, Lote>();
        private readonly List<Nota> notas = new List<Nota>();
        private long ultimoProtocolo;

        /// <summary>
        /// The request XML (arg1) of every call received, in order.
        /// </summary>
        public readonly List<string> Recebidos = new List<string>();

        public ServidorPrefeitura(int porta, int atrasoSegundos)
        {
            atraso = atrasoSegundos;
            listener.Prefixes.Add("http://127.0.0.1:" + porta + "/");
        }

        public void Iniciar()
        {
            listener.Start();
            listener.BeginGetContext(Recebe, null);
        }

        private void Recebe(IAsyncResult pedido)
        {
            HttpListenerContext contexto;
            try
            {
                contexto = listener.EndGetContext(pedido);
                listener.BeginGetContext(Recebe, null);
            }
            catch (Exception)
            {
                return;
            }
            Atende(contexto);
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Atende(HttpListenerContext contexto)
        {
            string envelope;
            using (StreamReader leitor = new StreamReader(contexto.Request.InputStream, Encoding.UTF8))
                envelope = leitor.ReadToEnd();
            string resposta;
            int status = 200;
            try
            {
                XmlDocument soap = new XmlDocument();
                soap.LoadXml(envelope);
                XmlElement operacao = (XmlElement)soap.GetElementsByTagName("Body", "*")[0].SelectSingleNode("*");
                string pedido = operacao.SelectSingleNode("*[local-name()='arg1']").InnerText;
                lock (lotes)
                {
                    Recebidos.Add(pedido);
                    resposta = "<ns1:" + operacao.LocalName + "Response xmlns:ns1=\"" + SJP + "\"><return>"
                        + System.Security.SecurityElement.Escape(Responde(operacao.LocalName, pedido))
                        + "</return></ns1:" + operacao.LocalName + "Response>";
                }
            }
            catch (Exception e)
            {
                status = 500;
                resposta = "<soap:Fault><faultcode>soap:Server</faultcode><faultstring>" + System.Security.SecurityElement.Escape(e.Message) + "</faultstring></soap:Fault>";
            }
            byte[] corpo = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"UTF-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" + resposta + "</soap:Body></soap:Envelope>");
            contexto.Response.StatusCode = status;
            contexto.Response.ContentType = "text/xml; charset=utf-8";
            contexto.Response.OutputStream.Write(corpo, 0, corpo.Length);
            contexto.Response.Close();
        }

        private static readonly Dictionary<string, string[]> formas = new Dictionary<string, string[]>
        {
            { "RecepcionarLoteRpsV3", new[] { "EnviarLoteRpsResposta", "enviar_lote_rps", "prefixado" } },
            { "ConsultarSituacaoLoteRpsV3", new[] { "ConsultarSituacaoLoteRpsResposta", "consultar_situacao_lote_rps", "" } },
            { "ConsultarLoteRpsV3", new[] { "ConsultarLoteRpsResposta", "consultar_lote_rps", "prefixado" } },
            { "ConsultarNfsePorRpsV3", new[] { "ConsultarNfseRpsResposta", "consultar_nfse_rps", "" } },
            { "ConsultarNfseV3", new[] { "ConsultarNfseResposta", "consultar_nfse", "prefixado" } },
        };

        private string Responde(string operacao, string pedido)
        {
            string[] forma = formas[operacao];
            XmlDocument doc = new XmlDocument();
            doc.PreserveWhitespace = true;
            doc.LoadXml(pedido);
            foreach (XmlElement assinatura in doc.GetElementsByTagName("Signature", DSIG))
            {
                SignedXml verificador = new SignedXml(doc);
                verificador.LoadXml(assinatura);
                if (!verificador.CheckSignature())
                    return Escreve(forma, (w, ns) => Mensagem(w, "E3", "Assinatura digital inválida.", "Assine com o certificado do prestador."));
            }
            string cnpj = Texto(doc.GetElementsByTagName("Prestador", "*")[0] ?? doc, "Cnpj");
            Processa();
            switch (operacao)
            {
                case "RecepcionarLoteRpsV3":
                    return Escreve(forma, (w, ns) => Recepciona(w, ns, doc));
                case "ConsultarSituacaoLoteRpsV3":
                    return Escreve(forma, (w, ns) =>
                    {
                        Lote lote = Busca(doc, cnpj);
                        if (lote == null)
                            return Mensagem(w, "E86", "Número do protocolo não encontrado para este prestador.", "Informe o protocolo recebido no envio do lote.");
                        w.WriteElementString("NumeroLote", ns, lote.NumeroLote);
                        w.WriteElementString("Situacao", ns, !lote.Processado ? "2" : lote.Mensagens.Count > 0 ? "3" : "4");
                        return true;
                    });
                case "ConsultarLoteRpsV3":
                    return Escreve(forma, (w, ns) =>
                    {
                        Lote lote = Busca(doc, cnpj);
                        if (lote == null)
                            return Mensagem(w, "E86", "Número do protocolo não encontrado para este prestador.", "Informe o protocolo recebido no envio do lote.");
                        if (!lote.Processado)
                            return Mensagem(w, "E92", "Lote ainda não processado.", "Consulte o lote novamente mais tarde.");
                        if (lote.Mensagens.Count > 0)
                            return Mensagens(w, lote.Mensagens);
                        return ListaNfse(w, ns, lote.Notas);
                    });
                case "ConsultarNfsePorRpsV3":
                    return Escreve(forma, (w, ns) =>
                    {
                        XmlNode rps = doc.GetElementsByTagName("IdentificacaoRps", "*")[0];
                        Nota nota = notas.FirstOrDefault(n => n.Cnpj == cnpj && MesmoRps(n.InfRps, rps));
                        if (nota == null)
                            return Mensagem(w, "E92", "RPS não encontrado ou ainda não convertido em NFS-e.", "Confira a identificação do RPS e o processamento do lote.");
                        w.WriteStartElement("CompNfse", ns);
                        EscreveNfse(w, nota);
                        w.WriteEndElement();
                        return true;
                    });
                default:
                    return Escreve(forma, (w, ns) =>
                    {
                        long numero;
                        long.TryParse(Texto(doc, "NumeroNfse"), out numero);
                        List<Nota> encontradas = notas.Where(n => n.Cnpj == cnpj && n.Numero == numero).ToList();
                        if (encontradas.Count == 0)
                            return Mensagem(w, "E78", "NFS-e não encontrada para este prestador.", "Confira o número da NFS-e.");
                        return ListaNfse(w, ns, encontradas);
                    });
            }
        }

        /// <summary>
        /// Writes the reply root: prefixed with ns1, ns2 and ns3 declared on it, or with default
        /// namespaces only. The service's elements go in the root's namespace, the types in tipos.
        /// </summary>
        private static string Escreve(string[] forma, Func<XmlWriter, string, bool> conteudo)
        {
            string ns = "http://nfe.sjp.pr.gov.br/servico_" + forma[1] + "_resposta_v03.xsd";
            StringBuilder texto = new StringBuilder();
            using (XmlWriter w = XmlWriter.Create(texto, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                if (forma[2] == "prefixado")
                {
                    w.WriteStartElement("ns1", forma[0], ns);
                    w.WriteAttributeString("xmlns", "ns1", null, ns);
                    w.WriteAttributeString("xmlns", "ns2", null, TIPOS);
                    w.WriteAttributeString("xmlns", "ns3", null, DSIG);
                }
                else
                {
                    w.WriteStartElement(forma[0], ns);
                }
                conteudo(w, ns);
                w.WriteEndElement();
            }
            return texto.ToString();
        }

        private bool Recepciona(XmlWriter w, string servico, XmlDocument doc)
        {
            List<string[]> recusas = new List<string[]>();
            XmlElement loteRps = (XmlElement)doc.GetElementsByTagName("LoteRps", "*")[0];
            Lote lote = new Lote { NumeroLote = Texto(loteRps, "NumeroLote"), Cnpj = Texto(loteRps, "Cnpj"), Recebimento = DateTime.Now };
            lote.ListaRps = loteRps.GetElementsByTagName("InfRps", "*").Cast<XmlElement>().ToList();
            foreach (XmlElement rps in lote.ListaRps)
            {
                if (Texto(rps.GetElementsByTagName("Prestador", "*")[0], "Cnpj") != lote.Cnpj)
                    recusas.Add(new[] { "E157", "O CNPJ do prestador do RPS " + Texto(rps, "Numero") + " difere do CNPJ do lote.", "Informe no RPS o mesmo CNPJ do lote." });
            }
            if (recusas.Count > 0)
                return Mensagens(w, recusas);

            lote.Protocolo = (++ultimoProtocolo).ToString();
            lotes[lote.Protocolo] = lote;
            w.WriteElementString("NumeroLote", servico, lote.NumeroLote);
            w.WriteElementString("DataRecebimento", servico, lote.Recebimento.ToString("yyyy-MM-ddTHH:mm:ss"));
            w.WriteElementString("Protocolo", servico, lote.Protocolo);
            return true;
        }

        private Lote Busca(XmlDocument doc, string cnpj)
        {
            Lote lote;
            return lotes.TryGetValue(Texto(doc, "Protocolo"), out lote) && lote.Cnpj == cnpj ? lote : null;
        }

        /// <summary>
        /// Processes each lot whose delay has passed since it was received: an RPS this CNPJ already
        /// has an NFS-e for gives a message each, else every RPS of the lot gets an NFS-e.
        /// </summary>
        private void Processa()
        {
            foreach (Lote lote in lotes.Values.Where(l => !l.Processado && DateTime.Now >= l.Recebimento.AddSeconds(atraso)).OrderBy(l => l.Recebimento))
            {
                lote.Processado = true;
                foreach (XmlElement rps in lote.ListaRps)
                {
                    XmlNode identificacao = rps.GetElementsByTagName("IdentificacaoRps", "*")[0];
                    if (notas.Any(n => n.Cnpj == lote.Cnpj && MesmoRps(n.InfRps, identificacao)))
                        lote.Mensagens.Add(new[] { "E10", "RPS " + Texto(identificacao, "Numero") + " série " + Texto(identificacao, "Serie") + " já convertido em NFS-e.", "Envie o RPS com outro número." });
                }
                if (lote.Mensagens.Count == 0)
                {
                    foreach (XmlElement rps in lote.ListaRps)
                    {
                        Nota nota = new Nota { Cnpj = lote.Cnpj, InfRps = rps, Emissao = DateTime.Now };
                        nota.Numero = notas.Count(n => n.Cnpj == lote.Cnpj) + 1;
                        using (SHA1 sha = SHA1.Create())
                            nota.CodigoVerificacao = BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(nota.Cnpj + nota.Numero + nota.Emissao.Ticks))).Replace("-", "").Substring(0, 9);
                        notas.Add(nota);
                        lote.Notas.Add(nota);
                    }
                }
            }
        }

        private static bool MesmoRps(XmlNode infRps, XmlNode identificacao)
        {
            XmlNode outra = ((XmlElement)infRps).GetElementsByTagName("IdentificacaoRps", "*")[0];
            return new[] { "Numero", "Serie", "Tipo" }.All(campo => Texto(outra, campo) == Texto(identificacao, campo));
        }

        private static bool ListaNfse(XmlWriter w, string servico, List<Nota> lista)
        {
            w.WriteStartElement("ListaNfse", servico);
            foreach (Nota nota in lista)
            {
                w.WriteStartElement("CompNfse", servico);
                EscreveNfse(w, nota);
                w.WriteEndElement();
            }
            w.WriteEndElement();
            return true;
        }

        /// <summary>
        /// The NFS-e in the city's tcInfNfse element order, built from the RPS it was issued for.
        /// </summary>
        private static void EscreveNfse(XmlWriter w, Nota nota)
        {
            XmlElement rps = nota.InfRps;
            string dataRps = Texto(rps, "DataEmissao").Substring(0, 10);
            w.WriteStartElement("Nfse", TIPOS);
            w.WriteStartElement("InfNfse", TIPOS);
            w.WriteElementString("Numero", TIPOS, nota.Numero.ToString());
            w.WriteElementString("CodigoVerificacao", TIPOS, nota.CodigoVerificacao);
            w.WriteElementString("DataEmissao", TIPOS, nota.Emissao.ToString("yyyy-MM-ddTHH:mm:ss"));
            Copia(w, "IdentificacaoRps", rps["IdentificacaoRps", TIPOS]);
            w.WriteElementString("DataEmissaoRps", TIPOS, dataRps);
            foreach (string campo in new[] { "NaturezaOperacao", "OptanteSimplesNacional", "IncentivadorCultural" })
                w.WriteElementString(campo, TIPOS, Texto(rps, campo));
            w.WriteElementString("Competencia", TIPOS, dataRps);
            Copia(w, "Servico", rps["Servico", TIPOS]);
            w.WriteStartElement("PrestadorServico", TIPOS);
            Copia(w, "IdentificacaoPrestador", rps["Prestador", TIPOS]);
            w.WriteEndElement();
            Copia(w, "TomadorServico", rps["Tomador", TIPOS]);
            w.WriteStartElement("OrgaoGerador", TIPOS);
            w.WriteElementString("CodigoMunicipio", TIPOS, "4125506");
            w.WriteElementString("Uf", TIPOS, "PR");
            w.WriteEndElement();
            w.WriteEndElement();
            w.WriteEndElement();
        }

        private static void Copia(XmlWriter w, string nome, XmlElement origem)
        {
            if (origem == null)
                return;
            w.WriteStartElement(nome, TIPOS);
            foreach (XmlNode filho in origem.ChildNodes)
            {
                if (filho is XmlElement)
                    Copia(w, filho.LocalName, (XmlElement)filho);
                else if (filho is XmlText)
                    w.WriteString(filho.Value);
            }
            w.WriteEndElement();
        }

        private static bool Mensagem(XmlWriter w, string codigo, string mensagem, string correcao)
        {
            return Mensagens(w, new List<string[]> { new[] { codigo, mensagem, correcao } });
        }

        private static bool Mensagens(XmlWriter w, List<string[]> mensagens)
        {
            w.WriteStartElement("ListaMensagemRetorno", TIPOS);
            foreach (string[] m in mensagens)
            {
                w.WriteStartElement("MensagemRetorno", TIPOS);
                w.WriteElementString("Codigo", TIPOS, m[0]);
                w.WriteElementString("Mensagem", TIPOS, m[1]);
                w.WriteElementString("Correcao", TIPOS, m[2]);
                w.WriteEndElement();
            }
            w.WriteEndElement();
            return false;
        }

        private static string Texto(XmlNode pai, string nome)
        {
            XmlElement elemento = pai as XmlElement ?? ((XmlDocument)pai).DocumentElement;
            XmlNode no = elemento.GetElementsByTagName(nome, "*")[0];
            return no == null ? "" : no.InnerText;
        }
    }
}
