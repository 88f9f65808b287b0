// Stand-in for the framework (WK.*) that the programs are written on, written for this project:
// import and export of records as text files, one record a line, the fields separated by ';'.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace WK.Importacao
{
    public class CampoDisponivelReflection
    {
        /// <param name="propriedade">The property of the record that the field fills; null for a field that the program handles.</param>
        /// <param name="chave">Whether the field is the key of another record, which must exist.</param>
        public CampoDisponivelReflection(ushort codigo, string descricao, string propriedade, bool chave)
        {
            Codigo = codigo;
            Descricao = descricao;
            Propriedade = propriedade;
            Chave = chave;
        }

        public ushort Codigo { get; private set; }
        public string Descricao { get; private set; }
        public string Propriedade { get; private set; }
        public bool Chave { get; private set; }
    }

    public class ImportacaoException : Exception
    {
        public ImportacaoException(string mensagem) : base(mensagem) { }
    }

    public class RegistroImportadoEventArgs : EventArgs
    {
        public RegistroImportadoEventArgs(object registro) { Registro = registro; }
        public object Registro { get; private set; }
    }

    /// <summary>The fields of a file and the types, named in full, of its records and of their Biz.</summary>
    public abstract class ArquivoReflection
    {
        protected ArquivoReflection(CampoDisponivelReflection[] campos, string tipoObjeto, string tipoBiz)
        {
            Campos = campos;
            TipoObjeto = Tipo(tipoObjeto);
            Biz = Activator.CreateInstance(Tipo(tipoBiz));
        }

        protected CampoDisponivelReflection[] Campos { get; private set; }
        protected Type TipoObjeto { get; private set; }
        protected object Biz { get; private set; }

        private static Type Tipo(string nome)
        {
            return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(nome)).First(t => t != null);
        }
    }

    public class ImportacaoReflection : ArquivoReflection
    {
        private int importados;

        public ImportacaoReflection(CampoDisponivelReflection[] camposDisponiveis, string tipoObjeto, string tipoBiz)
            : base(camposDisponiveis, tipoObjeto, tipoBiz) { }

        /// <summary>Makes and saves a record from each line; returns how many went in.</summary>
        public int Importa(string arquivo)
        {
            foreach (string linha in File.ReadAllLines(arquivo).Where(l => l.Trim().Length > 0))
            {
                string[] valores = linha.Split(';');
                object objeto = Activator.CreateInstance(TipoObjeto);
                for (int i = 0; i < Campos.Length; i++)
                    SetValorReflection(objeto, Campos[i], Conversao.Converte(valores[i], GetCampoType(objeto, Campos[i])));

                object[] registro = { objeto };
                Biz.GetType().GetMethods().First(m => m.Name == "Grava" && m.GetParameters().Length == 1).Invoke(Biz, registro);
                OnRegistroImportado(new RegistroImportadoEventArgs(registro[0]));
            }
            return importados;
        }

        protected virtual Type GetCampoType(object objeto, CampoDisponivelReflection campo)
        {
            return objeto.GetType().GetProperty(campo.Propriedade).PropertyType;
        }

        protected virtual void SetValorReflection(object objeto, CampoDisponivelReflection campo, object valor)
        {
            objeto.GetType().GetProperty(campo.Propriedade).SetValue(objeto, valor, null);
        }

        protected virtual void OnRegistroImportado(RegistroImportadoEventArgs e)
        {
            importados++;
        }
    }

    public class ExportacaoReflection : ArquivoReflection
    {
        private IEnumerator registros;
        private string[] linha;

        public ExportacaoReflection(CampoDisponivelReflection[] camposDisponiveis, string tipoObjeto, string tipoBiz)
            : base(camposDisponiveis, tipoObjeto, tipoBiz) { }

        /// <summary>Writes a line for each record; returns how many went out.</summary>
        public int Exporta(string arquivo)
        {
            List<string> linhas = new List<string>();
            for (object registro = PegaProximoRegistro(); registro != null; registro = PegaProximoRegistro())
            {
                linha = new string[Campos.Length];
                foreach (CampoDisponivelReflection campo in Campos)
                {
                    object valor = GetValorReflection(registro, campo);
                    if (campo.Chave && GetChaveObject(campo, valor) == null)
                        throw new ImportacaoException(campo.Descricao + " " + valor + " não existe");
                    SetValorCampo(campo.Codigo, Conversao.Texto(valor));
                }
                linhas.Add(string.Join(";", linha));
            }
            File.WriteAllLines(arquivo, linhas);
            return linhas.Count;
        }

        public virtual void SetValorCampo(ushort codigoCampo, string valor)
        {
            linha[Array.FindIndex(Campos, c => c.Codigo == codigoCampo)] = valor;
        }

        protected virtual object GetValorReflection(object objeto, CampoDisponivelReflection campo)
        {
            return ReflectionHelper.GetPropertyValue(objeto, campo.Propriedade);
        }

        /// <summary>The next of the Biz's records, null after the last.</summary>
        protected virtual object PegaProximoRegistro()
        {
            if (registros == null)
                registros = ((IEnumerable)Biz.GetType().GetMethod("Busca", Type.EmptyTypes).Invoke(Biz, null)).GetEnumerator();
            return registros.MoveNext() ? registros.Current : null;
        }

        /// <summary>The record that a key field names; a field with no reader of its own names none.</summary>
        protected virtual object GetChaveObject(CampoDisponivelReflection campo, object chave)
        {
            return null;
        }
    }
}
