/*
 * Keeps the route list in the local Rota table, through CrudGeneric. Inserir builds each row's
 * IdRota by joining the route type's name with its code, and stores the type as its enum name.
 * Buscar and ListarRota turn that name back into ERota with Enum.Parse. Limpar empties the table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Mono.Data.Sqlite;
using Braneza.RecepcaoLeite.Droid.RecepcaoLeiteService;

namespace Braneza.RecepcaoLeite.Droid.Dados
{
    public class CrudRota
    {
        /// <summary>
        /// Looks up by Codigo alone, so routes of different types that share a code all match the
        /// filter. Enum.Parse throws ArgumentException if the stored Tipo text is not an ERota
        /// name.
        /// </summary>
        public Rota Buscar(string codigoRota)
        {
            var sql = @"SELECT
                    IdRota, Codigo, Nome, Tipo
                FROM Rota
				Where Codigo=@Codigo";

            return CrudGeneric.Instance.ExecutarConsultaLinhaUnica(sql,
                r => new Rota
                {
                    IdRota = r.GetString(0),
                    Codigo = r.GetString(1),
                    Nome = r.GetString(2),
                    Tipo = (ERota)Enum.Parse(typeof(ERota), r.GetString(3))
                }, new SqliteParameter("Codigo", codigoRota)
                );

        }

        public void Inserir(IEnumerable<Rota> rotas)
        {
            foreach (var rota in rotas)
            {
                CrudGeneric.Instance.ExecutarNonQuery(
                    @"INSERT INTO ROTA
                        (IdRota, Codigo, Nome, Tipo)
                    VALUES
                        (@IdRota, @Codigo, @Nome, @Tipo)",
                    new SqliteParameter("@IdRota", rota.Tipo.ToString() + rota.Codigo),
                    new SqliteParameter("@Codigo", rota.Codigo),
                    new SqliteParameter("@Nome", rota.Nome),
                    new SqliteParameter("@Tipo", rota.Tipo.ToString()));
            }
        }

        public void Limpar()
        {
            CrudGeneric.Instance.ExecutarNonQuery(@"DELETE FROM Rota");
        }

        public List<Rota> ListarRota()
        {
            const string sql = @"SELECT
                    IdRota, Codigo, Nome, Tipo
                FROM Rota";

            return CrudGeneric.Instance.ExecutarConsulta(sql,
                r => new Rota
                {
                    IdRota = r.GetString(0),
                    Codigo = r.GetString(1),
                    Nome = r.GetString(2),
                    Tipo = (ERota)Enum.Parse(typeof(ERota), r.GetString(3))
                });
        }
    }
}
