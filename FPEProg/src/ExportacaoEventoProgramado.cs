/*
 * Exports EventoProgramado objects through reflection-based export, writing one output row per
 * employee linked to an event. PegaProximoRegistro fetches a new event only when its employee
 * queue is empty, so the same event is returned again while employees remain. Reading field 8
 * takes one employee id off that queue. Fields 6 and 7 are written as hours when the event's rule
 * says its reference or calculated value is in hours.
 */
using System;
using System.Collections;

using WK.Importacao;
using WK.Radar.Folha.Biz;
using WK.Radar.Folha.Objetos;

namespace FPEProg
{
    public class ExportacaoEventoProgramado : ExportacaoReflection
    {
        private EventoProgramadoBiz biz;
        private EventoProgramado eventoAtual = null;
        private ArrayList funcionarios = null;

        public ExportacaoEventoProgramado(CampoDisponivelReflection[] camposDisponiveis, string tipoObjeto, string tipoBiz)
            : base(camposDisponiveis, tipoObjeto, tipoBiz)
        {
            funcionarios = new ArrayList();

            biz = new EventoProgramadoBiz();
        }

        public override void SetValorCampo(ushort codigoCampo, string valor)
        {
            base.SetValorCampo(codigoCampo, valor);
        }
        protected override Object GetValorReflection(Object objeto, CampoDisponivelReflection campo)
        {
            if (campo.Codigo == 6)//Valor Referencia
            {
                EventoProgramado evProg = objeto as EventoProgramado;
                RegraDescricao regraDescr = biz.LeDescricaoRegra(evProg.IdEvento);

                // When the rule's type is not Horas, execution falls through to the plain
                // reflected value.
                if (regraDescr.TipoValorReferencia == TipoValorRegra.Horas)
                    return WK.Conversao.ParaHora(evProg.ValorReferencia).ToString();
            }
            else if (campo.Codigo == 7)//Valor Calculo
            {
                EventoProgramado evProg = objeto as EventoProgramado;
                RegraDescricao regraDescr = biz.LeDescricaoRegra(evProg.IdEvento);

                if (regraDescr.TipoValorCalculado == TipoValorRegra.Horas)
                    return WK.Conversao.ParaHora(evProg.ValorCalculo).ToString();
            }
            else if (campo.Codigo == 8)//Coluna Auxiliar - ID Funcionario
            {
                // Takes from the end of the queue, so employees come out in reverse order. If
                // GetFuncionarios gives [10, 20, 30], the rows carry 30, then 20, then 10.
                int index = funcionarios.Count - 1;
                Object id = funcionarios[index];
                funcionarios.RemoveAt(index);
                return id;
            }

            return base.GetValorReflection(objeto, campo);
        }
        protected override object PegaProximoRegistro()
        {
            if (funcionarios.Count == 0)
            {
                // The queue is refilled only here and emptied only by reading field 8, so each
                // event row repeats until field 8 has been read once per employee.
                eventoAtual = base.PegaProximoRegistro() as EventoProgramado;
                funcionarios.Clear();
                if (eventoAtual != null) funcionarios.AddRange(eventoAtual.GetFuncionarios());
            }
            return this.eventoAtual;
        }
        protected override object GetChaveObject(CampoDisponivelReflection campo, object chave)
        {
            switch (campo.Codigo)
            {
                case 2:
                    // A field 2 key is turned into an event object through a new EventoBiz on each
                    // call.
                    return new EventoBiz().Le((ushort)chave);
            }
            return base.GetChaveObject(campo, chave);
        }
    }
}
