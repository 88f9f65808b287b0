// Stand-in for the framework (WK.*) that the programs are written on, written for this project:
// the companies, the business classes and the data services. They stand in for the database
// server with one in-memory store, filled once from radar.xml beside the executable; saves change
// the store only.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using WK.Radar.Biz;
using WK.Radar.Objetos;
using WK.Radar.Folha.Objetos;

namespace WK.Radar
{
    public enum Modulo { Contabilidade, Folha, FPE }

    public class AbreEmpresaResult
    {
        public ushort Id { get; set; }
        public string Nome { get; set; }

        /// <summary>The company's records in the store.</summary>
        [XmlElement(typeof(Filial)), XmlElement(typeof(ContaContabil)), XmlElement(typeof(ContaGerencial)),
         XmlElement(typeof(RelacionamentoContabilGerencial)), XmlElement(typeof(Historico)),
         XmlElement(typeof(ValorContabil)), XmlElement(typeof(CentroCusto)), XmlElement(typeof(Departamento)),
         XmlElement(typeof(Funcionario)), XmlElement(typeof(EventoSistema)), XmlElement(typeof(EventoProgramado)),
         XmlElement(typeof(GradeContabil2))]
        public ArrayList Registros { get; set; } = new ArrayList();
    }

    public class EmpresaEventArgs : EventArgs
    {
        public EmpresaEventArgs(AbreEmpresaResult empresa) { Empresa = empresa; }
        public AbreEmpresaResult Empresa { get; private set; }
    }

    public delegate void EmpresaEventHandler(object sender, EmpresaEventArgs e);

    public static class RadarInstance
    {
        private static AbreEmpresaResult[] empresas;

        public static Modulo Modulo { get; set; }
        public static AbreEmpresaResult EmpresaAtual { get; private set; }
        public static bool TemEmpresaAberta { get { return EmpresaAtual != null; } }

        public static event EmpresaEventHandler AbriuEmpresa;
        public static event EmpresaEventHandler InicializouEmpresa;
        public static event EmpresaEventHandler FechouEmpresa;

        /// <summary>The companies of the data file, read on first use.</summary>
        public static AbreEmpresaResult[] Empresas
        {
            get
            {
                if (empresas == null)
                {
                    XmlSerializer xml = new XmlSerializer(typeof(AbreEmpresaResult[]), new XmlRootAttribute("Radar"));
                    using (Stream arquivo = File.OpenRead(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "radar.xml")))
                        empresas = (AbreEmpresaResult[])xml.Deserialize(arquivo);
                }
                return empresas;
            }
        }

        public static void AbreEmpresa(AbreEmpresaResult empresa)
        {
            EmpresaAtual = empresa;
            EmpresaEventArgs e = new EmpresaEventArgs(empresa);
            if (AbriuEmpresa != null) AbriuEmpresa(null, e);
            if (InicializouEmpresa != null) InicializouEmpresa(null, e);
        }

        public static void FechaEmpresa()
        {
            EmpresaEventArgs e = new EmpresaEventArgs(EmpresaAtual);
            EmpresaAtual = null;
            if (FechouEmpresa != null) FechouEmpresa(null, e);
        }
    }
}

namespace WK.Radar.Biz
{
    public class Biz
    {
        private AbreEmpresaResult empresa;

        public Biz() { }
        public Biz(AbreEmpresaResult empresa) { this.empresa = empresa; }

        /// <summary>The company given, else the one open at each call.</summary>
        public AbreEmpresaResult Empresa
        {
            get { return empresa ?? RadarInstance.EmpresaAtual; }
            set { empresa = value; }
        }
    }

    /// <summary>Reads and saves the company's records of type T, each known by its Id.</summary>
    public class Biz<T> : Biz where T : class
    {
        public Biz() { }
        public Biz(AbreEmpresaResult empresa) : base(empresa) { }

        /// <summary>With no company open there are no records.</summary>
        protected IList Registros { get { return Empresa == null ? new ArrayList() : Empresa.Registros; } }

        public T[] Busca() { return Registros.OfType<T>().ToArray(); }

        public T Le(uint id) { return Busca().FirstOrDefault(r => Id(r) == id); }

        /// <summary>A new record (Id 0) gets the next Id; a code already used by another record is refused.</summary>
        public void Grava(ref T registro)
        {
            T novo = registro;
            object codigo = ReflectionHelper.GetPropertyValue(novo, "Codigo");
            if (codigo != null && Busca().Any(r => Id(r) != Id(novo) && codigo.Equals(ReflectionHelper.GetPropertyValue(r, "Codigo"))))
                throw new WKConsistenciaException("O código " + codigo + " já está cadastrado");

            if (Id(novo) == 0)
            {
                PropertyInfo id = typeof(T).GetProperty("Id");
                id.SetValue(novo, Convert.ChangeType(Busca().Select(Id).DefaultIfEmpty(0u).Max() + 1, id.PropertyType), null);
            }
            T antigo = Le(Id(novo));
            if (antigo == null)
                Registros.Add(novo);
            else
                Registros[Registros.IndexOf(antigo)] = novo;
        }

        public void Exclui(uint id) { Registros.Remove(Le(id)); }

        public int SugereNovoCodigo()
        {
            return Busca().Select(r => Convert.ToInt32(ReflectionHelper.GetPropertyValue(r, "Codigo"))).DefaultIfEmpty(0).Max() + 1;
        }

        private static uint Id(T registro) { return Convert.ToUInt32(ReflectionHelper.GetPropertyValue(registro, "Id")); }
    }

