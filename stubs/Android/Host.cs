// Stand-in for the Android device and the user's finger: runs the app's activities, dialogs, services, receivers,
// GPS and Bluetooth printer in memory. One per process (static); the console front and the tests drive it.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Android.Content;
using Android.Locations;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public static class Host
    {
        internal static int Sessao;
        static Thread ui;
        static readonly ConcurrentQueue<(int sessao, Action acao)> fila = new ConcurrentQueue<(int, Action)>();
        static readonly SemaphoreSlim sinal = new SemaphoreSlim(0);
        static readonly List<Activity> pilha = new List<Activity>();
        internal static readonly List<Dialog> Abertos = new List<Dialog>();
        static readonly Dictionary<Type, Service> servicos = new Dictionary<Type, Service>();
        static readonly Dictionary<string, XDocument> xmls = new Dictionary<string, XDocument>();
        static Dictionary<string, Dictionary<string, int>> recursos;
        static int proximoId = -2, inicioServico, toastsVistos;
        static bool gps = true;

        public static Assembly App { get; private set; }
        /// <summary>Where the Bluetooth printer files go.</summary>
        public static string PastaDispositivos { get; private set; }
        public static readonly List<string> Toasts = new List<string>();
        /// <summary>MACs of the paired Bluetooth printers (none by default).</summary>
        public static readonly HashSet<string> Impressoras = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>Result code and data of the last activity that finished.</summary>
        public static (Result Codigo, Intent Dados)? UltimoResultado { get; private set; }
        internal static LocationManager Localizacao { get; private set; }
        /// <summary>Processar returns once no UI work has come for this many ms and no progress dialog shows.</summary>
        const int Quieto = 200;

        public static Activity AtividadeAtual => pilha.LastOrDefault(a => !a.IsFinishing);
        /// <summary>Visible dialogs of the current screen, newest last.</summary>
        public static IReadOnlyList<Dialog> Dialogos => Abertos.Where(d => !d.Oculto && (d.Dono == null || d.Dono == AtividadeAtual)).ToList();
        public static Dialog DialogoAtual => Dialogos.LastOrDefault();
        public static IReadOnlyCollection<Service> Servicos => servicos.Values.ToList();

        /// <summary>GPS switch (default on); switching tells every location listener.</summary>
        public static bool GpsLigado
        {
            get => gps;
            set
            {
                if (gps == value) return;
                gps = value;
                foreach (var l in Ouvintes()) { if (value) l.OnProviderEnabled(LocationManager.GpsProvider); else l.OnProviderDisabled(LocationManager.GpsProvider); }
            }
        }

        // ---- start and stop ----

        /// <summary>Creates the app's Application subclass (OnCreate) and starts its MainLauncher activity,
        /// or <paramref name="intencaoInicial"/> as AbrirAtividade does. Stops a previous run first.</summary>
        public static void Iniciar(Assembly app, string pastaDados, Intent intencaoInicial = null)
        {
            Parar();
            App = app;
            PastaDispositivos = Path.GetFullPath(pastaDados);
            Directory.CreateDirectory(PastaDispositivos);
            var resource = Tipos().FirstOrDefault(t => t.Name == "Resource" && t.GetNestedType("Id") != null && t.GetNestedType("Layout") != null);
            recursos = new[] { "Id", "Layout", "Menu" }.ToDictionary(n => n, n => resource?.GetNestedType(n)?.GetFields(BindingFlags.Public | BindingFlags.Static)
                .Where(f => f.FieldType == typeof(int)).ToDictionary(f => f.Name, f => (int)f.GetValue(null)) ?? new Dictionary<string, int>());
            Localizacao = new LocationManager();
            var tipoApp = Tipos().FirstOrDefault(t => t.IsSubclassOf(typeof(Application)) && !t.IsAbstract);
            var aplicacao = tipoApp == null ? new Application() : (Application)Activator.CreateInstance(tipoApp);
            Application.Context = aplicacao;
            aplicacao.OnCreate();
            var principal = Tipos().FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            if (intencaoInicial != null) Abrir(null, intencaoInicial, 0);
            else if (principal != null) Abrir(null, new Intent(aplicacao, principal), -1);
            Drenar();
        }

        /// <summary>Destroys every activity and service; forgets dialogs, toasts, posted work, GPS and pairings.</summary>
        public static void Parar()
        {
            ui = Thread.CurrentThread;
            Sessao++;
            foreach (var a in pilha.AsEnumerable().Reverse().ToList()) Seguro(a.OnDestroy);
            foreach (var s in servicos.Values.ToList()) Seguro(s.OnDestroy);
            pilha.Clear(); Abertos.Clear(); servicos.Clear(); xmls.Clear(); Toasts.Clear(); Impressoras.Clear();
            while (fila.TryDequeue(out _)) { }
            toastsVistos = 0; gps = true; Localizacao = null; UltimoResultado = null; Application.Context = null;
        }

        static void Seguro(Action a) { try { a(); } catch (Exception e) { Console.Error.WriteLine("Host.Parar: " + e.Message); } }

        // ---- the UI thread: the thread that calls Host ----

        /// <summary>Runs posted UI work until none has come for Quieto ms and no progress dialog shows, or <paramref name="ms"/> pass.</summary>
        public static void Processar(int ms = 10000)
        {
            Ui();
            var relogio = Stopwatch.StartNew();
            long ultimo = 0;
            while (relogio.ElapsedMilliseconds < ms)
            {
                if (Drenar() > 0 || Dialogos.Any(d => d is ProgressDialog)) ultimo = relogio.ElapsedMilliseconds;
                else if (relogio.ElapsedMilliseconds - ultimo >= Quieto) return;
                sinal.Wait(10);
            }
        }

        /// <summary>Runs posted UI work until <paramref name="condicao"/> holds; false on timeout.</summary>
        public static bool Esperar(Func<bool> condicao, int timeoutMs = 10000)
        {
            Ui();
            var relogio = Stopwatch.StartNew();
            while (true)
            {
                Drenar();
                if (condicao()) return true;
                if (relogio.ElapsedMilliseconds >= timeoutMs) return false;
                sinal.Wait(10);
            }
        }

        static void Ui() => ui = Thread.CurrentThread;

        static int Drenar()
        {
            int n = 0;
            while (n < 100000 && fila.TryDequeue(out var item))
                if (item.sessao == Sessao) { n++; item.acao(); }
            return n;
        }

        internal static void Postar(Context origem, Action acao)
        {
            if (origem != null && origem.Sessao != Sessao) return;
            fila.Enqueue((Sessao, acao));
            sinal.Release();
        }

        internal static void NaUi(Context origem, Action acao)
        {
            if (ui == null || Thread.CurrentThread == ui) acao(); else Postar(origem, acao);
        }

        internal static void ChecarUi()
        {
            if (ui != null && Thread.CurrentThread != ui)
                throw new InvalidOperationException("views are touched only on the UI thread");
        }

        // ---- activities, services, receivers ----

        internal static void IniciarAtividade(Context origem, Intent intent, int pedido)
        {
            if (intent.Componente == null) throw new ArgumentException("the intent names no activity");
            Postar(origem, () => Abrir(origem as Activity, intent, pedido));
        }

        /// <summary>Starts an activity as if a screen had started it for result (request code 0); when it finishes, UltimoResultado holds its result.</summary>
        public static void AbrirAtividade(Intent intent) => Feito(() => Abrir(null, intent, 0));

        static void Abrir(Activity chamador, Intent intent, int pedido)
        {
            var nova = (Activity)Activator.CreateInstance(intent.Componente);
            nova.Intent = intent; nova.CodigoPedido = pedido; nova.Chamador = chamador;
            pilha.Add(nova);
            nova.OnCreate(null);
            if (!nova.IsFinishing) nova.OnResume();
        }

        internal static void Encerrar(Activity a)
        {
            if (!pilha.Remove(a)) return;
            foreach (var d in Abertos.Where(d => d.Dono == a).ToList()) d.Dismiss();
            UltimoResultado = (a.CodigoResultado, a.DadosResultado);
            if (a.CodigoPedido >= 0 && a.Chamador != null && pilha.Contains(a.Chamador))
                a.Chamador.OnActivityResult(a.CodigoPedido, a.CodigoResultado, a.DadosResultado);
            if (pilha.LastOrDefault() is Activity frente && !frente.IsFinishing) frente.OnResume();
            a.OnDestroy();
            a.Destruida = true;
        }

        internal static void IniciarServico(Intent intent)
        {
            if (!servicos.TryGetValue(intent.Componente, out var s))
                servicos[intent.Componente] = s = (Service)Activator.CreateInstance(intent.Componente);
            s.OnStartCommand(intent, 0, ++inicioServico);
        }

        /// <summary>Delivers BOOT_COMPLETED to every receiver whose [IntentFilter] names it.</summary>
        public static void Boot() => Feito(() =>
        {
            var intent = new Intent(Intent.ActionBootCompleted);
            foreach (var t in Tipos().Where(t => t.IsSubclassOf(typeof(BroadcastReceiver)) && !t.IsAbstract
                && t.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions?.Contains(Intent.ActionBootCompleted) == true)))
                ((BroadcastReceiver)Activator.CreateInstance(t)).OnReceive(Application.Context, intent);
        });

        // ---- the device ----

        /// <summary>A GPS fix: becomes the last known location and reaches every listener. Ignored while the GPS is off.</summary>
        public static void Gps(double latitude, double longitude) => Feito(() =>
        {
            if (!gps) return;
            Localizacao.Ultima = new Location { Latitude = latitude, Longitude = longitude };
            foreach (var l in Ouvintes()) l.OnLocationChanged(Localizacao.Ultima);
        });

        static List<ILocationListener> Ouvintes()
        {
            if (Localizacao == null) return new List<ILocationListener>();
            lock (Localizacao.Ouvintes) return Localizacao.Ouvintes.ToList();
        }

        /// <summary>Pairs a Bluetooth printer: sockets to this MAC connect from now on.</summary>
        public static void Parear(string mac) => Impressoras.Add(mac);
        /// <summary>The file that receives what a socket to <paramref name="mac"/> sends.</summary>
        public static string ArquivoDispositivo(string mac) => Path.Combine(PastaDispositivos ?? "dispositivos", mac.Replace(':', '-') + ".bin");

        // ---- the user's finger; each action then runs the UI work it posted ----

        static void Feito(Action acao) { Ui(); acao(); Drenar(); }

        /// <summary>The view with this Resource.Id name, in the newest dialog or else on the current screen.</summary>
        public static T Achar<T>(string id) where T : View
        {
            Ui();
            var v = recursos == null || !recursos["Id"].TryGetValue(id, out var n) ? null : DialogoAtual?.Conteudo?.Procurar(n) ?? AtividadeAtual?.Raiz?.Procurar(n);
            if (v == null) throw new InvalidOperationException($"no view \"{id}\" on the screen");
            return v as T ?? throw new InvalidOperationException($"view \"{id}\" is a {v.GetType().Name}, not a {typeof(T).Name}");
        }

        /// <summary>A view the user can touch: shown, enabled and not behind a dialog.</summary>
        static T Tocavel<T>(string id) where T : View
        {
            var v = Achar<T>(id);
            for (View p = v; p != null; p = p.Pai)
                if (p.Visibility != ViewStates.Visible) throw new InvalidOperationException($"view \"{id}\" is not visible");
            if (!v.Enabled) throw new InvalidOperationException($"view \"{id}\" is disabled");
            var d = DialogoAtual;
            if (d != null && Primeira<View>(d.Conteudo, x => x == v) == null) throw new InvalidOperationException($"a dialog is open ({d.Titulo ?? d.GetType().Name})");
            return v;
        }

        public static void Digitar(string id, string texto) => Feito(() => Tocavel<EditText>(id).Text = texto);
        public static void Clicar(string id) => Feito(() => Tocavel<View>(id).PerformClick());
        /// <summary>Taps a CheckBox (toggles it).</summary>
        public static void Marcar(string id) => Feito(() => Tocavel<CompoundButton>(id).PerformClick());
        public static void Tecla(string id, Keycode tecla) => Feito(() => Tocavel<View>(id).Tecla(tecla));
        public static void Selecionar(string id, int posicao) => Feito(() => { var s = Tocavel<Spinner>(id); Faixa(posicao, s.Count); s.SetSelection(posicao); });
        public static void ClicarItem(string id, int posicao) => Feito(() => { var l = Tocavel<AdapterView>(id); Faixa(posicao, l.Count); l.PerformItemClick(posicao); });
        public static void PressionarItem(string id, int posicao) => Feito(() => { var l = Tocavel<AdapterView>(id); Faixa(posicao, l.Count); l.PerformItemLongClick(posicao); });

        internal static void Faixa(int posicao, int n)
        {
            if (posicao < 0 || posicao >= n) throw new ArgumentOutOfRangeException(nameof(posicao), $"the list has {n} items");
        }

        static T Dialogo<T>() where T : Dialog => DialogoAtual as T ?? throw new InvalidOperationException(DialogoAtual == null ? "no dialog is open" : "the newest dialog is not a " + typeof(T).Name);
        /// <summary>Presses a button of the newest dialog by its text.</summary>
        public static void BotaoDialogo(string texto) => Feito(() => Dialogo<Dialog>().Clicar(texto));
        /// <summary>Taps a row of the list in the newest dialog (for a multiple-choice list this toggles its check).</summary>
        public static void EscolherNoDialogo(int posicao) => Feito(() => Dialogo<AlertDialog>().Escolher(posicao));
        /// <summary>Answers the newest date dialog with this date and presses OK.</summary>
        public static void Data(DateTime data) => Feito(() => { var d = Dialogo<DatePickerDialog>(); d.UpdateDate(data.Year, data.Month - 1, data.Day); d.Clicar("OK"); });
        /// <summary>Answers the newest time dialog and presses OK.</summary>
        public static void Hora(int hora, int minuto) => Feito(() => { var d = Dialogo<TimePickerDialog>(); d.UpdateTime(hora, minuto); d.Clicar("OK"); });

        /// <summary>Back button: closes a cancelable dialog, else finishes the current activity (result Canceled unless it set one).</summary>
        public static void Voltar() => Feito(() =>
        {
            var d = DialogoAtual;
            if (d != null) { if (d.Cancelavel) d.Dismiss(); }
            else AtividadeAtual?.Finish();
        });

        static List<MenuItem> CriarMenu(Activity a)
        {
            var menu = new Menu();
            if (a == null || !a.OnCreateOptionsMenu(menu) || !a.OnPrepareOptionsMenu(menu)) throw new InvalidOperationException("this screen has no options menu");
            return menu.Itens.Where(i => i.Visivel).ToList();
        }

        /// <summary>Visible items of the current screen's options menu, as "IdName: Title".</summary>
        public static IReadOnlyList<string> ItensMenu() { Ui(); return CriarMenu(AtividadeAtual).Select(i => $"{NomeId(i.ItemId)}: {i.Title}").ToList(); }

        /// <summary>Opens the options menu (OnCreateOptionsMenu, OnPrepareOptionsMenu) and picks the visible item with this id name or title.</summary>
        public static void Menu(string item) => Feito(() =>
        {
            if (DialogoAtual != null) throw new InvalidOperationException("a dialog is open");
            var escolhido = CriarMenu(AtividadeAtual).FirstOrDefault(i => NomeId(i.ItemId) == item || string.Equals(i.Title, item, StringComparison.OrdinalIgnoreCase))
                ?? throw new InvalidOperationException($"no menu item \"{item}\" shown");
            AtividadeAtual.OnMenuItemSelected(0, escolhido);
        });

        // ---- the app's resources ----

        static IEnumerable<Type> Tipos()
        {
            try { return App?.GetTypes() ?? new Type[0]; }
            catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); }
        }

        /// <summary>Id of "@+id/Name" from the app's Resource.Id (a new negative id if it has none).</summary>
        internal static int IdDe(string nome)
        {
            nome = nome.Substring(nome.IndexOf('/') + 1);
            if (!recursos["Id"].TryGetValue(nome, out var id)) recursos["Id"][nome] = id = proximoId--;
            return id;
        }

        public static string NomeId(int id) => recursos?["Id"].FirstOrDefault(kv => kv.Value == id).Key;

        internal static string NomeRecurso(string tipo, int id) => recursos[tipo].FirstOrDefault(kv => kv.Value == id).Key
            ?? throw new ArgumentException($"no {tipo} resource 0x{id:x}");

        /// <summary>The app's embedded Resources/&lt;pasta&gt;/&lt;nome&gt;.xml.</summary>
        internal static XDocument LerXml(string pasta, string nome)
        {
            var alvo = pasta + "/" + nome + ".xml";
            lock (xmls)
            {
                if (xmls.TryGetValue(alvo, out var doc)) return doc;
                var recurso = App.GetManifestResourceNames().FirstOrDefault(n => n.Replace('\\', '/') == alvo)
                    ?? throw new ArgumentException($"{alvo} is not embedded in {App.GetName().Name}");
                using (var s = App.GetManifestResourceStream(recurso)) return xmls[alvo] = XDocument.Load(s);
            }
        }

        internal static T Primeira<T>(View v, Func<T, bool> filtro = null) where T : View
            => v is T t && (filtro == null || filtro(t)) ? t : (v as ViewGroup)?.Filhos.Select(f => Primeira(f, filtro)).FirstOrDefault(x => x != null);

        // ---- the screen as text ----

        /// <summary>The current screen, its open dialogs and the toasts shown since the last call, as text.</summary>
        public static string Tela()
        {
            Ui();
            var sb = new StringBuilder();
            var a = AtividadeAtual;
            if (a == null) sb.AppendLine("(no activity open)");
            else { sb.AppendLine($"== {a.GetType().GetCustomAttribute<ActivityAttribute>()?.Label} ({a.GetType().Name}) =="); Desenhar(sb, a.Raiz, 1); }
            foreach (var d in Dialogos)
            {
                sb.AppendLine($"-- {d.GetType().Name}{(d.Titulo != null ? ": " + d.Titulo : "")} --");
                if (d.Mensagem != null) sb.AppendLine("  " + d.Mensagem.Replace("\n", "\n  "));
                if (d is DatePickerDialog dd) sb.AppendLine($"  date: {dd.DatePicker.DayOfMonth:00}/{dd.DatePicker.Month + 1:00}/{dd.DatePicker.Year}");
                if (d is TimePickerDialog td) sb.AppendLine($"  time: {td.TimePicker.CurrentHour:00}:{td.TimePicker.CurrentMinute:00}");
                if (d is ProgressDialog pd && pd.Estilo == ProgressDialogStyle.Horizontal) sb.AppendLine($"  progress: {pd.Progress}%");
                Desenhar(sb, d.Conteudo, 1);
                if (d.Botoes.Count > 0) sb.AppendLine("  " + string.Join(" ", d.Botoes.Select(b => "[" + b + "]")));
            }
            for (; toastsVistos < Toasts.Count; toastsVistos++) sb.AppendLine("toast: " + Toasts[toastsVistos]);
            return sb.ToString();
        }

        static void Desenhar(StringBuilder sb, View v, int nivel)
        {
            if (v == null || v.Visibility != ViewStates.Visible) return;
            var recuo = new string(' ', nivel * 2);
            var pre = recuo + v.GetType().Name + (v.Id != -1 ? " " + NomeId(v.Id) : "");
            var off = v.Enabled ? "" : " (disabled)";
            switch (v)
            {
                case Spinner s:
                    sb.AppendLine($"{pre}{off} = {s.SelectedItemPosition}");
                    for (int i = 0; i < s.Count; i++) sb.AppendLine($"{recuo}  {(i == s.SelectedItemPosition ? ">" : " ")}{i}: {Linha(s, i)}");
                    break;
                case ListView l:
                    sb.AppendLine($"{pre}{off} ({l.Count} rows)");
                    for (int i = 0; i < l.Count; i++)
                        sb.AppendLine($"{recuo}  {i}: {(l.ChoiceMode == ChoiceMode.Multiple ? (l.Marcado(i) ? "[x] " : "[ ] ") : "")}{Linha(l, i)}");
                    break;
                case CompoundButton c: sb.AppendLine($"{pre} [{(c.Checked ? "x" : " ")}] {c.Text}{off}"); break;
                case EditText e: sb.AppendLine($"{pre}: \"{e.Text}\"{(e.Hint != null ? " (" + e.Hint + ")" : "")}{off}"); break;
                case TextView t: if (v.Id != -1 || t.Text != "") sb.AppendLine($"{pre}: {t.Text}{off}"); break;
                case ViewGroup g:
                    if (v.Id != -1) sb.AppendLine(pre + off);
                    foreach (var f in g.Filhos) Desenhar(sb, f, v.Id != -1 ? nivel + 1 : nivel);
                    break;
                default: if (v.Id != -1) sb.AppendLine(pre + off); break;
            }
        }

        /// <summary>A list row as the texts of its TextViews, from the adapter's GetView.</summary>
        static string Linha(AdapterView a, int i)
        {
            try { return string.Join(" | ", Textos(a.Linha(i))); }
            catch (Exception e) { return "<error: " + e.Message + ">"; }
        }

        static IEnumerable<string> Textos(View v) => v == null || v.Visibility != ViewStates.Visible ? new string[0]
            : v is TextView t ? new[] { t.Text } : (v as ViewGroup)?.Filhos.SelectMany(Textos) ?? new string[0];
    }
}
