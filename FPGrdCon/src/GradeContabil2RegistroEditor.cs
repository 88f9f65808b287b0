/*
 * Loads, lists and saves GradeContabil2 records for the company that is open. Its business object
 * is created lazily for the current company and moved to a new company when one is opened. Opening
 * a company also reloads the shared list. Saving happens in two steps: OnGravaRegistros saves each
 * edited record and pairs the result with its original, and OnRegistrosGravados merges those pairs
 * back into the list.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using WK.Windows;
using WK.Windows.Forms;
using WK.Radar;
using WK.Radar.Biz;
using WK.Radar.Objetos;
using WK.Radar.Windows;

using WK.Radar.Folha.Objetos;
using WK.Radar.Folha.Biz;

namespace FPGrdCon
{
    #region GradeContabil2RegistroEditor
    [RegistroType(typeof(GradeContabil2))]
    internal sealed class GradeContabil2RegistroEditor : RadarRegistroEditor
    {
        #region Propriedades
        private GradeContabil2Biz gradeContabil2Biz;
        internal GradeContabil2Biz GradeContabil2Biz
        {
            get
            {
                if (gradeContabil2Biz == null)
                    gradeContabil2Biz = new GradeContabil2Biz(RadarInstance.EmpresaAtual);

                return gradeContabil2Biz;
            }
        }
        #endregion

        #region Construtores
        public GradeContabil2RegistroEditor()
            : base()
        {
            // Handlers are attached only at run time and are detached again in Dispose.
            if (!this.DesignMode)
            {
                RadarInstance.AbriuEmpresa += new EmpresaEventHandler(OnAbriuEmpresa);
                this.GravaRegistros += new RegistroEventHandler(OnGravaRegistros);
                this.RegistrosGravados += new RegistroEventHandler(OnRegistrosGravados);
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                RadarInstance.AbriuEmpresa -= new EmpresaEventHandler(OnAbriuEmpresa);
                this.GravaRegistros -= new RegistroEventHandler(OnGravaRegistros);
                this.RegistrosGravados -= new RegistroEventHandler(OnRegistrosGravados);
            }

            base.Dispose(disposing);
        }
        #endregion

        #region DataSource
        private ArrayList list = new ArrayList();
        private void OnAbriuEmpresa(object sender, EmpresaEventArgs e)
        {
            if (gradeContabil2Biz != null)
                gradeContabil2Biz.Empresa = e.Empresa;

            // Goes through a synchronized wrapper over the same list, so DataSource readers see
            // the reload.
            ArrayList list = ArrayList.Synchronized(this.list);
            list.Clear();

            list.AddRange(this.GradeContabil2Biz.Busca());
        }

        public override object DataSource
        {
            get
            {
                return ArrayList.Synchronized(list);
            }
        }

        private void OnGravaRegistros(object sender, RegistroEventArgs e)
        {
            // Editados and iniciais are read as parallel arrays: element i of each belongs to the
            // same record.
            RegistroCollection novos = new RegistroCollection();

            object[] editados = e.Registros.GetEditados();
            object[] iniciais = e.Registros.GetIniciais();

            for (int i = 0; i < editados.Length; i++)
            {
                GradeContabil2 grade = (GradeContabil2)editados[i];

                // Grava takes the record by ref and may replace it, so the stored version is the
                // one paired with the original.
                GradeContabil2Biz.Grava(ref grade);

                novos.Add(new Registro(iniciais[i], grade));
            }

            e.Registros.Clear();
            e.Registros.AddRange(novos);
        }

        private void OnRegistrosGravados(object sender, RegistroEventArgs e)
        {
            ArrayList list = ArrayList.Synchronized(this.list);

            foreach (Registro r in e.Registros)
            {
                GradeContabil2 grade = (GradeContabil2)r.Inicial;

                // An original with Id 0 was a new record and is appended. Otherwise the original
                // is looked up with IndexOf and replaced in place; if it is not found, it is left
                // out.
                if (grade.Id == 0)
                {
                    list.Add(r.Editado);
                }
                else
                {
                    int i = list.IndexOf(r.Inicial);
                    if (i != -1)
                    {
                        list[i] = r.Editado;
                    }
                }
            }
        }

        #endregion
    }
    #endregion
}
