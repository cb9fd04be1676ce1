/*
 * Prints tickets on the configured printer through a connection that is opened on first use and
 * reused until Dispose. Print opens the connection from the stored connection type and printer
 * address, then sends the data through a PrinterFactory chosen by the configured printer type.
 * ImprimirTicket repeats the ticket body once per configured copy and adds a timestamp footer and
 * an optional Code 39 barcode.
 */
using Braneza.RecepcaoLeite.Droid.Dados;
using Braneza.RecepcaoLeite.Droid.Printer;
using System;

namespace Braneza.RecepcaoLeite.Droid.Util
{
    public class PrinterHelper : IDisposable
    {
        PrintConnection _printerConnection;
        public void Dispose()
        {
            _printerConnection?.Dispose();
            _printerConnection = null;
        }

        void CreateConnection()
        {
            try
            {
                // An open connection is reused, so repeated prints do not reconnect.
                if (_printerConnection != null)
                    return;

                var config = new CrudConfiguracoes();
                _printerConnection = new PrintConnection(new PrinterConnectionData(config.TipoConexaoImpressora, config.MacImpressora));
                _printerConnection.Open();
            }
            catch
            {
                // A failed open is disposed and cleared so the next call retries from scratch.
                _printerConnection?.Dispose();
                _printerConnection = null;
                throw;
            }
        }

        public void Print(params DataToPrint[] dataToPrintList)
        {
            CreateConnection();

            var config = new CrudConfiguracoes();
            var printerFactory = new PrinterFactory(config.TipoImpressora);
            printerFactory.Print(_printerConnection, dataToPrintList);
        }

        public void ImprimirTicket(string texto, string codeBar)
        {
            if (string.IsNullOrWhiteSpace(texto))
                return;

            var crudConfiguracoes = new CrudConfiguracoes();
            if (!crudConfiguracoes.UtilizaImpressora)
                return;

            // The trailing newline makes each copy start on its own line.
            if (!texto.EndsWith("\n"))
                texto += "\n";

            var textoTmp = texto;
            texto = string.Empty;
            // For example, two copies repeat the body twice; zero or a negative count leaves the
            // body empty, but the footer is still printed.
            for (int i = 0; i < crudConfiguracoes.NumeroViasTicket; i++)
            {
                texto += textoTmp;
            }

            var footer = string.Format("Impresso em:{0:dd/MM/yy HH:mm}\n", DateTime.Now);
            footer += "************************\n\n";
            // The barcode is printed only when one is given and the settings enable it; it and the
            // footer come once, after all copies.
            if (!string.IsNullOrWhiteSpace(codeBar) && crudConfiguracoes.ImprimirCodigoBarrasTicket)
            {
                Print(new DataToPrint(texto, FontSize.Normal),
                                         new DataToPrint(codeBar, FontSize.Normal) { CodeBar = true, CodeBarType = CodeBarType.Code39 },
                                         new DataToPrint(footer, FontSize.Normal));
            }
            else
            {
                Print(new DataToPrint(texto, FontSize.Normal),
                                         new DataToPrint(footer, FontSize.Normal));
            }
        }
    }
}
