// Stand-in for the real SOAP server of the app (which can't be had here). It speaks SOAP 1.1
// (document/literal, wrapped) as the app's proxy RecepcaoLeiteService sends it, answers every list
// operation from the data file (dados.xml) filtered by the operation's arguments, and appends what
// the Salvar...2 operations send to a file a person can read (recebidos.xml).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using Braneza.RecepcaoLeite.Droid.RecepcaoLeiteService;

namespace Braneza.RecepcaoLeite.Server
{
    public class Servidor : IDisposable
    {
        const string Prefixo = "http://127.0.0.1:9000/Braneza/RecepcaoLeiteService/";

        readonly object travaGravados = new object();
        HttpListener ouvinte;
        Thread linha;

        /// <summary>The data the list operations answer from, read from the data file.</summary>
        public DadosServidor Dados { get; }
        public string ArquivoGravados { get; }
        /// <summary>Where each call is logged; the console unless changed.</summary>
        public TextWriter Log { get; set; } = Console.Out;

        /// <param name="arquivoGravados">Where Salvar...2 calls are stored; null: recebidos.xml beside the data file.</param>
        public Servidor(string arquivoDados, string arquivoGravados = null)
        {
            Dados = DadosServidor.Ler(arquivoDados);
            ArquivoGravados = Path.GetFullPath(arquivoGravados
                ?? Path.Combine(Path.GetDirectoryName(Path.GetFullPath(arquivoDados)), "recebidos.xml"));
        }

        public void Iniciar()
        {
            ouvinte = new HttpListener();
            ouvinte.Prefixes.Add(Prefixo);
            ouvinte.Start();
            var esse = ouvinte;
            linha = new Thread(() => Escutar(esse)) { IsBackground = true, Name = "Servidor SOAP" };
            linha.Start();
            Log.WriteLine("Servidor SOAP (substituto) ouvindo em " + Prefixo);
        }

        public void Parar()
        {
            if (ouvinte == null) return;
            ouvinte.Close();
            linha.Join(5000);
            ouvinte = null;
            Log.WriteLine("Servidor SOAP parado");
        }

        public void Dispose() => Parar();

        /// <summary>Every Salvar...2 call stored so far, read back from the stored file.</summary>
        public List<Chamada> LerGravados()
        {
            lock (travaGravados) return Recebidos.Ler(ArquivoGravados).Chamadas;
        }

        void Escutar(HttpListener esse)
        {
            while (true)
            {
                HttpListenerContext contexto;
                try { contexto = esse.GetContext(); }
                catch (Exception) { return; } // closed by Parar
                Atender(contexto);
            }
        }

        void Atender(HttpListenerContext contexto)
        {
            string resposta;
            try
            {
                var documento = new XmlDocument();
                documento.Load(contexto.Request.InputStream);
                var corpo = Filhos(documento.DocumentElement).First(e => e.LocalName == "Body");
                resposta = Responder(Filhos(corpo).First());
                contexto.Response.StatusCode = 200;
            }
            catch (Exception ex)
            {
                var mensagem = Mensagem(ex);
                Log.WriteLine($"{DateTime.Now:HH:mm:ss} falha: {mensagem}");
                resposta = Envelope(w =>
                {
                    w.WriteStartElement("s", "Fault", Ns.Soap);
                    w.WriteElementString("faultcode", "s:Server");
                    w.WriteElementString("faultstring", mensagem);
                    w.WriteElementString("detail", ""); // without it the client takes it for a header fault
                    w.WriteEndElement();
                });
                contexto.Response.StatusCode = 500;
            }
            try
            {
                var bytes = new UTF8Encoding(false).GetBytes(resposta);
                contexto.Response.ContentType = "text/xml; charset=utf-8";
                contexto.Response.ContentLength64 = bytes.Length;
                contexto.Response.OutputStream.Write(bytes, 0, bytes.Length);
                contexto.Response.Close();
            }
            catch (Exception ex)
            {
                Log.WriteLine($"{DateTime.Now:HH:mm:ss} resposta não enviada: {ex.Message}");
            }
        }

