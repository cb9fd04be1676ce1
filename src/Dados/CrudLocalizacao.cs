/*
 * Stores device location samples in tblLocalizacaoDispositivo through the shared CrudGeneric
 * instance, reads them all back as Localizacao objects, and deletes them all. Each call opens and
 * closes the connection unless a CrudGeneric transaction is pending.
 */
using Android.Locations;
using Android.OS;
using Mono.Data.Sqlite;
using Braneza.RecepcaoLeite.Droid.RecepcaoLeiteService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Braneza.RecepcaoLeite.Droid.Dados
{
    public class CrudLocalizacao
    {
        /// <summary>
        /// A null location is ignored. Otherwise the row records the coordinates, Build.Serial as
        /// the equipment id, and the device's local time at insertion rather than the time of the
        /// location fix.
        /// </summary>
        public void Insert(Location location)
        {
            if (location == null)
                return;

            string serial = Build.Serial;

            CrudGeneric.Instance.ExecutarNonQuery("INSERT INTO tblLocalizacaoDispositivo (Latitude, Longitude, DataHora, IdEquipamento) VALUES (@Latitude, @Longitude, @DataHora, @IdEquipamento)", new SqliteParameter("Latitude", location.Latitude), new SqliteParameter("Longitude", location.Longitude), new SqliteParameter("DataHora", DateTime.Now), new SqliteParameter("IdEquipamento", serial));
        }

        public List<Localizacao> Listar()
        {
            // The column order in the SELECT matches the ordinal reads below; reordering one
            // requires reordering the other.
            return CrudGeneric.Instance.ExecutarConsulta<Localizacao>("SELECT Latitude, Longitude, DataHora, IdEquipamento FROM tblLocalizacaoDispositivo", (r) => new Localizacao()
            {
                Latitude = r.GetDouble(0),
                Longitude = r.GetDouble(1),
                DataHora = r.GetDateTime(2),
                IdEquipamento = r.GetString(3)
            });
        }

        public void Limpar()
        {
            CrudGeneric.Instance.ExecutarNonQuery("delete from tblLocalizacaoDispositivo");
        }
    }
}
