/*
 * Keeps the list of reasons for not collecting in taColetaLeiteMotivoNaoColeta. Inserir copies
 * service objects into the table, Listar reads them back as the MotivoNaoColeta class declared
 * here, and Limpar empties the table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Mono.Data.Sqlite;
using Braneza.RecepcaoLeite.Droid.RecepcaoLeiteService;

namespace Braneza.RecepcaoLeite.Droid.Dados
{
    public class CrudMotivoNaoColeta
    {
        public List<MotivoNaoColeta> Listar()
        {
            // Inside this namespace, MotivoNaoColeta resolves to the class declared below. It is
            // not the service type of the same name that Inserir takes.
            return CrudGeneric.Instance.ExecutarConsulta("select codigo, descricao from taColetaLeiteMotivoNaoColeta", (r) =>
            new MotivoNaoColeta()
            {
                Codigo = r.GetInt32(0),
                Descricao = r.GetString(1),
            });
        }

        public void Limpar()
        {
            CrudGeneric.Instance.ExecutarNonQuery("delete from taColetaLeiteMotivoNaoColeta");
        }

        public void Inserir(List<Braneza.RecepcaoLeite.Droid.RecepcaoLeiteService.MotivoNaoColeta> motivos)
        {
            foreach (var item in motivos)
            {
                // INSERT OR REPLACE overwrites a row that conflicts on a unique key instead of
                // failing. Each item is a separate command, so outside a transaction a failure
                // partway through keeps the items already stored.
                CrudGeneric.Instance.ExecutarNonQuery("INSERT OR REPLACE INTO taColetaLeiteMotivoNaoColeta (codigo, Descricao) values (@codigo, @Descricao)",
                    new SqliteParameter("codigo", item.Codigo),
                    new SqliteParameter("Descricao", item.Descricao));
            }
        }
    }

    public class MotivoNaoColeta
    {
        public int Codigo { get; set; }
        public String Descricao { get; set; }

        /// <summary>
        /// ToString yields only the description, so any display that converts the object to text
        /// shows just that.
        /// </summary>
        public override string ToString()
        {
            return this.Descricao;
        }
    }
}
