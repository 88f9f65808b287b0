/*
 * Imports EventoProgramado objects through reflection and treats three fields specially. Field 2
 * records the event id and is also set normally. Fields 6 and 7 are typed as Hora when the event's
 * rule measures hours, and are stored as decimal total hours. Field 8 adds an employee id to the
 * object instead of setting a property. GetCampoType refuses fields 6 and 7 until field 2 has been
 * seen.
 */
using System;

using WK;
using WK.Importacao;
using WK.Radar.Folha.Biz;
using WK.Radar.Folha.Objetos;

namespace FPEProg
{
    public class ImportacaoEventoProgramado : ImportacaoReflection
    {
        private EventoProgramadoBiz biz;
        /// <summary>
        /// Only compared with zero, as the ordering check; the rule lookup uses the object's own
        /// IdEvento. It is never reset, so once any record has set field 2, the check passes for
        /// all later records.
        /// </summary>
        private ushort idEvento = 0;

        public ImportacaoEventoProgramado(CampoDisponivelReflection[] camposDisponiveis, string tipoObjeto, string tipoBiz)
            : base(camposDisponiveis, tipoObjeto, tipoBiz)
        {
            biz = new EventoProgramadoBiz();
        }
        
        protected override void SetValorReflection(Object objeto, CampoDisponivelReflection campo, Object valor)
        {
            if (campo.Codigo == 2)
            {
                // The value must be a boxed ushort. After it is stored, execution continues to the
                // base call, so the event id is also set on the object.
                idEvento = (ushort)valor;
            }
            else if (campo.Codigo == 6 || campo.Codigo == 7)//Valor Referencia e Valor Calculado
            {
                if (valor is Hora)
                {
                    // The Hora is stored as the decimal of its TotalHoras; for example, a
                    // TotalHoras of 1.5 stores 1.5. Values of any other type fall through to the
                    // base call unchanged.
                    base.SetValorReflection(objeto, campo, (decimal) ((Hora)valor).TotalHoras);
                    return;
                }
            }
            else if (campo.Codigo == 8)//Coluna Auxiliar - ID Funcionario
            {
                ((EventoProgramado)objeto).AdicionaFuncionario((UInt32)valor);
                return;
            }
            base.SetValorReflection(objeto, campo, valor);
        }
        /// <summary>
        /// For fields 6 and 7, Hora is returned only when the event's rule marks that value as
        /// hours; otherwise the base type is used. SetValorReflection converts a Hora back to a
        /// decimal.
        /// </summary>
        protected override Type GetCampoType(object objeto, CampoDisponivelReflection campo)
        {
            if (campo.Codigo == 6)//Valor Referencia
            {
                if (idEvento == 0)
                    throw new ImportacaoException("O campo Evento deve estar antes dos campos Valor Referencia e Valor Calculo");

                EventoProgramado evProg = objeto as EventoProgramado;
                RegraDescricao regraDescr = biz.LeDescricaoRegra(evProg.IdEvento);

                if (regraDescr.TipoValorReferencia == TipoValorRegra.Horas)
                    return typeof(WK.Hora);
            }
            else if (campo.Codigo == 7)//Valor Calculo
            {
                if (idEvento == 0)
                    throw new ImportacaoException("O campo Evento deve estar antes dos campos Valor Referencia e Valor Calculo");

                EventoProgramado evProg = objeto as EventoProgramado;
                RegraDescricao regraDescr = biz.LeDescricaoRegra(evProg.IdEvento);

                if (regraDescr.TipoValorCalculado == TipoValorRegra.Horas)
                    return typeof(WK.Hora);
            }
            else if (campo.Codigo == 8)//Coluna Auxiliar - ID Funcionario
            {
                // UInt32 matches the cast used when the value is added to the object in
                // SetValorReflection.
                return typeof(UInt32);
            }

            return base.GetCampoType(objeto, campo);
        }
        protected override void OnRegistroImportado(RegistroImportadoEventArgs e)
        {
            base.OnRegistroImportado(e);
        }
    }
}
