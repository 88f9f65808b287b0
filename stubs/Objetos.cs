// Stand-in for the framework (WK.*) that the programs are written on, written for this project:
// the records of the accounting and payroll modules, read from radar.xml by their public properties.
using System;
using System.Collections.Generic;
using WK.Radar.Folha.Objetos;

namespace WK.Radar.Objetos
{
    public enum TipoComplementoHistorico { Nao, Funcionario, CentroCusto, Competencia }
    public enum TipoRateioContabil { Debito, Credito }
    public enum TipoRelacionamentoContabilGerencial { UmPara100, Percentual }

    public class Filial
    {
        public ushort Id { get; set; }
        public ushort Codigo { get; set; }
        public string Identificacao { get; set; }
    }

    public class ContaContabil
    {
        public uint Id { get; set; }
        public uint Codigo { get; set; }
        public string Classificacao { get; set; }
        public string Nome { get; set; }
    }

    public class ContaGerencial
    {
        public uint Id { get; set; }
        public uint Codigo { get; set; }
        public string Nome { get; set; }
    }

    /// <summary>Relates the accounts of a classification, in a branch, to a management account.</summary>
    public class RelacionamentoContabilGerencial
    {
        public string Classificacao { get; set; }
        public ushort IdFilial { get; set; }
        public uint IdContaGerencial { get; set; }
    }

    public class RelacionamentoContabilGerencialCollection : List<RelacionamentoContabilGerencial> { }

    public class Historico
    {
        public uint Id { get; set; }
        public uint Codigo { get; set; }
        public string Descricao { get; set; }
        /// <summary>The complement kinds that this history asks for.</summary>
        public TipoComplementoHistorico[] Complementos { get; set; }

        public TipoComplementoHistorico[] GetComplementos()
        {
            return Complementos ?? new TipoComplementoHistorico[0];
        }
    }

    public class ValorContabil
    {
        public uint Id { get; set; }
        public uint Codigo { get; set; }
        public string Descricao { get; set; }
    }

    public class CentroCusto
    {
        public ushort Id { get; set; }
        public ushort Codigo { get; set; }
        public string Nome { get; set; }
    }

    public class Departamento
    {
        public ushort Id { get; set; }
        public string CodigoUtilizado { get; set; }
        public string Descricao { get; set; }
    }

    public class FuncionarioSimplificado
    {
        public uint Id { get; set; }
        public uint Codigo { get; set; }
        public string Nome { get; set; }
    }

    public class Funcionario : FuncionarioSimplificado
    {
        public const string DescricaoTelaUpper = "Empregado";
        public bool Demitido { get; set; }
        public decimal HorasMensais { get; set; }
    }

    public class RateioGerencial
    {
        public uint IdContaGerencial { get; set; }
        public ushort Relacionamento { get; set; }
        public decimal Percentual { get; set; }
    }

    public class RateioContabil
    {
        private readonly List<RateioGerencial> rateios = new List<RateioGerencial>();
        public uint IdConta { get; set; }
        public ushort IdFilial { get; set; }
        public DateTime Data { get; set; }
        public TipoRateioContabil TipoRateio { get; set; }
        public decimal Valor { get; set; }

        public void AdicionaRateioGerencial(RateioGerencial[] rateios) { this.rateios.AddRange(rateios); }
        public RateioGerencial[] GetRateiosGerenciais() { return rateios.ToArray(); }
    }
}

namespace WK.Radar.Folha.Objetos
{
    using WK.Radar.Objetos;

    public enum TipoValorRegra { Nenhum, Horas, Dias, Percentual, Valor }
    public enum TipoGradeContabil { Nenhum, CentroCusto, Departamento, Empregado }
    /// <summary>Each value fits the complement kind (TipoComplementoHistorico) that ends its name.</summary>
    public enum TipoComplementoContabilizacao { Nao, CodigoFuncionario, NomeFuncionario, CodigoCentroCusto, NomeCentroCusto, MesCompetencia, AnoCompetencia }
    public enum TipoFolha { Mensal, Adiantamento, DecimoTerceiro, Ferias, Rescisao }
    public enum TipoAcumulador
    {
        HorasExtras, Faltas, Ferias, DecimoTerceiro, FaltaAFD,
        SomaMaiorHoraNormalExameAdmissionalIniciaEstagio,
        SomaMaiorHoraNormalExameAdmissionalFinalContratoEstagio,
        SomaMaiorHoraNormalExameAdmissionalPeriodicoEstagio
    }

