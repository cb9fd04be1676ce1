// Stand-in for the real SOAP server of the app: the data file it answers from (dados.xml).
// The file is made of the app's own proxy types; the small wrappers below add what those types
// lack (which branch a driver, a route or a conventional route belongs to; which responsible
// producer's tank an associated producer belongs to).
using System.IO;
using System.Xml.Serialization;
using Braneza.RecepcaoLeite.Droid.RecepcaoLeiteService;

namespace Braneza.RecepcaoLeite.Server
{
    [XmlRoot(Namespace = Ns.Entidades)]
    [XmlType(Namespace = Ns.Entidades)]
    public class DadosServidor
    {
        [XmlArrayItem("Filial")] public DadosFilial[] Filiais;
        [XmlArrayItem("Tanque")] public TanqueAssociados[] Associados;
        public Produto[] Produtos;
        public MotivoNaoColeta[] MotivosNaoColeta;
        public TblReguaTanque[] ReguasTanque;
        public ControleDeQualidadeLeiteRecepcao[] ControlesQualidade;
        public ConfiguracaoPadrao ConfiguracaoPadrao;

        public static DadosServidor Ler(string arquivo)
        {
            using (var leitor = File.OpenRead(arquivo))
                return (DadosServidor)new XmlSerializer(typeof(DadosServidor)).Deserialize(leitor);
        }
    }

    /// <summary>A branch with its drivers, its routes (with their stops) and its conventional routes.</summary>
    [XmlType(Namespace = Ns.Entidades)]
    public class DadosFilial
    {
        [XmlAttribute] public string Codigo;
        [XmlAttribute] public string Nome;
        public Freteiro[] Freteiros;
        public RotaComParadas[] Rotas;
        public RotasConvencionais[] RotasConvencionais;
    }

    /// <summary>A route and its stops (the stops carry the route's code and type themselves).</summary>
    [XmlType(Namespace = Ns.Entidades)]
    public class RotaComParadas
    {
        public Rota Rota;
        public RotaItens[] Paradas;
    }

    /// <summary>The producers associated with the tank of one responsible producer.</summary>
    [XmlType(Namespace = Ns.Entidades)]
    public class TanqueAssociados
    {
        [XmlAttribute] public string Responsavel;
        [XmlElement("Produtor")] public Produtor[] Produtores;
    }

    public static class Ns
    {
        public const string Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        public const string Tempuri = "http://tempuri.org/";
        public const string Entidades = "http://schemas.datacontract.org/2004/07/Braneza.RecepcaoLeite.Server.Entidades";
        public const string Xsi = "http://www.w3.org/2001/XMLSchema-instance";
    }
}