    public class FilialBiz : Biz<Filial> { }
    public class ContaGerencialBiz : Biz<ContaGerencial> { }
    public class HistoricoBiz : Biz<Historico> { }
    public class ValorContabilBiz : Biz<ValorContabil> { }
    public class CentroCustoBiz : Biz<CentroCusto> { }
    public class DepartamentoBiz : Biz<Departamento> { }

    public class FuncionarioBiz : Biz<Funcionario>
    {
        public FuncionarioSimplificado LeSimplificado(uint id) { return Le(id); }
    }

    public class PlanoContabilBiz : Biz<ContaContabil>
    {
        /// <summary>The relationships of a classification in a branch; the store keeps no dates, so
        /// every relationship is valid on any date.</summary>
        public RelacionamentoContabilGerencialCollection BuscaRelacionamentosContabeisGerenciais(string classificacao, ushort idFilial, DateTime data)
        {
            RelacionamentoContabilGerencialCollection relacionamentos = new RelacionamentoContabilGerencialCollection();
            relacionamentos.AddRange(Registros.OfType<RelacionamentoContabilGerencial>()
                .Where(r => r.Classificacao == classificacao && r.IdFilial == idFilial));
            return relacionamentos;
        }
    }
}

namespace WK.Radar.Folha.Biz
{
    using WK.Radar.Biz;

    public class EventoBiz : Biz<EventoSistema>
    {
        public EventoBiz() { }
        public EventoBiz(AbreEmpresaResult empresa) : base(empresa) { }

        public EventoSistema[] Busca(EventoFiltro filtro) { return Busca(); }
    }

    public class EventoProgramadoBiz : Biz<EventoProgramado>
    {
        public EventoProgramadoBiz() { }
        public EventoProgramadoBiz(AbreEmpresaResult empresa) : base(empresa) { }

        public EventoProgramado[] Busca(EventoProgramadoFiltro filtro)
        {
            return Busca().Where(e => filtro.IdFuncionario == 0 || e.Funcionarios.Contains(filtro.IdFuncionario)).ToArray();
        }

        /// <summary>The store knows each programmed event by its Id, which the event's change keeps.</summary>
        public void Grava(ushort idEventoAntes, ref EventoProgramado eventoProgramado)
        {
            Grava(ref eventoProgramado);
        }

        public RegraDescricao LeDescricaoRegra(ushort idEvento)
        {
            return new EventoBiz(Empresa).Le(idEvento).Regra;
        }
    }

    public class GradeContabil2Biz : Biz<GradeContabil2>
    {
        public GradeContabil2Biz(AbreEmpresaResult empresa) : base(empresa) { }
    }

    public class TabelaEventoBiz : Biz
    {
        public TabelaEventoBiz(AbreEmpresaResult empresa) : base(empresa) { }
    }

    public class RegraBiz : Biz
    {
        public RegraBiz(AbreEmpresaResult empresa) : base(empresa) { }
    }

    public class FilialFolhaBiz : Biz
    {
        public FilialFolhaBiz(AbreEmpresaResult empresa) : base(empresa) { }
    }

    public class SaldoHorasBiz : Biz
    {
        public SaldoHorasBiz(AbreEmpresaResult empresa) : base(empresa) { }

        /// <summary>A monthly-paid employee's day is a thirtieth of the monthly hours.</summary>
        public decimal BuscaHorasDiaMensalista(uint idFuncionario, DateTime data)
        {
            return new FuncionarioBiz { Empresa = Empresa }.Le(idFuncionario).HorasMensais / 30m;
        }
    }
}

namespace WK.Radar.Folha.Data
{
    /// <summary>A recalculation asked of the server, kept in the company's store.</summary>
    public class SolicitacaoRecalculo
    {
        public string Tipo { get; set; }
        public Competencia Inicial { get; set; }
        public Competencia Final { get; set; }

        internal static void Registra(AbreEmpresaResult empresa, string tipo, Competencia inicial, Competencia final)
        {
            empresa.Registros.Add(new SolicitacaoRecalculo { Tipo = tipo, Inicial = inicial, Final = final });
            Console.WriteLine("{0}: recálculo de {1} de {2} a {3}", empresa.Nome, tipo, inicial, final);
        }
    }

    public class AcumuladoresDataService
    {
        public void RecalculaAcumuladores(AbreEmpresaResult empresa, Competencia inicial, Competencia final, TipoAcumulador tipo)
        {
            SolicitacaoRecalculo.Registra(empresa, "acumuladores " + tipo, inicial, final);
        }
    }

    public class FolhaInfoDataService
    {
        private readonly AbreEmpresaResult empresa;

        public FolhaInfoDataService(AbreEmpresaResult empresa) { this.empresa = empresa; }

        public void RecalculaFolhaInfo(Competencia inicial, Competencia final, TipoFolha tipo)
        {
            SolicitacaoRecalculo.Registra(empresa, "informações da folha " + tipo, inicial, final);
        }
    }

    public class CentroCustoDataService
    {
        /// <summary>False, with nothing asked, for a company with no cost centre.</summary>
        public bool RecalculaCentroCusto(AbreEmpresaResult empresa, Competencia inicial, Competencia final, TipoFolha tipo)
        {
            if (!empresa.Registros.OfType<CentroCusto>().Any())
                return false;
            SolicitacaoRecalculo.Registra(empresa, "centros de custo " + tipo, inicial, final);
            return true;
        }
    }
}
