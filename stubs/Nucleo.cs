// Stand-in for the framework (WK.*) that the programs are written on, written for this project:
// hours, conversions and helpers of the WK namespace.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace WK
{
    public enum TipoValor { Valor, Percentual }

    public class WKConsistenciaException : Exception
    {
        public WKConsistenciaException(string mensagem) : base(mensagem) { }
    }

    /// <summary>An amount of hours and minutes, written "h:mm".</summary>
    public struct Hora
    {
        public static readonly Hora MinValue = new Hora(0);
        private readonly int minutos;

        public Hora(int minutos) { this.minutos = minutos; }

        public decimal TotalHoras { get { return minutos / 60m; } }

        /// <summary>Reads "h:mm"; a part left empty counts as zero.</summary>
        public static Hora Parse(string texto)
        {
            string[] partes = texto.Trim().Split(':');
            int horas = partes[0].Trim().Length == 0 ? 0 : int.Parse(partes[0]);
            int min = partes.Length < 2 || partes[1].Trim().Length == 0 ? 0 : int.Parse(partes[1]);
            return new Hora(horas * 60 + min);
        }

        public override string ToString()
        {
            return string.Format("{0}:{1:00}", minutos / 60, minutos % 60);
        }
    }

    public static class Conversao
    {
        /// <summary>Numbers, hours and competences are shown and read in pt-BR form.</summary>
        internal static readonly CultureInfo PtBR = new CultureInfo("pt-BR");

        /// <summary>Hours in decimal to hours and minutes: 1,5 is 1:30.</summary>
        public static Hora ParaHora(decimal horas)
        {
            return new Hora((int)Math.Round(horas * 60));
        }

        public static decimal ParaDecimal(Hora hora)
        {
            return hora.TotalHoras;
        }

        /// <summary>Reads a text typed or written in a file as a value of the given type.</summary>
        internal static object Converte(string texto, Type tipo)
        {
            texto = texto.Trim();
            if (tipo == typeof(Hora))
                return Hora.Parse(texto);
            if (tipo.IsEnum)
                return Enum.Parse(tipo, texto);
            if (texto.Length == 0 && tipo.IsValueType)
                return Activator.CreateInstance(tipo);
            return Convert.ChangeType(texto, tipo, PtBR);
        }

        internal static string Texto(object valor)
        {
            return Convert.ToString(valor, PtBR);
        }
    }

    public static class CollectionHelper
    {
        public static List<T> CloneGenericList<T>(IEnumerable<T> lista)
        {
            return new List<T>(lista);
        }
    }

    public static class ReflectionHelper
    {
        /// <summary>The value of the named property, or null where the object has none.</summary>
        public static object GetPropertyValue(object objeto, string propriedade)
        {
            var p = objeto.GetType().GetProperty(propriedade);
            return p == null ? null : p.GetValue(objeto, null);
        }
    }
}
