/*
 * Reads and writes producers. Buscar resolves which producer and property own a given tank, and
 * Inserir and Limpar maintain the Produtor table. ProdutoresSemRotaConv walks routes, route items
 * and associated tanks to list producers that have no conventional route entry. All access goes
 * through the shared CrudGeneric instance and the other Crud classes.
 */
using Mono.Data.Sqlite;
using Braneza.RecepcaoLeite.Droid.RecepcaoLeiteService;
using System;
using System.Collections.Generic;
using System.Text;

namespace Braneza.RecepcaoLeite.Droid.Dados
{
    public class CrudProdutor
    {
        public Produtor Buscar(int idTanque)
        {
            // The tank's route item leads to the responsible property and its producer. When
            // Tanque.IdAssociado names an existing property, COALESCE takes that associate's
            // producer and property data column by column instead. If IdAssociado is null, both
            // left joins find nothing and every column falls back to the responsible producer. A
            // tank without a matching route item, property or producer yields no row, and the
            // method returns null.
            return CrudGeneric.Instance.ExecutarConsultaLinhaUnica<Produtor>(@"SELECT 
                    COALESCE(AssProdutor.IdNumero, Produtor.IdNumero) AS IdNumero, 
                    COALESCE(AssProdutor.RazaoSocial, Produtor.RazaoSocial) AS RazaoSocial, 
                    COALESCE(AssProdutor.Matricula, Produtor.Matricula) AS Matricula, 
                    COALESCE(AssPropriedade.Sequencial, Propriedade.Sequencial) AS Sequencial, 
                    COALESCE(AssPropriedade.Descricao, Propriedade.Descricao) AS Descricao, 
                    Tanque.PontoDeColeta
                FROM Tanque 
                    INNER JOIN RotaItens ON RotaItens.IdRotaItens = Tanque.IdRotaItens
                    INNER JOIN Propriedade ON Propriedade.IdPropriedade = RotaItens.IdResponsavelTanque
                    INNER JOIN Produtor ON Produtor.idNumero = Propriedade.IdNumero
                    LEFT OUTER JOIN Propriedade AS AssPropriedade ON AssPropriedade.IdPropriedade = Tanque.IdAssociado
                    LEFT OUTER JOIN Produtor AS AssProdutor ON AssProdutor.IdNumero = AssPropriedade.IdNumero
                WHERE 
                    Tanque.IdTanque = @idTanque", (r) =>
            new Produtor()
            {
                IdNumero = r.GetString(0),
                NomeRazaoSocial = r.GetString(1),
                Matricula = r.GetString(2),
                PropriedadeSequencial = r.GetInt32(3),
                PropriedadeDescricao = r.GetString(4),
                PontoDeColeta = r.GetInt32(5),
            },
            new SqliteParameter("@idTanque", idTanque));
        }

        public void Inserir(Produtor produtor)
        {
            // INSERT OR REPLACE is keyed on IdNumero, so inserting a producer that is already
            // stored overwrites its name and registration.
            CrudGeneric.Instance.ExecutarNonQuery(@"INSERT OR REPLACE INTO Produtor 
                    (IdNumero, RazaoSocial, Matricula) 
                VALUES
                    (@IdNumero, @RazaoSocial, @Matricula)",
                   new SqliteParameter("@IdNumero", produtor.IdNumero),
                   new SqliteParameter("@RazaoSocial", produtor.NomeRazaoSocial),
                   new SqliteParameter("@Matricula", produtor.Matricula));
        }

        public void Limpar()
        {
            CrudGeneric.Instance.ExecutarNonQuery("DELETE FROM Produtor");
        }

        /// <summary>
        /// Checks every route, every route item whose tank has an associate, and every associated
        /// producer of that tank. It adds "IdNumero - NomeRazaoSocial" whenever
        /// CrudRotasConvencionais.Listar returns no row for that producer. Nothing is deduplicated,
        /// so a producer reached more than once is added each time. Every lookup is a separate
        /// database call.
        /// </summary>
        public IList<String> ProdutoresSemRotaConv()
        {
            List<String> listaProdutoresSemRota = new List<string>();
            CrudTanque crudTanque = new CrudTanque();
            CrudRota crudRota = new CrudRota();
            CrudRotaItens crudRotaItens = new CrudRotaItens();
            CrudRotasConvencionais crudRotaConvencionais = new CrudRotasConvencionais();

            List<Braneza.RecepcaoLeite.Droid.RecepcaoLeiteService.Rota> listRota = crudRota.ListarRota();
            foreach (var rota in listRota)
            {
                List<Braneza.RecepcaoLeite.Droid.RecepcaoLeiteService.RotaItens> listRotaItens = crudRotaItens.Listar(rota.IdRota);


                foreach (var rotaItens in listRotaItens)
                {
                    if (crudTanque.ExisteTanqueAssociado(rotaItens.IdTanque))
                    {
                        List<RotaItens> listRotaItensAssociados = crudTanque.ListarProdutoresAssociado(rotaItens.IdTanque);
                        foreach (var itemProdutor in listRotaItensAssociados)
                        {
                            if (crudRotaConvencionais.Listar(itemProdutor.IdNumero, null).Count == 0)
                            {
                                listaProdutoresSemRota.Add(itemProdutor.IdNumero + " - " + itemProdutor.NomeRazaoSocial);
                            }
                        }
                    }
                }
            }
            return listaProdutoresSemRota;
        }
    }
}
