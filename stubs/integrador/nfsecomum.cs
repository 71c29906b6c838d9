// Stand-in for the integrator host program's library nfsecomum: the plug-in interface the host
// loads plug-ins through, and the log, XML signing, schema validation and standard replies the
// host gives its plug-ins.
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;
using System.Xml.Schema;

namespace nfsecomum
{
    public interface IPluginSolucao
    {
        void Versao(ref string versao);
        void RetornaURLs(ref string producao, ref string homologacao);
        void BeltaroEnviarLoteRps(nfsetipos.BeltaroEnviarLoteRpsEnvio envio, string url, X509Certificate2 certificado, ref string resposta);
        void BeltaroEnviarLoteRpsSincrono(nfsetipos.BeltaroEnviarLoteRpsEnvio envio, string url, X509Certificate2 certificado, int tentativas, int intervalo, ref string resposta);
        void BeltaroConsultarLoteRps(nfsetipos.BeltaroConsultarLoteRpsEnvio envio, string url, X509Certificate2 certificado, ref string resposta);
        void BeltaroConsultarNfseRps(nfsetipos.BeltaroConsultarNfseRpsEnvio envio, string url, X509Certificate2 certificado, ref string resposta);
        void BeltaroConsultarNfse(nfsetipos.BeltaroConsultarNfseEnvio envio, string url, X509Certificate2 certificado, ref string resposta);
        void BeltaroCancelarNfse(nfsetipos.BeltaroCancelarNfseEnvio envio, string url, X509Certificate2 certificado, ref string resposta);
    }

    public static class Log
    {
        private static readonly object trava = new object();

        /// <summary>
        /// Appends the line, with date and time, to nfsecomum.log in the working folder.
        /// </summary>
        public static void WriteLine(string linha)
        {
            lock (trava)
            {
                File.AppendAllText(Path.Combine(Directory.GetCurrentDirectory(), "nfsecomum.log"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + linha + Environment.NewLine);
            }
        }
    }

    public static class AssinadorXml
    {
        /// <summary>
        /// Enveloped XML-DSig signature of the first element named tag, referenced by the value of
        /// its attribute idAttribute. The Signature goes right after the element named tagAfter
        /// when one is given, else it is appended to the signed element's parent.
        /// </summary>
        public static void AssinaXML(X509Certificate2 cert, string tag, string idAttribute, string tagAfter, ref XmlDocument doc)
        {
            XmlElement assinado = (XmlElement)doc.GetElementsByTagName(tag, "*")[0];
            SignedXml signedXml = new SignedXml(doc);
            signedXml.SigningKey = cert.PrivateKey;
            Reference reference = new Reference("#" + assinado.GetAttribute(idAttribute));
            reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            reference.AddTransform(new XmlDsigC14NTransform());
            signedXml.AddReference(reference);
            KeyInfo keyInfo = new KeyInfo();
            keyInfo.AddClause(new KeyInfoX509Data(cert));
            signedXml.KeyInfo = keyInfo;
            signedXml.ComputeSignature();
            XmlNode signature = doc.ImportNode(signedXml.GetXml(), true);

            if (tagAfter != null)
            {
                XmlNode depois = doc.GetElementsByTagName(tagAfter, "*")[0];
                depois.ParentNode.InsertAfter(signature, depois);
            }
            else
            {
                assinado.ParentNode.AppendChild(signature);
            }
        }
    }

    public static class ValidadorXml
    {
        /// <summary>
        /// Validates doc against the schema file of the Schemas folder beside the running program;
        /// an invalid document throws with the validator's message.
        /// </summary>
        public static void ValidaXML(string ns, string xsdFile, XmlDocument doc)
        {
            XmlSchemaSet schemas = new XmlSchemaSet();
            schemas.Add(ns, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schemas", xsdFile));
            doc.Schemas = schemas;
            doc.Validate((sender, e) => { throw new XmlSchemaValidationException(e.Message, e.Exception); });
        }
    }

    public static class Rotinas
    {
        private const string ABRASF = "http://www.abrasf.org.br/nfse.xsd";

        public static string LoteNaoProcessado()
        {
            return "<ConsultarLoteRpsResposta xmlns=\"" + ABRASF + "\"><Situacao>2</Situacao><ListaMensagemRetorno><MensagemRetorno><Codigo>E4</Codigo><Mensagem>Lote ainda não processado pela prefeitura.</Mensagem><Correcao>Consulte o lote novamente mais tarde.</Correcao></MensagemRetorno></ListaMensagemRetorno></ConsultarLoteRpsResposta>";
        }

        public static string OperacaoNaoImplementada(string operacao)
        {
            return "<" + operacao + "Resposta xmlns=\"" + ABRASF + "\"><ListaMensagemRetorno><MensagemRetorno><Codigo>E999</Codigo><Mensagem>Operação " + operacao + " não implementada para este município.</Mensagem><Correcao>Realize a operação no portal da prefeitura.</Correcao></MensagemRetorno></ListaMensagemRetorno></" + operacao + "Resposta>";
        }
    }
}
