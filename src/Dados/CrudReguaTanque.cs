/*
 * Keeps the tank measuring rulers (tblReguaTanque) and their millimetre-to-litre rows
 * (tblReguaTanqueItens) in local SQLite, through CrudGeneric. BuscarReguaTanque reads the
 * ReguaTanqueId of a tank. ListarReguaTanque loads that ruler together with its rows. The rows are
 * tied to a ruler by the item column TanqueId, which Salvar fills with the ruler's Id. Salvar only
 * inserts, so replacing the stored set means calling Limpar first.
 */
using System;
using System.Data;
using System.Linq;
using Mono.Data.Sqlite;
using Braneza.RecepcaoLeite.Droid.RecepcaoLeiteService;

namespace Braneza.RecepcaoLeite.Droid.Dados
{
    public class CrudReguaTanque
    {
        /// <summary>
        /// Returns null when the lookup yields no object, otherwise the Id. A NULL ReguaTanqueId,
        /// or a value that is not an int, comes back as 0 rather than null.
        /// </summary>
        public int? BuscarReguaTanque(int idTanqueComunitario)
        {
            var sql = "SELECT ReguaTanqueId FROM Tanque where IdTanque = @IdTanque";

            var valor = CrudGeneric.Instance.ExecutarConsultaLinhaUnica(sql, r => new TblReguaTanque
            {
                Id = r.GetValue(0) as int? ?? 0
            }, new SqliteParameter("IdTanque", idTanqueComunitario));

            if (valor == null)
            {
                return null;
            }

            return valor.Id;
        }

        public void Limpar()
        {
            // Item rows are deleted before their rulers, both statements in one command string.
            CrudGeneric.Instance.ExecutarNonQuery(@"DELETE FROM tblReguaTanqueItens; delete from tblReguaTanque;");
        }

        /// <summary>
        /// Returns null when no ruler has this id. Otherwise it returns the ruler with
        /// TblReguaTanqueItens filled, which is an empty array when the ruler has no rows.
        /// </summary>
        public TblReguaTanque ListarReguaTanque(int reguaTanqueid)
        {
            var sql = "SELECT Id, Marca, Modelo from tblReguaTanque  where id = @id";

            var valor = CrudGeneric.Instance.ExecutarConsultaLinhaUnica(sql,
                reader => new TblReguaTanque
                {
                    Id = reader.GetInt32(0),
                    Marca = reader.GetValue(1) as string,
                    Modelo = reader.GetValue(2) as string
                }, new SqliteParameter("id", reguaTanqueid));

            if (valor != null)
            {
                sql = "SELECT TanqueId, MedicaoMm, MedicaoLitros from tblReguaTanqueItens where TanqueId = @TanqueId";
                // Rows are matched against the ruler's Id, which is what Salvar writes into
                // TanqueId. Each NULL or non-int column value becomes 0.
                var itens = CrudGeneric.Instance.ExecutarConsulta(sql,
                    r => new TblReguaTanqueItens
                    {
                        TanqueId = r.GetValue(0) == DBNull.Value ? 0 : r.GetValue(0) as int? ?? 0,
                        MedicaoMm = r.GetValue(1) == DBNull.Value ? 0 : r.GetValue(1) as int? ?? 0,
                        MedicaoLitros = r.GetValue(2) == DBNull.Value ? 0 : r.GetValue(2) as int? ?? 0
                    },
                    new SqliteParameter("TanqueId", valor.Id));
                valor.TblReguaTanqueItens = itens.ToArray();
            }

            return valor;
        }

        /// <summary>
        /// Inserts each ruler and then its rows, giving every row the ruler's Id as TanqueId. If a
        /// ruler's TblReguaTanqueItens is null, the inner foreach throws NullReferenceException
        /// after that ruler's row is already written.
        /// </summary>
        public void Salvar(TblReguaTanque[] reguaTanques)
        {
            foreach (var tblReguaTanque in reguaTanques)
            {
                var sql = "INSERT INTO  tblReguaTanque (Id, Marca, Modelo) values (@Id, @Marca, @Modelo)";
                CrudGeneric.Instance.ExecutarNonQuery(sql,
                    new SqliteParameter("Id", tblReguaTanque.Id),
                    new SqliteParameter("Marca", tblReguaTanque.Marca),
                    new SqliteParameter("Modelo", tblReguaTanque.Modelo)
                    );

                foreach (var tblReguaTanqueItem in tblReguaTanque.TblReguaTanqueItens)
                {
                    CrudGeneric.Instance.ExecutarNonQuery(
                        "INSERT INTO tblReguaTanqueItens (TanqueId, MedicaoMm, MedicaoLitros) values  (@TanqueId, @MedicaoMm, @MedicaoLitros)",
                        new SqliteParameter("TanqueId", tblReguaTanque.Id),
                        new SqliteParameter("MedicaoMm", tblReguaTanqueItem.MedicaoMm),
                        new SqliteParameter("MedicaoLitros", tblReguaTanqueItem.MedicaoLitros)
                        );
                }
            }
        }
    }



}