        string Responder(XmlElement op)
        {
            var d = Dados;
            switch (op.LocalName)
            {
                case "ListarProdutos":
                {
                    var produtoId = Texto(op, "produtoId");
                    return Lista(op, Todos(d.Produtos).Where(p => produtoId == null || p.ProdutoId == produtoId));
                }
                case "BuscarConfiguracaoPadrao":
                    Log.WriteLine($"{DateTime.Now:HH:mm:ss} {op.LocalName}() -> {(d.ConfiguracaoPadrao == null ? 0 : 1)} item");
                    return Resultado(op.LocalName, w => Serializar(w, d.ConfiguracaoPadrao, op.LocalName + "Result", Ns.Tempuri));
                case "ListarFiliais":
                {
                    var codigo = Texto(op, "codigo");
                    return Lista(op, Todos(d.Filiais).Where(f => codigo == null || f.Codigo == codigo)
                                                     .Select(f => new Filial { Codigo = f.Codigo, Nome = f.Nome }));
                }
                case "ListarFreteiros":
                    return Lista(op, DaFilial(Texto(op, "filial")).SelectMany(f => Todos(f.Freteiros)));
                case "ListarRotas":
                    return Lista(op, DaFilial(Texto(op, "filial")).SelectMany(f => Todos(f.Rotas)).Select(r => r.Rota));
                case "BuscarControleDeQualidadeLeiteRecepcao":
                {
                    var produtor = Texto(op, "produtor");
                    return Lista(op, Todos(d.ControlesQualidade).Where(c => produtor == null || c.Produtor == produtor));
                }
                case "ListaMotivoNaoColeta":
                    return Lista(op, Todos(d.MotivosNaoColeta));
                case "ListarReguaTanque":
                    return Lista(op, Todos(d.ReguasTanque));
                case "ListarRotaLeiteItens":
                {
                    var tipo = Texto(op, "tipoRota");
                    var tipoRota = tipo == null ? (ERota?)null : (ERota)Enum.Parse(typeof(ERota), tipo);
                    var codigoRota = Texto(op, "codigoRota");
                    var produtor = Texto(op, "produtor");
                    return Lista(op, DaFilial(Texto(op, "filial"))
                        .SelectMany(f => Todos(f.Rotas))
                        .Where(r => (tipoRota == null || r.Rota.Tipo == tipoRota) && (codigoRota == null || r.Rota.Codigo == codigoRota))
                        .SelectMany(r => Todos(r.Paradas))
                        .Where(p => produtor == null || p.IdNumero == produtor));
                }
                case "ListarProdutoresAssociados":
                {
                    var produtor = Texto(op, "produtor");
                    var daFilial = DaFilial(Texto(op, "filial")).SelectMany(f => Todos(f.Rotas))
                        .SelectMany(r => Todos(r.Paradas)).Select(p => p.IdNumero).ToList();
                    return Lista(op, Todos(d.Associados)
                        .Where(t => (produtor == null || t.Responsavel == produtor) && daFilial.Contains(t.Responsavel))
                        .SelectMany(t => Todos(t.Produtores)));
                }
                case "ListarRotasConvencionais":
                {
                    var produtor = Texto(op, "produtor");
                    return Lista(op, DaFilial(Texto(op, "filial")).SelectMany(f => Todos(f.RotasConvencionais))
                        .Where(r => produtor == null || r.Produtor == produtor));
                }
                case "SalvarColetaRecepcao2":
                    return Gravar(op, new Chamada
                    {
                        Coletas = Itens<ColetaEnvio>(op, "coletas"),
                        DadosRecepcaoColeta = Itens<DadosRecepcaoColeta>(op, "dadosRecepcaoColeta")
                    });
                case "SalvarLocalizacao2":
                    return Gravar(op, new Chamada { Localizacoes = Itens<Localizacao>(op, "localizacoes") });
                case "SalvarRecepcaoNaoColeta2":
                    return Gravar(op, new Chamada { RecepcoesNaoColetado = Itens<RecepcaoNaoColetado>(op, "recepcoesNaoColetado") });
                default:
                    throw new NotSupportedException("Operação desconhecida: " + op.LocalName);
            }
        }

        IEnumerable<DadosFilial> DaFilial(string filial) => Todos(Dados.Filiais).Where(f => filial == null || f.Codigo == filial);

        static IEnumerable<T> Todos<T>(T[] itens) => itens ?? new T[0];

        /// <summary>Answers a list: &lt;XResponse&gt;&lt;XResult&gt; with one element per item, named after its type.</summary>
        string Lista<T>(XmlElement op, IEnumerable<T> itens)
        {
            var lista = itens.ToList();
            Log.WriteLine($"{DateTime.Now:HH:mm:ss} {op.LocalName}({Argumentos(op)}) -> {lista.Count} itens");
            return Resultado(op.LocalName, w =>
            {
                w.WriteStartElement(op.LocalName + "Result", Ns.Tempuri);
                foreach (var item in lista)
                    Serializar(w, item, typeof(T).Name, Ns.Entidades);
                w.WriteEndElement();
            });
        }

