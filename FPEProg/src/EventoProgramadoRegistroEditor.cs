/*
 * Grid editor for EventoProgramado records. It keeps a private list that Busca fills from
 * EventoProgramadoBiz, and the grid reads it through DataSource. Saving and deletion go through
 * handlers that are attached to the base class's record events. The save and delete handlers call
 * EventoProgramadoBiz. The saved and deleted handlers then mirror each result into the list and
 * bump the form's counters. The Biz objects are created lazily against the current company and
 * re-pointed when another company opens, which also drops the event and daily-hours caches.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using WK.Windows;
using WK.Windows.Forms;
using WK.Radar;
using WK.Radar.Biz;
using WK.Radar.Windows;
using WK.Radar.Folha.Objetos;
using WK.Radar.Folha.Biz;
using Syncfusion.Windows.Forms.Grid;

namespace FPEProg
{
    [RegistroType(typeof(EventoProgramado))]
    public class EventoProgramadoRegistroEditor : RadarRegistroEditor
    {
        private bool editandoFunc = false;
        private EventoProgramadoFiltro filtro = null;
        /// <summary>
        /// Created only outside design mode. Every later access in this class goes through an
        /// ArrayList.Synchronized wrapper over this same instance, so changes through any wrapper
        /// are seen by all of them.
        /// </summary>
        private ArrayList list = null;
        private EventoProgramadoBiz eventoProgBiz = null;
        private EventoBiz eventoBiz = null;
        private TabelaEventoBiz tabEventoBiz = null;
        private RegraBiz regraBiz = null;
        private FilialFolhaBiz filialFolhaBiz = null;
        private SaldoHorasBiz saldoHorasBiz = null;
        /// <summary>
        /// Loaded in full on first LeEvento call after a company opens, so events added later stay
        /// invisible until a company is opened again.
        /// </summary>
        private Dictionary<ushort, EventoSistema> cacheEventos = null;
        /// <summary>
        /// Per-employee, per-date cache of daily hours; one service query per distinct pair, dropped
        /// when a company opens.
        /// </summary>
        private Dictionary<uint, Dictionary<DateTime, decimal>> horasDiaFunc = null;

        /// <summary>
        /// Each Biz property follows the same pattern: it is built on first read with
        /// RadarInstance.EmpresaAtual and then reused. OnAbriuEmpresa updates the ones already
        /// built.
        /// </summary>
        public EventoProgramadoBiz EventoProgramadoBiz
        {
            get
            {
                if (eventoProgBiz == null)
                    eventoProgBiz = new EventoProgramadoBiz(RadarInstance.EmpresaAtual);
                return eventoProgBiz;
            }
        }
        public EventoBiz EventoBiz
        {
            get
            {
                if (eventoBiz == null)
                    eventoBiz = new EventoBiz(RadarInstance.EmpresaAtual);
                return eventoBiz;
            }
        }
        public TabelaEventoBiz TabelaEventoBiz
        {
            get
            {
                if (tabEventoBiz == null)
                    tabEventoBiz = new TabelaEventoBiz(RadarInstance.EmpresaAtual);
                return tabEventoBiz;
            }
        }
        public RegraBiz RegraBiz
        {
            get
            {
                if (regraBiz == null)
                    regraBiz = new RegraBiz(RadarInstance.EmpresaAtual);
                return regraBiz;
            }
        }
        public FilialFolhaBiz FilialFolhaBiz
        {
            get
            {
                if (filialFolhaBiz == null)
                    filialFolhaBiz = new FilialFolhaBiz(RadarInstance.EmpresaAtual);
                return filialFolhaBiz;
            }
        }
        public SaldoHorasBiz SaldoHorasBiz
        {
            get
            {
                if (saldoHorasBiz == null)
                    saldoHorasBiz = new SaldoHorasBiz(RadarInstance.EmpresaAtual);
                return saldoHorasBiz;
            }
        }

        public override object DataSource
        {
            get
            {
                // Returns a fresh synchronized wrapper on each read, but the wrapper is over the
                // same list that Busca, LimpaLista and the handlers change, so the grid sees their
                // updates.
                return ArrayList.Synchronized(this.list);
            }
        }
        public bool EditandoFunc
        {
            get
            {
                return this.editandoFunc;
            }
            set
            {
                this.editandoFunc = value;
            }
        }
        
        /// <summary>
        /// Returns null for an id that is not in the cache instead of throwing. The first call
        /// after construction or after a company opens loads every event that Busca returns for an
        /// EventoFiltro with no fields set.
        /// </summary>
        public EventoSistema LeEvento(ushort id)
        {
            if (cacheEventos == null)
            {
                cacheEventos = new Dictionary<ushort, EventoSistema>();
                
                EventoFiltro filtro = new EventoFiltro();
                EventoSistema[] eventos = EventoBiz.Busca(filtro);
                
                foreach (EventoSistema evento in eventos)
                {
                    // Dictionary.Add throws ArgumentException on a repeated key, so Busca must not
                    // return two events with the same Id.
                    cacheEventos.Add(evento.Id, evento);
                }
            }
            if (cacheEventos.ContainsKey(id))
                return cacheEventos[id];
            else
                return null;
        }
        /// <summary>
        /// Keys are the exact DateTime values, time part included. Two calls for employee 5 on the
        /// same date query BuscaHorasDiaMensalista once and then return the stored value. Two
        /// DateTime values for the same day that differ in time are cached as separate entries.
        /// </summary>
        public decimal GetHorasDia(uint idFuncionario, DateTime dataInicial)
        {
            if (horasDiaFunc == null)
                horasDiaFunc = new Dictionary<uint, Dictionary<DateTime, decimal>>();

            if (!horasDiaFunc.ContainsKey(idFuncionario))
                horasDiaFunc.Add(idFuncionario, new Dictionary<DateTime, decimal>());

            if (!horasDiaFunc[idFuncionario].ContainsKey(dataInicial))
                horasDiaFunc[idFuncionario].Add(dataInicial, SaldoHorasBiz.BuscaHorasDiaMensalista(idFuncionario, dataInicial));

            return horasDiaFunc[idFuncionario][dataInicial];
        }

        /// <summary>
        /// Handlers are attached only at run time. Dispose detaches them with new delegate
        /// instances, which works because delegate removal matches on target and method.
        /// </summary>
        public EventoProgramadoRegistroEditor()
        {
            if (!DesignMode)
            {
                list = new ArrayList();

                // This subscription keeps a reference to this editor in RadarInstance until
                // Dispose removes it.
                RadarInstance.AbriuEmpresa += new EmpresaEventHandler(OnAbriuEmpresa);
                
                GravaRegistros += new RegistroEventHandler(OnGravaRegistros);
                RegistrosGravados += new RegistroEventHandler(OnRegistrosGravados);
                ExcluiRegistros += new RegistroEventHandler(OnExcluiRegistros);
                RegistrosExcluidos += new RegistroEventHandler(OnRegistrosExcluidos);
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                RadarInstance.AbriuEmpresa -= new EmpresaEventHandler(OnAbriuEmpresa);
                
                GravaRegistros -= new RegistroEventHandler(OnGravaRegistros);
                RegistrosGravados -= new RegistroEventHandler(OnRegistrosGravados);
                ExcluiRegistros -= new RegistroEventHandler(OnExcluiRegistros);
                RegistrosExcluidos -= new RegistroEventHandler(OnRegistrosExcluidos);
            }
            base.Dispose(disposing);
            GC.Collect(GC.MaxGeneration);
        }

        /// <summary>
        /// Only Biz objects already created need updating; lazily created ones pick up EmpresaAtual
        /// on first use. The events and hours are read again from the company opened.
        /// </summary>
        private void OnAbriuEmpresa(object sender, EmpresaEventArgs e)
        {
            cacheEventos = null;
            horasDiaFunc = null;

            if (eventoProgBiz != null)
                eventoProgBiz.Empresa = e.Empresa;

            if (eventoBiz != null)
                eventoBiz.Empresa = e.Empresa;

            if (tabEventoBiz != null)
                tabEventoBiz.Empresa = e.Empresa;

            if (regraBiz != null)
                regraBiz.Empresa = e.Empresa;

            if (filialFolhaBiz != null)
                filialFolhaBiz.Empresa = e.Empresa;

            if (saldoHorasBiz != null)
                saldoHorasBiz.Empresa = e.Empresa;
        }
		
		/// <summary>
		/// Passing 0 means no employee filter, because the overload sets IdFuncionario only when
		/// the id is nonzero.
		/// </summary>
		public void Busca()
		{
            Busca(0);
		}
        public void Busca(uint idFuncionario)
        {
            ArrayList list = ArrayList.Synchronized(this.list);

            // The list is cleared before the query runs, so if EventoProgramadoBiz.Busca throws,
            // the grid is left empty rather than showing the old rows.
            list.Clear();

            filtro = new EventoProgramadoFiltro();

            if (idFuncionario != 0) filtro.IdFuncionario = idFuncionario;
            // Complementary events are requested on every search, with or without an employee.
            filtro.IncluirComplementares = true;

            list.AddRange(EventoProgramadoBiz.Busca(filtro));
        }
        public void LimpaLista()
        {
        	ArrayList list = ArrayList.Synchronized(this.list);
        	
        	list.Clear();
        }
		
        /// <summary>
        /// The edited and initial arrays are paired by index. Each edited object is saved by ref,
        /// and its pair is rebuilt as (initial, saved object), so later handlers see whatever Grava
        /// left in ev.
        /// </summary>
        private void OnGravaRegistros(object sender, RegistroEventArgs e)
        {
            RegistroCollection regCol = new RegistroCollection();
			object[] editados = e.Registros.GetEditados();
			object[] iniciais = e.Registros.GetIniciais();


			for (int i = 0; i < editados.Length; i++)
			{
				EventoProgramado ev = (EventoProgramado)editados[i];
				// One Tag applies to every record in the batch. When it is set, it must be a boxed
				// ushort, or the unboxing cast throws InvalidCastException. It is passed to the
				// Grava overload as idAntes.
				if (e.Tag != null)
				{
                    ushort idAntes = (ushort)(e.Tag);
                    EventoProgramadoBiz.Grava(idAntes, ref ev);
				}
				else
					EventoProgramadoBiz.Grava(ref ev);
				
				regCol.Add(new Registro(iniciais[i], ev));
			}
			
			
			// Replacing the collection's contents in place lets anything reading e.Registros after
			// this handler see the saved objects.
			e.Registros.Clear();
			e.Registros.AddRange(regCol);
        }
        /// <summary>
        /// Deletes by the Id of each record's initial object, with one Exclui call per record.
        /// </summary>
        private void OnExcluiRegistros(object sender, RegistroEventArgs e)
        {
        	object[] registros = e.Registros.GetIniciais();
        	
			for (int i = 0; i < registros.Length; i++)
			{
                EventoProgramado ev = (EventoProgramado)registros[i];
				EventoProgramadoBiz.Exclui(ev.Id);
			}
        }

        private void OnRegistrosExcluidos(object sender, RegistroEventArgs e)
        {
        	ArrayList list = ArrayList.Synchronized(this.list);
        	
            // Called once per deletion event, not once per record, unlike the per-record counters
            // in OnRegistrosGravados.
            RadarDataFormRegistroEditor.IncrementaQtdExclusoes();

            foreach (Registro reg in e.Registros)
            {
                EventoProgramado ev = (EventoProgramado)reg.Inicial;
                // IndexOf compares with Equals. Records whose initial object is not found in the
                // list are skipped.
                int index = list.IndexOf(ev);
                if (index != -1)
                {
                    list.RemoveAt(index);
                }
            }
        }

    	/// <summary>
    	/// Asks the user before deleting, with Yes as the default button. Any answer other than Yes
    	/// returns false without calling base.Exclui.
    	/// </summary>
    	public override bool Exclui()
    	{
            DialogResult result = MessageBox.Show("Tem certeza que deseja excluir este evento programado?", "Confirmação de exclusão",
                                                   MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                                   MessageBoxDefaultButton.Button1);
            if (result.Equals(DialogResult.Yes))
                return base.Exclui();

            return false;
    	}

        private void OnRegistrosGravados(object sender, RegistroEventArgs e)
        {
            ArrayList list = ArrayList.Synchronized(this.list);
            foreach (Registro reg in e.Registros)
            {
                EventoProgramado ev = (EventoProgramado)reg.Inicial;
                // An initial Id of 0 marks a new record. It counts one inclusion and appends the
                // saved object to the end of the list.
                if (ev.Id == 0)
                {
                    RadarDataFormRegistroEditor.IncrementaQtdInclusoes();
                    list.Add(reg.Editado);
                }
                else
                {
                    // Otherwise it counts an alteration and puts the saved object in the initial
                    // object's position, keeping the row order. If the initial object is not
                    // found, the counter still increments but the list is left as it was.
                    RadarDataFormRegistroEditor.IncrementaQtdAlteracoes();
                    int index = list.IndexOf(reg.Inicial);
                    if (index != -1)
                    {
                        list[index] = reg.Editado;
                    }
                }
            }
        }

    }
}
