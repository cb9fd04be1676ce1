/*
 * Helpers for a deep copy by binary serialization and for generating 13-digit EAN-style barcodes.
 * A barcode is built from a stored counter, the current date and a random number, followed by a
 * check digit.
 */
using Braneza.RecepcaoLeite.Droid.Dados;
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Braneza.RecepcaoLeite.Droid.Util
{
    public class Helper
    {
        public T Clone<T>(T t)
        {
            // The serializable check comes before the null check, so even a null argument of a
            // non-serializable type throws.
            if (!typeof(T).IsSerializable)
                throw new Exception("Objeto não serializavél");

            if (t == null)
                return default(T);

            BinaryFormatter formatter = new BinaryFormatter();
            using (MemoryStream stream = new MemoryStream())
            {
                formatter.Serialize(stream, t);
                stream.Seek(0, 0);
                return (T)formatter.Deserialize(stream);
            }
        }

        public string CriarCodigoBarras()
        {
            var config = new CrudConfiguracoes();
            // The counter runs 1 to 999: at 999 it resets to 0 and is then incremented to 1.
            if (config.ContadorCodigoBarras >= 999)
                config.ContadorCodigoBarras = 0;
            config.ContadorCodigoBarras++;

            var rnd = new Random();
            // The upper bound is exclusive, so rand is 0 to 998.
            var rand = rnd.Next(000, 999);
            // Three counter digits, six date digits and three random digits give 12 digits; for
            // example, counter 5 and rand 42 give "005", then the date, then "042".
            var texto = string.Format("{0:000}{1:ddMMyy}{2:000}", config.ContadorCodigoBarras, DateTime.Now, rand);
            var dv = CalcularDvEAN(texto);
            texto += dv;

            return texto;
        }

        int CalcularDvEAN(string codigo)
        {
            // Only a 12-digit code, or a 13-digit one with its last digit dropped, is accepted;
            // any other length throws.
            var calculo = codigo.Length == 13 ? codigo.Substring(0, codigo.Length - 1) : codigo.Length == 12 ? codigo : null;
            if (string.IsNullOrWhiteSpace(calculo))
                throw new Exception("Não foi possível obter o EAN para calcular o DV.");

            var total = 0;
            for (int i = 0; i < calculo.Length; i++)
            {
                total += int.Parse(calculo[i].ToString()) * int.Parse("131313131313"[i].ToString());
            }
            // For example, a total of 47 gives modulo 7 and dv 3, while a total of 50 gives dv 10,
            // which becomes 0.
            var modulo = total % 10;
            var dv = 10 - modulo;
            if (dv > 9)
                dv = 0;
            return dv;
        }
    }
}
