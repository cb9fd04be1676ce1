/*
 * Extension method on a title string that shows a cancelable dialog listing the given items,
 * passes the tapped item to an optional success callback and runs an optional cancel callback from
 * the "Cancelar" button.
 */
using Android.App;
using Android.Widget;
using System.Collections.Generic;
using Android.Content;
using Android.Views;

namespace Braneza.RecepcaoLeite.Droid.Extender
{
    public static class AlertDialogExtensions
    {
        public static void ShowPicker<T>(this string title, string message, Activity context, List<T> items, System.Action<T> successAction = null, System.Action cancelAction = null)
        {
            var listView = new ListView(context);
            listView.ChoiceMode = ChoiceMode.Single;
            // The adapter is built over the same list passed in, so an item's position in the list
            // view matches its index in items.
            listView.Adapter = new ArrayAdapter(context, Android.Resource.Layout.SimpleListItem1, items);

            var dialog = new AlertDialog.Builder(context);
            dialog.SetTitle(title);
            if (!string.IsNullOrWhiteSpace(message))
                dialog.SetMessage(message);

            dialog.SetView(listView);
            // Dismissing with back or an outside tap closes the dialog without invoking
            // cancelAction, which only the negative button triggers.
            dialog.SetCancelable(true);
            dialog.SetNegativeButton("Cancelar", (object sender, DialogClickEventArgs args) =>
            {
                cancelAction?.Invoke();
            });
            // Show returns the created dialog, which the item click handler needs to close itself
            // before reporting the choice.
            var dialogCreated = dialog.Show();

            listView.ItemClick += new System.EventHandler<Android.Widget.AdapterView.ItemClickEventArgs>((object sender, Android.Widget.AdapterView.ItemClickEventArgs args) =>
            {
                dialogCreated.Dismiss();
                var item = items[args.Position];
                successAction?.Invoke(item);
            });
        }
    }
}
