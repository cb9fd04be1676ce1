/*
 * Builds a web service proxy whose URL points to port 9000 on the given server name, or on the
 * configured server name when none is passed.
 */
using Braneza.RecepcaoLeite.Droid.Dados;
using Braneza.RecepcaoLeite.Droid.RecepcaoLeiteService;

namespace Braneza.RecepcaoLeite.Droid.Util
{
    public class RecepcaoLeiteServiceCreator
    {
        public static RecepcaoLeiteService.RecepcaoLeiteService Create(string serverName = "")
        {
            var crudConfiguracoes = new CrudConfiguracoes();
            // Null or empty falls back to the stored name, but a whitespace-only name is used as
            // given.
            var localServerName = string.IsNullOrEmpty(serverName) ? crudConfiguracoes.NomeServidor : serverName;
            return new RecepcaoLeiteService.RecepcaoLeiteService
            {
                Url = "http://" + localServerName + ":9000/Braneza/RecepcaoLeiteService"
            };
        }
    }
}
