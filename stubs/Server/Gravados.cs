// Stand-in for the real SOAP server of the app: the file where it keeps what the Salvar...2
// operations sent (recebidos.xml), one <Chamada> per call, readable by a person.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Braneza.RecepcaoLeite.Droid.RecepcaoLeiteService;

namespace Braneza.RecepcaoLeite.Server
{
    [XmlRoot("Recebidos", Namespace = Ns.Entidades)]
    [XmlType(Namespace = Ns.Entidades)]
    public class Recebidos
    {
        [XmlElement("Chamada")] public List<Chamada> Chamadas = new List<Chamada>();

        static readonly XmlSerializer serializador = new XmlSerializer(typeof(Recebidos));

        public static Recebidos Ler(string arquivo)
        {
            if (!File.Exists(arquivo)) return new Recebidos();
            using (var leitor = File.OpenRead(arquivo))
                return (Recebidos)serializador.Deserialize(leitor);
        }

        public void Gravar(string arquivo)
        {
            using (var escritor = XmlWriter.Create(arquivo, new XmlWriterSettings { Indent = true }))
                serializador.Serialize(escritor, this);
        }
    }

    /// <summary>One Salvar...2 call: its operation, when it arrived and the items it carried.</summary>
    [XmlType(Namespace = Ns.Entidades)]
    public class Chamada
    {
        [XmlAttribute] public string Operacao;
        [XmlAttribute] public DateTime DataHora;
        public ColetaEnvio[] Coletas;
        public DadosRecepcaoColeta[] DadosRecepcaoColeta;
        public Localizacao[] Localizacoes;
        public RecepcaoNaoColetado[] RecepcoesNaoColetado;
    }
}
