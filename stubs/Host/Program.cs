// Console front of the stand-in for Android: runs the app in Host and reads one user action a line.
using System;
using System.Globalization;
using System.Reflection;
using Android.App;
using Android.Views;

static class Program
{
    const string Ajuda = "commands: show | type <id> <text> | click <id> | check <id> | select <id> <pos> | item [<id>] <pos> | long <id> <pos>"
        + " | key <id> <Enter|Del|Num0..Num9|...> | menu [<id>] | button <text> | pick <pos> | date dd/MM/yyyy | time HH:mm | back | boot"
        + " | gps <lat> <lon> | gps on|off | pair <MAC> | wait <ms> | help | quit";

    static int Main(string[] args)
    {
        var pasta = args.Length > 0 ? args[0] : "dispositivos";
        Executar(() => Host.Iniciar(Assembly.Load("Braneza.RecepcaoLeite.Droid"), pasta));
        Console.WriteLine("devices folder: " + Host.PastaDispositivos + "   (help lists the commands)");
        Console.Write(Host.Tela());
        string linha;
        while ((linha = Console.ReadLine()) != null)
        {
            linha = linha.Trim();
            if (linha == "" || linha.StartsWith("#")) continue;
            Console.WriteLine("> " + linha);
            if (linha == "quit") break;
            Executar(() => Comando(linha));
            Console.Write(Host.Tela());
        }
        Executar(Host.Parar);
        return 0;
    }

    static void Executar(Action acao)
    {
        try { acao(); Host.Processar(); }
        catch (Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
        }
    }

    static void Comando(string linha)
    {
        var p = linha.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        string A(int i) => i < p.Length ? p[i] : throw new ArgumentException("missing argument; " + Ajuda);
        int N(int i) => int.Parse(A(i), CultureInfo.InvariantCulture);
        double D(string s) => double.Parse(s, CultureInfo.InvariantCulture);
        switch (p[0])
        {
            case "show": break;
            case "type": Host.Digitar(A(1), p.Length > 2 ? p[2] : ""); break;
            case "click": Host.Clicar(A(1)); break;
            case "check": Host.Marcar(A(1)); break;
            case "select": Host.Selecionar(A(1), N(2)); break;
            case "item": if (p.Length == 2) Host.EscolherNoDialogo(N(1)); else Host.ClicarItem(A(1), N(2)); break;
            case "long": Host.PressionarItem(A(1), N(2)); break;
            case "key": Host.Tecla(A(1), (Keycode)Enum.Parse(typeof(Keycode), A(2), true)); break;
            case "menu":
                if (p.Length == 1) Console.WriteLine("menu: " + string.Join("; ", Host.ItensMenu()));
                else Host.Menu(linha.Substring(5).Trim());
                break;
            case "button": Host.BotaoDialogo(linha.Substring(7).Trim()); break;
            case "pick": Host.EscolherNoDialogo(N(1)); break;
            case "date": Host.Data(DateTime.ParseExact(A(1), "dd/MM/yyyy", CultureInfo.InvariantCulture)); break;
            case "time": var h = DateTime.ParseExact(A(1), "HH:mm", CultureInfo.InvariantCulture); Host.Hora(h.Hour, h.Minute); break;
            case "back": Host.Voltar(); break;
            case "boot": Host.Boot(); break;
            case "gps":
                if (A(1) == "on" || A(1) == "off") Host.GpsLigado = A(1) == "on";
                else { var ll = linha.Substring(4).Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries); Host.Gps(D(ll[0]), D(ll[1])); }
                break;
            case "pair": Host.Parear(A(1)); break;
            case "wait": Host.Processar(N(1)); break;
            case "help": Console.WriteLine(Ajuda); break;
            default: throw new ArgumentException("unknown command; " + Ajuda);
        }
    }
}
