// Stand-in for Android's Android.App dialogs: plain in-memory objects that Host lists and can answer.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public enum ProgressDialogStyle { Spinner, Horizontal }

    public class Dialog : Java.Lang.Object
    {
        internal readonly Activity Dono;
        internal bool Aberto, Oculto;
        public Dialog(Context context) { Dono = context as Activity; }
        public void SetTitle(string title) => Titulo = title;
        public void SetCancelable(bool flag) => Cancelavel = flag;
        public void Show()
        {
            Host.ChecarUi();
            if (Dono != null && Dono.Destruida) throw new InvalidOperationException("the screen of this dialog is closed");
            Oculto = false;
            if (!Aberto) { Aberto = true; Host.Abertos.Add(this); }
        }
        public void Hide() { Host.ChecarUi(); Oculto = true; }
        public void Dismiss() { Host.ChecarUi(); Aberto = false; Host.Abertos.Remove(this); }

        // What the host reads and does.
        public string Titulo { get; private set; }
        public string Mensagem { get; protected set; }
        /// <summary>The view given to SetView (e.g. a ListView), or null.</summary>
        public View Conteudo { get; protected set; }
        public bool Cancelavel { get; private set; } = true;
        public virtual IReadOnlyList<string> Botoes => new string[0];
        /// <summary>Presses the button with this text (case-insensitive): runs its handler, then dismisses.</summary>
        public virtual void Clicar(string texto) => throw new InvalidOperationException("this dialog has no buttons");
    }

    public class AlertDialog : Dialog
    {
        readonly List<(string texto, EventHandler<DialogClickEventArgs> acao)> botoes = new List<(string, EventHandler<DialogClickEventArgs>)>();
        protected AlertDialog(Context context) : base(context) { }
        public void SetMessage(string message) => Mensagem = message;
        protected void Botao(string texto, EventHandler<DialogClickEventArgs> acao) => botoes.Add((texto, acao));

        public override IReadOnlyList<string> Botoes => botoes.Select(b => b.texto).ToList();
        public override void Clicar(string texto)
        {
            var b = botoes.FirstOrDefault(x => string.Equals(x.texto?.Trim(), texto?.Trim(), StringComparison.OrdinalIgnoreCase));
            if (b.texto == null) throw new InvalidOperationException($"no button \"{texto}\" (buttons: {string.Join(", ", Botoes)})");
            b.acao?.Invoke(this, new DialogClickEventArgs());
            Dismiss();
        }
        /// <summary>Taps row <paramref name="posicao"/> of the ListView in the content view.</summary>
        public void Escolher(int posicao)
        {
            var lista = Host.Primeira<ListView>(Conteudo) ?? throw new InvalidOperationException("this dialog has no list");
            Host.Faixa(posicao, lista.Count);
            lista.PerformItemClick(posicao);
        }

        public class Builder
        {
            readonly AlertDialog d;
            public Builder(Context context) { d = new AlertDialog(context); }
            public Builder SetTitle(string title) { d.SetTitle(title); return this; }
            public Builder SetMessage(string message) { d.SetMessage(message); return this; }
            public Builder SetView(View view) { d.Conteudo = view; return this; }
            public Builder SetCancelable(bool cancelable) { d.SetCancelable(cancelable); return this; }
            /// <summary>
            /// Buttons are kept in call order, so a second SetPositiveButton adds another button;
            /// on Android each call sets the one positive (or negative) button and replaces an
            /// earlier one.
            /// </summary>
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { d.Botao(text, handler); return this; }
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { d.Botao(text, handler); return this; }
            /// <summary>
            /// Returns the same dialog on every call, while Android's Create builds a new dialog
            /// each time.
            /// </summary>
            public AlertDialog Create() => d;
            public AlertDialog Show() { d.Show(); return d; }
        }
    }

    public class ProgressDialog : AlertDialog
    {
        public ProgressDialog(Context context) : base(context) { }
        public ProgressDialogStyle Estilo { get; private set; }
        public void SetProgressStyle(ProgressDialogStyle style) => Estilo = style;
        /// <summary>0..100; may be set from any thread, as on Android.</summary>
        public int Progress { get; set; }
        /// <summary>
        /// The indeterminate argument is ignored here; Android applies it to the progress bar.
        /// </summary>
        public static ProgressDialog Show(Context context, string title, string message, bool indeterminate, bool cancelable)
        {
            var d = new ProgressDialog(context);
            d.SetTitle(title);
            d.SetMessage(message);
            d.SetCancelable(cancelable);
            d.Show();
            return d;
        }
    }

    /// <summary>"OK" calls DateSet with the DatePicker as sender (month zero-based); "Cancelar" just closes.</summary>
    public class DatePickerDialog : AlertDialog
    {
        public DatePickerDialog(Context context, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth) : base(context)
        {
            DatePicker = new DatePicker(context);
            UpdateDate(year, monthOfYear, dayOfMonth);
            Botao("OK", (s, e) => callBack?.Invoke(DatePicker, new DateSetEventArgs()));
            Botao("Cancelar", null);
        }
        public DatePicker DatePicker { get; }
        public void UpdateDate(int year, int month, int dayOfMonth) { DatePicker.Year = year; DatePicker.Month = month; DatePicker.DayOfMonth = dayOfMonth; }

        public class DateSetEventArgs : EventArgs { }
    }

    /// <summary>"OK" calls TimeSet with the TimePicker as sender; "Cancelar" just closes.</summary>
    public class TimePickerDialog : AlertDialog
    {
        /// <summary>
        /// is24HourView is ignored in this stub; Android uses it to pick the clock format shown.
        /// </summary>
        public TimePickerDialog(Context context, EventHandler<TimeSetEventArgs> callBack, int hourOfDay, int minute, bool is24HourView) : base(context)
        {
            TimePicker = new TimePicker(context);
            UpdateTime(hourOfDay, minute);
            Botao("OK", (s, e) => callBack?.Invoke(TimePicker, new TimeSetEventArgs()));
            Botao("Cancelar", null);
        }
        public TimePicker TimePicker { get; }
        public void UpdateTime(int hourOfDay, int minuteOfHour) { TimePicker.CurrentHour = hourOfDay; TimePicker.CurrentMinute = minuteOfHour; }

        public class TimeSetEventArgs : EventArgs { }
    }
}
