/*
 * Replaces the device's local data with a fresh download from the milk reception web service for
 * one branch and a set of routes. Importar opens a transaction on the shared CrudGeneric instance,
 * wipes local tables through Limpar, then loads reference data. After that it walks each route's
 * items, together with their associated producers, writing producers, properties, route items and
 * tanks. The small static helpers each create one Crud object and make one call on it.
 */
using Android.App;
using Braneza.RecepcaoLeite.Droid.Dados;
using Braneza.RecepcaoLeite.Droid.RecepcaoLeiteService;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Braneza.RecepcaoLeite.Droid.Util
{
    public static class Importacao
    {
        public static void Importar(string filial, List<Rota> rotas, RecepcaoLeiteService.RecepcaoLeiteService proxy)
        {
            try
            {
                // Limpar runs inside the transaction, so a rollback reverts the deletes together
                // with the inserts.
                CrudGeneric.Instance.BeginTransaction();
                Limpar();

                // Reference tables are filled before the per-route loop, which then inserts the
                // dependent producer, property and tank rows.
                ImportarReguaTanque(proxy);
                ImportarRota(rotas);
                ImportarFiliais(proxy);
                ImportarProduto(proxy.ListarProdutos(null));
                ImportarConfiguracaoPadrao(proxy);
                ImportarMotivoNaoColeta(proxy);
                ImportarControleDeQualidadeLeiteRecepcao(proxy);

                // Conventional routes for the branch are fetched only when at least one chosen
                // route is of type Resfriado.
                if (rotas.Any(t => t.Tipo == ERota.Resfriado))
                    ImportarRotasConvencionaisParaSelecao(proxy, filial);

                foreach (var rota in rotas)
                {
                    // Items are requested per route using its type and code plus the branch; the
                    // true flag and null are passed through unchanged.
                    foreach (var item in proxy.ListarRotaLeiteItens(rota.Tipo, true, filial, rota.Codigo, null))
                    {
                        // The same item object is handed to the producer, property, route-item and
                        // own-tank importers, each of which stores its part.
                        ImportarProdutor(item);
                        ImportarPropriedade(item);
                        ImportarRotaItens(item);
                        ImportarTanqueProprio(item);

                        // Associated producers are looked up by the item's IdNumero, and each gets
                        // its own property and producer rows.
                        foreach (var associados in proxy.ListarProdutoresAssociados(item.IdNumero, null))
                        {
                            ImportarPropriedade(associados);
                            ImportarProdutor(associados);
                            // The associate's tank row is linked to the route item that owns it.
                            ImportarTanqueAssociado(item, associados);
                        }
                    }
                }

                CrudGeneric.Instance.CommitTransaction();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("erro: " + ex.Message);
                CrudGeneric.Instance.RollbackTransaction();
                // A bare throw keeps the original stack trace after the rollback.
                throw;
            }
        }

        public static void ImportarConfiguracaoPadrao(RecepcaoLeiteService.RecepcaoLeiteService proxy)
        {
            // Only three default values are copied, assigned through CrudConfiguracoes properties;
            // nothing is returned.
            var configPadrao = proxy.BuscarConfiguracaoPadrao();
            CrudConfiguracoes config = new CrudConfiguracoes();
            config.DiasLimiteColetaLeiteMaximo = configPadrao.DiasLimiteColetaLeiteMaximo;
            config.DiasLimiteColetaLeiteMinimo = configPadrao.DiasLimiteColetaLeiteMinimo;
            config.InformarReguaObrigatorio = configPadrao.InformarReguaObrigatorio;
        }

        public static void ImportarFiliais(RecepcaoLeiteService.RecepcaoLeiteService proxy)
        {
            var filiais = proxy.ListarFiliais(null);
            CrudFilial crudFilial = new CrudFilial();
            crudFilial.Insert(filiais);
        }

        public static void ImportarControleDeQualidadeLeiteRecepcao(RecepcaoLeiteService.RecepcaoLeiteService proxy)
        {
            var controleQualidade = proxy.BuscarControleDeQualidadeLeiteRecepcao(null);
            CrudControleQualidadeRecepcao crud = new CrudControleQualidadeRecepcao();
            crud.Insert(controleQualidade);
        }

        public static void ImportarMotivoNaoColeta(RecepcaoLeiteService.RecepcaoLeiteService proxy)
        {
            var motivoNaoColeta = proxy.ListaMotivoNaoColeta();
            CrudMotivoNaoColeta crudMotivoNaoColeta = new CrudMotivoNaoColeta();
            crudMotivoNaoColeta.Inserir(motivoNaoColeta.ToList());
        }

        public static void ImportarReguaTanque(RecepcaoLeiteService.RecepcaoLeiteService proxy)
        {
            var tanques = proxy.ListarReguaTanque();
            CrudReguaTanque crudReguaTanque = new CrudReguaTanque();
            crudReguaTanque.Salvar(tanques);
        }

        /// <summary>
        /// Clears collections, tanks, route items, properties, producers, routes, products,
        /// conventional routes, branches, tank rulers and non-collection reasons. It also resets
        /// the freight status.
        /// </summary>
        public static void Limpar()
        {
            CrudColeta crudColeta = new CrudColeta();
            crudColeta.Limpar();

            CrudTanque crudTanque = new CrudTanque();
            crudTanque.Limpar();

            CrudRotaItens crudRotaItens = new CrudRotaItens();
            crudRotaItens.Limpar();

            CrudPropriedade crudPropriedade = new CrudPropriedade();
            crudPropriedade.Limpar();

            CrudProdutor crudProdutor = new CrudProdutor();
            crudProdutor.Limpar();

            CrudRota crudRota = new CrudRota();
            crudRota.Limpar();

            CrudProduto crudProduto = new CrudProduto();
            crudProduto.Limpar();

            CrudRotasConvencionais crudRotasConvencionais = new CrudRotasConvencionais();
            crudRotasConvencionais.Limpar();

            var cf = new CrudConfiguracoes();
            // The freight status is set back to not started so a new import begins from a fresh
            // state.
            cf.SituacaoFrete = ESituacaoFrete.FreteNaoIniciado;

            CrudFilial crudFilial = new CrudFilial();
            crudFilial.Limpar();

            CrudReguaTanque crudReguaTanque = new CrudReguaTanque();
            crudReguaTanque.Limpar();

            CrudMotivoNaoColeta crudMotivoNaoColeta = new CrudMotivoNaoColeta();
            crudMotivoNaoColeta.Limpar();
        }

        static void ImportarProduto(Produto[] produtos)
        {
            CrudProduto crudProduto = new CrudProduto();
            crudProduto.Inserir(produtos);
        }

        static void ImportarProdutor(Produtor produtor)
        {
            CrudProdutor crudProdutor = new CrudProdutor();
            crudProdutor.Inserir(produtor);
        }

        static void ImportarPropriedade(Produtor propriedade)
        {
            CrudPropriedade crudPropriedade = new CrudPropriedade();
            crudPropriedade.Inserir(propriedade);
        }

        static void ImportarRota(IEnumerable<Rota> rotas)
        {
            CrudRota crudRota = new CrudRota();
            crudRota.Inserir(rotas);
        }

        static void ImportarRotaItens(RotaItens item)
        {
            CrudRotaItens crudRotaItens = new CrudRotaItens();
            crudRotaItens.Inserir(item);
        }

        static void ImportarRotasConvencionaisParaSelecao(RecepcaoLeiteService.RecepcaoLeiteService proxy, string filial)
        {
            var rotasConvencionais = proxy.ListarRotasConvencionais(filial, null);
            CrudRotasConvencionais crud = new CrudRotasConvencionais();
            crud.Inserir(rotasConvencionais);
        }

        /// <summary>
        /// Writes a tank row connecting a route item to one of its associated producers.
        /// </summary>
        static void ImportarTanqueAssociado(RotaItens item, Produtor associados)
        {
            CrudTanque crudTanque = new CrudTanque();
            crudTanque.InserirTanqueAssociado(item, associados);
        }

        static void ImportarTanqueProprio(RotaItens item)
        {
            CrudTanque crudTanque = new CrudTanque();
            crudTanque.InserirProprioTanque(item);
        }
    }
}
