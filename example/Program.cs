// The host's part: creates the plug-in as the integrator does, hands it a request file and prints
// the reply.
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Serialization;
using nfsecomum;

namespace example
{
    public static class Program
    {
        /// <summary>
        /// Returns exit code 0 after printing a reply or the version and 2 for a wrong argument
        /// count or an unknown operation. Any exception along the way gives 1, whether from a bad
        /// file, a bad password or a plug-in failure.
        /// </summary>
        public static int Main(string[] args)
        {
            IPluginSolucao plugin = new plugins.plugin_saojosedospinhais();
            // Passed by ref to every plug-in call and printed afterwards, so a call that never
            // sets it prints an empty line.
            string resposta = "";
            try
            {
                // Only the single argument Versao takes this path, and it needs no request file,
                // URL or certificate.
                if (args.Length == 1 && args[0] == "Versao")
                {
                    string producao = "", homologacao = "";
                    plugin.Versao(ref resposta);
                    plugin.RetornaURLs(ref producao, ref homologacao);
                    Console.WriteLine("Versao: " + resposta + "\nProducao: " + producao + "\nHomologacao: " + homologacao);
                    return 0;
                }
                // Three arguments send without a certificate, and five add a PFX file and its
                // password. Any other count is rejected, as are one or two arguments other than
                // Versao alone.
                if (args.Length != 3 && args.Length != 5)
                {
                    Console.Error.WriteLine("uso: example.exe Versao | <operação> <pedido.xml> <url> [certificado.pfx senha]");
                    return 2;
                }
                string url = args[2];
                // Exportable allows the loaded private key to be exported. With three arguments
                // the plug-in receives null instead of a certificate.
                X509Certificate2 certificado = args.Length == 5 ? new X509Certificate2(args[3], args[4], X509KeyStorageFlags.Exportable) : null;
                switch (args[0])
                {
                    case "EnviarLoteRps":
                        plugin.BeltaroEnviarLoteRps(Le<nfsetipos.BeltaroEnviarLoteRpsEnvio>(args[1]), url, certificado, ref resposta);
                        break;
                    case "EnviarLoteRpsSincrono":
                        // The fixed values 5 and 1 are passed as the tentativas and intervalo
                        // parameters.
                        plugin.BeltaroEnviarLoteRpsSincrono(Le<nfsetipos.BeltaroEnviarLoteRpsEnvio>(args[1]), url, certificado, 5, 1, ref resposta);
                        break;
                    case "ConsultarLoteRps":
                        plugin.BeltaroConsultarLoteRps(Le<nfsetipos.BeltaroConsultarLoteRpsEnvio>(args[1]), url, certificado, ref resposta);
                        break;
                    case "ConsultarNfseRps":
                        plugin.BeltaroConsultarNfseRps(Le<nfsetipos.BeltaroConsultarNfseRpsEnvio>(args[1]), url, certificado, ref resposta);
                        break;
                    case "ConsultarNfse":
                        plugin.BeltaroConsultarNfse(Le<nfsetipos.BeltaroConsultarNfseEnvio>(args[1]), url, certificado, ref resposta);
                        break;
                    case "CancelarNfse":
                        plugin.BeltaroCancelarNfse(Le<nfsetipos.BeltaroCancelarNfseEnvio>(args[1]), url, certificado, ref resposta);
                        break;
                    default:
                        Console.Error.WriteLine("operação desconhecida: " + args[0]);
                        return 2;
                }
                Console.WriteLine(resposta);
                return 0;
            }
            catch (Exception e)
            {
                // GetBaseException reaches the innermost cause. For a malformed request file, this
                // prints the XML parser's message rather than the serializer's wrapping
                // InvalidOperationException.
                Console.Error.WriteLine(e.GetBaseException().Message);
                return 1;
            }
        }

        /// <summary>
        /// Deserializes the whole file as T, so the root element must match T's XmlRoot name and
        /// namespace or Deserialize throws. The using block closes the file even when it throws.
        /// </summary>
        private static T Le<T>(string arquivo)
        {
            using (FileStream leitor = File.OpenRead(arquivo))
                return (T)new XmlSerializer(typeof(T)).Deserialize(leitor);
        }
    }
}