    /// <summary>A month of a year, written "MM/yyyy".</summary>
    public struct Competencia
    {
        public Competencia(int mes, int ano) : this() { Mes = mes; Ano = ano; }
        public int Mes { get; private set; }
        public int Ano { get; private set; }

        public static Competencia Parse(string texto)
        {
            string[] partes = texto.Replace(' ', '0').Split('/');
            return new Competencia(int.Parse(partes[0]), int.Parse(partes[1]));
        }

        public override string ToString() { return string.Format("{0:00}/{1:0000}", Mes, Ano); }
    }

    public class RegraDescricao
    {
        public TipoValorRegra TipoValorReferencia { get; set; }
        public TipoValorRegra TipoValorCalculado { get; set; }
    }

    public class EventoSistema
    {
        public ushort Id { get; set; }
        public string Descricao { get; set; }
        public RegraDescricao Regra { get; set; }
    }

    public class EventoFiltro { }

    public class EventoProgramado
    {
        public uint Id { get; set; }
        public ushort IdEvento { get; set; }
        public decimal ValorReferencia { get; set; }
        public decimal ValorCalculo { get; set; }
        public List<uint> Funcionarios { get; set; } = new List<uint>();

        public uint[] GetFuncionarios() { return Funcionarios.ToArray(); }
        public void AdicionaFuncionario(uint idFuncionario) { Funcionarios.Add(idFuncionario); }
    }

    public class EventoProgramadoFiltro
    {
        public uint IdFuncionario { get; set; }
        public bool IncluirComplementares { get; set; }
    }

    public class ContaLancamentoGradeContabil
    {
        private List<RateioGerencial> rateios = new List<RateioGerencial>();
        public uint Id { get; set; }

        public void AdicionaRateio(RateioGerencial rateio) { rateios.Add(rateio); }
        public void AdicionaRateios(RateioGerencial[] rateios) { this.rateios.AddRange(rateios); }
        public RateioGerencial[] GetRateios() { return rateios.ToArray(); }
    }

    public class LancamentoGradeContabil
    {
        private List<uint> idsClassificar = new List<uint>();
        private List<TipoComplementoContabilizacao> complementos = new List<TipoComplementoContabilizacao>();
        public uint IdValorContabil { get; set; }
        public ushort IdFilial { get; set; }
        public ContaLancamentoGradeContabil ContaDebito { get; set; } = new ContaLancamentoGradeContabil();
        public ContaLancamentoGradeContabil ContaCredito { get; set; } = new ContaLancamentoGradeContabil();
        public uint IdHistorico { get; set; }

        public uint[] GetIdsClassificar() { return idsClassificar.ToArray(); }
        public void LimpaIdsClassificar() { idsClassificar.Clear(); }
        public void AdicionaIdClassificar(uint id) { idsClassificar.Add(id); }
        public TipoComplementoContabilizacao[] GetTiposComplemento() { return complementos.ToArray(); }
        public void LimpaTiposComplemento() { complementos.Clear(); }
        public void AdicionaTiposComplemento(TipoComplementoContabilizacao[] tipos)
        {
            if (tipos != null)
                complementos.AddRange(tipos);
        }
    }

    public class GradeContabil2
    {
        private List<LancamentoGradeContabil> lancamentos = new List<LancamentoGradeContabil>();
        public ushort Id { get; set; }
        public ushort Codigo { get; set; }
        public string Descricao { get; set; }
        public TipoGradeContabil Tipo { get; set; }

        public List<LancamentoGradeContabil> GetLancamentos() { return lancamentos; }
        public void LimpaLancamentos() { lancamentos.Clear(); }
        public void AdicionaLancamento(LancamentoGradeContabil lancamento) { lancamentos.Add(lancamento); }
    }
}
