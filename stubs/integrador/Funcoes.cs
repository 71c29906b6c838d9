// Stand-in for the integrator host program's library Funcoes: the provider settings read from
// configurador.xml and the helpers the host gives its plug-ins for NFS-e numbers and replies.
using System;
using System.IO;
using System.Text;
using System.Xml;

namespace Funcoes
{
    public static class FunGenericas
    {
        /// <summary>
        /// The value of the field of the provider with this CNPJ in configurador.xml beside the
        /// running program, read on every call; "" when the file, provider or field is missing.
        /// </summary>
        public static string BuscaComplementosConfigurador(string cnpj, string campo)
        {
            string arquivo = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "configurador.xml");
            if (!File.Exists(arquivo))
                return "";
            XmlDocument configurador = new XmlDocument();
            configurador.Load(arquivo);
            foreach (XmlElement prestador in configurador.GetElementsByTagName("prestador"))
            {
                if (prestador.GetAttribute("cnpj") == cnpj && prestador[campo] != null)
                    return prestador[campo].InnerText.Trim();
            }
            return "";
        }

        /// <summary>
        /// True when the provider's setting NumeroNotaPrefeitura is "sim": the city's number is used as is.
        /// </summary>
        public static bool CarregaParamNumeroNotaPrefeitura(string cnpj)
        {
            return BuscaComplementosConfigurador(cnpj, "NumeroNotaPrefeitura").Equals("sim");
        }

        public static string retornaNumeroNfse(string numero)
        {
            string semZeros = numero.TrimStart('0');
            return semZeros.Length == 0 ? "0" : semZeros;
        }

        /// <summary>
        /// One ABRASF CompNfse for each InfNfse of the city's lot reply, whose prefixes are already
        /// stripped.
        /// </summary>
        public static string MontaCompNfse(string resposta, string cnpj)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(resposta);
            StringBuilder lista = new StringBuilder();
            foreach (XmlElement inf in doc.GetElementsByTagName("InfNfse", "*"))
            {
                string numero = Valor(inf, "Numero");
                if (!CarregaParamNumeroNotaPrefeitura(cnpj))
                    numero = retornaNumeroNfse(numero);
                XmlElement rps = (XmlElement)inf.GetElementsByTagName("IdentificacaoRps", "*")[0];
                lista.Append("<CompNfse><Nfse versao=\"2.00\"><InfNfse><Numero>" + numero
                    + "</Numero><CodigoVerificacao>" + Valor(inf, "CodigoVerificacao")
                    + "</CodigoVerificacao><DataEmissao>" + Valor(inf, "DataEmissao")
                    + "</DataEmissao><DeclaracaoPrestacaoServico><InfDeclaracaoPrestacaoServico><Rps><IdentificacaoRps><Numero>" + Valor(rps, "Numero")
                    + "</Numero><Serie>" + Valor(rps, "Serie")
                    + "</Serie><Tipo>" + Valor(rps, "Tipo")
                    + "</Tipo></IdentificacaoRps><DataEmissao>" + Valor(inf, "DataEmissaoRps")
                    + "</DataEmissao><Status>1</Status></Rps><Competencia>" + Valor(inf, "Competencia")
                    + "</Competencia></InfDeclaracaoPrestacaoServico></DeclaracaoPrestacaoServico></InfNfse></Nfse></CompNfse>");
            }
            return lista.ToString();
        }

        private static string Valor(XmlElement pai, string nome)
        {
            foreach (XmlNode filho in pai.ChildNodes)
            {
                if (filho.LocalName == nome)
                    return System.Security.SecurityElement.Escape(filho.InnerText);
            }
            return "";
        }
    }
}
