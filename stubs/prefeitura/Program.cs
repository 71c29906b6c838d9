// Starts the stand-in for the city's NFS-e web service: prefeitura.exe [port] [delay-seconds].
using System;
using System.Threading;

namespace prefeitura
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int porta = args.Length > 0 ? int.Parse(args[0]) : 8085;
            int atraso = args.Length > 1 ? int.Parse(args[1]) : 0;
            ServidorPrefeitura servidor = new ServidorPrefeitura(porta, atraso);
            servidor.Iniciar();
            Console.WriteLine("Prefeitura (stand-in) em http://127.0.0.1:" + porta + "/ com atraso de " + atraso + " s");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