        /// <summary>Appends the call to the stored file, then answers true.</summary>
        string Gravar(XmlElement op, Chamada chamada)
        {
            chamada.Operacao = op.LocalName;
            chamada.DataHora = DateTime.Now;
            lock (travaGravados)
            {
                var recebidos = Recebidos.Ler(ArquivoGravados);
                recebidos.Chamadas.Add(chamada);
                recebidos.Gravar(ArquivoGravados);
            }
            var total = Todos(chamada.Coletas).Count() + Todos(chamada.DadosRecepcaoColeta).Count()
                      + Todos(chamada.Localizacoes).Count() + Todos(chamada.RecepcoesNaoColetado).Count();
            Log.WriteLine($"{DateTime.Now:HH:mm:ss} {op.LocalName}({Argumentos(op)}) -> {total} itens gravados");
            return Resultado(op.LocalName, w => w.WriteElementString(op.LocalName + "Result", Ns.Tempuri, "true"));
        }

        /// <summary>The items of an array parameter, each element read with the proxy's own type.</summary>
        static T[] Itens<T>(XmlElement op, string parametro)
        {
            var elemento = Parametro(op, parametro);
            if (elemento == null || Nulo(elemento)) return new T[0];
            var serializador = Serializador(typeof(T), typeof(T).Name, Ns.Entidades);
            return Filhos(elemento).Select(e => (T)serializador.Deserialize(new XmlNodeReader(e))).ToArray();
        }

        /// <summary>A string parameter: null when absent or xsi:nil.</summary>
        static string Texto(XmlElement op, string parametro)
        {
            var elemento = Parametro(op, parametro);
            return elemento == null || Nulo(elemento) ? null : elemento.InnerText;
        }

        static XmlElement Parametro(XmlElement op, string nome) =>
            Filhos(op).FirstOrDefault(e => e.LocalName == nome && e.NamespaceURI == Ns.Tempuri);

        static bool Nulo(XmlElement e) => e.GetAttribute("nil", Ns.Xsi) == "true";

        static IEnumerable<XmlElement> Filhos(XmlElement e) => e.ChildNodes.OfType<XmlElement>();

        static string Argumentos(XmlElement op) => string.Join(", ", Filhos(op).Select(e =>
            e.LocalName + "=" + (Nulo(e) ? "null" : Filhos(e).Any() ? Filhos(e).Count() + " itens" : e.InnerText)));

        static string Resultado(string operacao, Action<XmlWriter> resultado) => Envelope(w =>
        {
            w.WriteStartElement(operacao + "Response", Ns.Tempuri);
            resultado(w);
            w.WriteEndElement();
        });

        static string Envelope(Action<XmlWriter> corpo)
        {
            var texto = new StringBuilder();
            using (var w = XmlWriter.Create(texto, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                w.WriteStartElement("s", "Envelope", Ns.Soap);
                w.WriteAttributeString("xmlns", "xsi", null, Ns.Xsi);
                w.WriteStartElement("s", "Body", Ns.Soap);
                corpo(w);
                w.WriteEndElement();
                w.WriteEndElement();
            }
            return texto.ToString();
        }

        static readonly XmlSerializerNamespaces semPrefixos = SemPrefixos();

        static XmlSerializerNamespaces SemPrefixos()
        {
            var ns = new XmlSerializerNamespaces();
            ns.Add("", "");
            return ns;
        }

        static void Serializar(XmlWriter w, object item, string nome, string ns)
        {
            if (item == null)
            {
                w.WriteStartElement(nome, ns);
                w.WriteAttributeString("nil", Ns.Xsi, "true");
                w.WriteEndElement();
                return;
            }
            Serializador(item.GetType(), nome, ns).Serialize(w, item, semPrefixos);
        }

        // XmlSerializers made with a root override are not cached by the framework: keep them.
        static readonly Dictionary<string, XmlSerializer> serializadores = new Dictionary<string, XmlSerializer>();

        static XmlSerializer Serializador(Type tipo, string nome, string ns)
        {
            lock (serializadores)
            {
                var chave = tipo.FullName + "|" + nome + "|" + ns;
                if (!serializadores.TryGetValue(chave, out var s))
                    serializadores[chave] = s = new XmlSerializer(tipo, new XmlRootAttribute(nome) { Namespace = ns });
                return s;
            }
        }

        static string Mensagem(Exception ex)
        {
            var partes = new List<string>();
            for (; ex != null; ex = ex.InnerException) partes.Add(ex.Message);
            return string.Join(" ", partes);
        }
    }
}
