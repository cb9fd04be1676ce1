/*
 * Shows an AlertDialog with a title, a message and either an OK button or Sim/Não buttons, and
 * reports the pressed button to an optional callback. The static Show overloads are the only entry
 * points. The private constructor stores the callback, then adds the buttons through SetButton and
 * shows the dialog. Each button's click handler reads the stored callback and invokes it with the
 * matching MessageBoxButtonPress.
 */
using System;
using Android.App;
using Android.Content;
using Java.Lang;

namespace Braneza.RecepcaoLeite.Droid.Util
{
    public class MessageBox
    {
        MessageBox(Context context, string titulo, string mensagem, MessageBoxButton button, Action<MessageBoxButtonPress> action, bool wait)
        {
            ActionDialog = action;

            AlertDialog.Builder builder = new AlertDialog.Builder(context);
            builder.SetTitle(titulo);
            builder.SetMessage(mensagem);
            SetButton(builder, button);

            // The builder is configured fully before Create, because the dialog takes its title,
            // message and buttons from it.
            using (AlertDialog alert = builder.Create())
            {
                alert.Show();
                if (wait)
                    alert.Wait();
            }
        }

        /// <summary>
        /// A null callback is allowed: every click handler uses a null-conditional invoke.
        /// </summary>
        Action<MessageBoxButtonPress> ActionDialog { get; set; }

        public static void Show(Context context, string titulo, string mensagem, bool wait = false)
        {
            // This overload always shows a single OK button with no callback.
            new MessageBox(context, titulo, mensagem, MessageBoxButton.Ok, null, wait);
        }

        public static void Show(Context context, string titulo, string mensagem, MessageBoxButton button, Action<MessageBoxButtonPress> action, bool wait = false)
        {
            new MessageBox(context, titulo, mensagem, button, action, wait);
        }

        void SetButton(AlertDialog.Builder dialog, MessageBoxButton button)
        {
            // The two checks are exclusive; a button value other than Ok or SimNao leaves the
            // dialog without buttons.
            if (button == MessageBoxButton.Ok)
                dialog.SetPositiveButton("OK", new EventHandler<DialogClickEventArgs>((c, d) =>
                {
                    ActionDialog?.Invoke(MessageBoxButtonPress.Ok);
                }));

            if (button == MessageBoxButton.SimNao)
            {
                dialog.SetPositiveButton("Sim", new EventHandler<DialogClickEventArgs>((c, d) =>
                {
                    ActionDialog?.Invoke(MessageBoxButtonPress.Sim);
                }));

                dialog.SetNegativeButton("Não", new EventHandler<DialogClickEventArgs>((c, d) =>
                {
                    ActionDialog?.Invoke(MessageBoxButtonPress.Nao);
                }));
            }
        }
    }
}
