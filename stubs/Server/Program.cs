// Stand-in for the real SOAP server of the app: the console program.
// Usage: Server.exe [--dados dados.xml] [--gravados recebidos.xml]
// Runs until stdin closes or a line "quit" is typed.
using System;
using System.IO;

namespace Braneza.RecepcaoLeite.Server
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var dados = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dados.xml");
            string gravados = null;
            for (var i = 0; i < args.Length; i++)
            {
                var valor = i + 1 < args.Length ? args[i + 1] : null;
                switch (args[i])
                {
                    case "--dados" when valor != null: dados = valor; i++; break;
                    case "--gravados" when valor != null: gravados = valor; i++; break;
                    default:
                        Console.Error.WriteLine("Uso: Server.exe [--dados dados.xml] [--gravados recebidos.xml]");
                        return 2;
                }
            }

            Servidor servidor;
            try { servidor = new Servidor(dados, gravados); }
            catch (Exception ex)
            {
                Console.Error.WriteLine($"Não foi possível ler {dados}: {ex.Message} {ex.InnerException?.Message}");
                return 1;
            }
            using (servidor)
            {
                servidor.Iniciar();
                Console.WriteLine($"Dados: {Path.GetFullPath(dados)}");
                Console.WriteLine($"Gravados: {servidor.ArquivoGravados}");
                Console.WriteLine("Digite quit (ou feche a entrada) para parar.");
                string linha;
                while ((linha = Console.ReadLine()) != null && linha.Trim() != "quit") { }
            }
            return 0;
        }
    }
}
