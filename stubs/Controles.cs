// Stand-in for the framework (WK.*) that the programs are written on, written for this project:
// the text boxes, lookup boxes, combos and trees of its forms.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WK.Radar;
using WK.Radar.Biz;
using WK.Radar.Objetos;
using WK.Radar.Folha.Objetos;
using WK.Windows.Forms;

namespace WK.Windows.Forms
{
    public class WKTextBox : TextBox
    {
        /// <summary>Takes digits only.</summary>
        public bool Numerico { get; set; }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            e.Handled = Numerico && !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
            base.OnKeyPress(e);
        }
    }

    /// <summary>A decimal in pt-BR form ("1.234,56") with CasasDecimais places.</summary>
    public class WKValorTextBox : TextBox
    {
        public byte CasasDecimais { get; set; }
        public int MaximoInteiros { get; set; }
        public TipoValor TipoValor { get; set; }

        public decimal Valor
        {
            get
            {
                decimal valor;
                return decimal.TryParse(Text, System.Globalization.NumberStyles.Number, Conversao.PtBR, out valor) ? valor : 0;
            }
            set { Text = value.ToString("N" + CasasDecimais, Conversao.PtBR); }
        }
    }

    public enum TipoHoraTextBox { HorasMinutos, DiasHorasMinutos }

    public class HoraTextBox : MaskedTextBox
    {
        public TipoHoraTextBox Tipo { get; set; }

        public Hora HoraValue
        {
            get { return Hora.Parse(MaskedTextProvider.ToString(true, true).Replace(PromptChar, '0')); }
            set { Text = value.ToString().PadLeft(6, '0'); }
        }
    }

    /// <summary>Opens a checked list of EnumType's values (those named by Filtro, empty: all) and
    /// shows the checked names.</summary>
    public class BaseCheckableTextBox : TextBox
    {
        private object[] selecionados = new object[0];

        public Type EnumType { get; set; }
        public string[] Filtro { get; set; }
        public IEnumerable SelectedEnumValues { get { return selecionados; } }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            object[] valores = Enum.GetValues(EnumType).Cast<object>()
                .Where(v => Filtro == null || Filtro.Length == 0 || Filtro.Contains(v.ToString())).ToArray();
            using (ListaForm lista = new ListaForm("", valores.Select(v => v.ToString()).ToArray(), true))
            {
                for (int i = 0; i < valores.Length; i++)
                    ((CheckedListBox)lista.Lista).SetItemChecked(i, selecionados.Contains(valores[i]));
                if (lista.ShowDialog(FindForm()) != DialogResult.OK)
                    return;
                selecionados = lista.Escolhidos.Select(i => valores[i]).ToArray();
                Text = string.Join(", ", selecionados);
            }
        }
    }

    /// <summary>A lookup box: the user types a code, the box reads the record, shows its name in
    /// DescricaoLabel and raises RegistroChanged. Its small button is BotaoEstendido.</summary>
    public abstract class F4TextBox : UserControl
    {
        private readonly TextBox caixa = new TextBox();
        private readonly string codigo;
        private readonly string nome;
        private IList objetosSelecionados;
        private object registro;
        private bool mostrando;

        protected F4TextBox(string codigo, string nome)
        {
            this.codigo = codigo;
            this.nome = nome;
            BotaoEstendido = new Button { Text = "...", Width = 20, Dock = DockStyle.Right };
            caixa.Dock = DockStyle.Fill;
            Controls.Add(caixa);
            Controls.Add(BotaoEstendido);
            caixa.TextChanged += delegate
            {
                if (!mostrando)
                {
                    objetosSelecionados = null;
                    Seleciona(Busca().Cast<object>().FirstOrDefault(r => Conversao.Texto(ReflectionHelper.GetPropertyValue(r, codigo)) == caixa.Text.Trim()));
                }
            };
        }

        public Button BotaoEstendido { get; private set; }
        private Label descricaoLabel;

        /// <summary>A label lower than its font's line draws no text under Mono: it is kept that high.</summary>
        public Label DescricaoLabel
        {
            get { return descricaoLabel; }
            set
            {
                descricaoLabel = value;
                if (value != null)
                    value.MinimumSize = new Size(0, TextRenderer.MeasureText("Á", value.Font).Height);
            }
        }
        public bool GeneroMasculino { get; set; }
        public bool ZeroComoTodos { get; set; }
        public event EventHandler RegistroChanged;

        [Browsable(true)]
        public override string Text
        {
            get { return caixa.Text; }
            set { caixa.Text = value; }
        }
        public bool ReadOnly
        {
            get { return caixa.ReadOnly; }
            set { caixa.ReadOnly = value; }
        }
        public int MaxLength
        {
            get { return caixa.MaxLength; }
            set { caixa.MaxLength = value; }
        }

        /// <summary>The records checked in the multiple selection: one shows as if typed, several as "Vários".</summary>
        public IList ObjetosSelecionados
        {
            get { return objetosSelecionados; }
            set
            {
                Mostra(value != null && value.Count == 1 ? value[0] : null);
                objetosSelecionados = value;
                if (value != null && value.Count > 1 && DescricaoLabel != null)
                    DescricaoLabel.Text = GeneroMasculino ? "Vários" : "Várias";
            }
        }

        public object IdRegistroSelecionado
        {
            get { return registro == null ? null : ReflectionHelper.GetPropertyValue(registro, "Id"); }
        }

        protected object Registro { get { return registro; } }

        protected uint IdSelecionado
        {
            get { return Convert.ToUInt32(IdRegistroSelecionado); }
            set { Mostra(Busca().Cast<object>().FirstOrDefault(r => Convert.ToUInt32(ReflectionHelper.GetPropertyValue(r, "Id")) == value)); }
        }

        /// <summary>The records that the box looks up.</summary>
        protected abstract IEnumerable Busca();

        private void Mostra(object registro)
        {
            mostrando = true;
            caixa.Text = registro == null ? "" : Conversao.Texto(ReflectionHelper.GetPropertyValue(registro, codigo));
            mostrando = false;
            objetosSelecionados = null;
            Seleciona(registro);
        }

        private void Seleciona(object registro)
        {
            bool mudou = registro != this.registro;
            this.registro = registro;
            if (DescricaoLabel != null)
                DescricaoLabel.Text = registro != null ? Conversao.Texto(ReflectionHelper.GetPropertyValue(registro, nome))
                    : ZeroComoTodos && (caixa.Text.Trim() == "" || caixa.Text.Trim() == "0") ? (GeneroMasculino ? "Todos" : "Todas") : "";
            if (mudou && RegistroChanged != null)
                RegistroChanged(this, EventArgs.Empty);
        }

        /// <summary>A dialog listing the box's records of that type, with check boxes; OK sets ObjetosSelecionados.</summary>
        public void ShowMultiplaSelecaoForm(F4TextBox caixa, string titulo, Type tipo, WKGridColumn[] colunas)
        {
            object[] registros = caixa.Busca().Cast<object>().Where(tipo.IsInstanceOfType).ToArray();
            string[] textos = registros.Select(r => string.Join(" - ", colunas.Select(c => Conversao.Texto(ReflectionHelper.GetPropertyValue(r, c.MappingName))))).ToArray();
            IList marcados = objetosSelecionados ?? (registro != null ? new[] { registro } : new object[0]);
            using (ListaForm lista = new ListaForm(titulo, textos, true))
            {
                for (int i = 0; i < registros.Length; i++)
                    ((CheckedListBox)lista.Lista).SetItemChecked(i, marcados.Cast<object>().Any(m =>
                        ReflectionHelper.GetPropertyValue(m, "Id").Equals(ReflectionHelper.GetPropertyValue(registros[i], "Id"))));
                if (lista.ShowDialog(FindForm()) == DialogResult.OK)
                    ObjetosSelecionados = new ArrayList(lista.Escolhidos.Select(i => registros[i]).ToArray());
            }
        }
    }
}

namespace WK.Radar.Windows
{
    public class CentroCustoTextBox : F4TextBox
    {
        public CentroCustoTextBox() : base("Codigo", "Nome") { CentroCustoBiz = new CentroCustoBiz(); }
        public CentroCustoBiz CentroCustoBiz { get; private set; }
        public ushort IdCentro { get { return (ushort)IdSelecionado; } set { IdSelecionado = value; } }
        protected override IEnumerable Busca() { return CentroCustoBiz.Busca(); }
    }

    public class DepartamentoTextBox : F4TextBox
    {
        public DepartamentoTextBox() : base("CodigoUtilizado", "Descricao") { DepartamentoBiz = new DepartamentoBiz(); }
        public DepartamentoBiz DepartamentoBiz { get; private set; }
        public ushort IdDepartamento { get { return (ushort)IdSelecionado; } set { IdSelecionado = value; } }
        protected override IEnumerable Busca() { return DepartamentoBiz.Busca(); }
    }

    public class FuncionarioTextBox : F4TextBox
    {
        public FuncionarioTextBox() : base("Codigo", "Nome") { FuncionarioBiz = new FuncionarioBiz(); }
        public FuncionarioBiz FuncionarioBiz { get; private set; }
        public FilialTextBox FilialTextBox { get; set; }
        /// <summary>Dismissed employees are looked up too.</summary>
        public bool ExibirDemitidos { get; set; }
        public uint IdFuncionario { get { return IdSelecionado; } set { IdSelecionado = value; } }
        protected override IEnumerable Busca() { return FuncionarioBiz.Busca().Where(f => ExibirDemitidos || !f.Demitido); }
    }

    public class FilialTextBox : F4TextBox
    {
        public FilialTextBox() : base("Codigo", "Identificacao") { FilialBiz = new FilialBiz(); }
        public FilialBiz FilialBiz { get; private set; }
        public ushort IdFilial { get { return (ushort)IdSelecionado; } set { IdSelecionado = value; } }
        protected override IEnumerable Busca() { return FilialBiz.Busca(); }
    }

    public class HistoricoTextBox : F4TextBox
    {
        public HistoricoTextBox() : base("Codigo", "Descricao") { HistoricoBiz = new HistoricoBiz(); }
        public HistoricoBiz HistoricoBiz { get; private set; }
        public uint IdHistorico { get { return IdSelecionado; } set { IdSelecionado = value; } }
        public Historico HistoricoSelecionado { get { return (Historico)Registro; } }
        protected override IEnumerable Busca() { return HistoricoBiz.Busca(); }
    }

    public class ValorContabilTextBox : F4TextBox
    {
        public ValorContabilTextBox() : base("Codigo", "Descricao") { ValorContabilBiz = new ValorContabilBiz(); }
        public ValorContabilBiz ValorContabilBiz { get; private set; }
        public uint IdValorContabil { get { return IdSelecionado; } set { IdSelecionado = value; } }
        protected override IEnumerable Busca() { return ValorContabilBiz.Busca(); }
    }

    public class PlanoContabilTextBox : F4TextBox
    {
        public PlanoContabilTextBox() : base("Codigo", "Nome") { PlanoContabilBiz = new PlanoContabilBiz(); }
        public PlanoContabilBiz PlanoContabilBiz { get; private set; }
        public uint IdConta { get { return IdSelecionado; } set { IdSelecionado = value; } }
        public ContaContabil ContaSelecionada { get { return (ContaContabil)Registro; } }
        protected override IEnumerable Busca() { return PlanoContabilBiz.Busca(); }
    }

    public class ContaGerencialTextBox : F4TextBox
    {
        public ContaGerencialTextBox() : base("Codigo", "Nome")
        {
            ContaGerencialBiz = new ContaGerencialBiz();
            BotaoEstendido.Click += BotaoEstendido_Click;
        }
        public ContaGerencialBiz ContaGerencialBiz { get; private set; }
        public uint IdContaGerencial { get { return IdSelecionado; } set { IdSelecionado = value; } }
        protected override IEnumerable Busca() { return ContaGerencialBiz.Busca(); }

        /// <summary>Lists the management accounts to check one.</summary>
        protected virtual void BotaoEstendido_Click(object sender, EventArgs e)
        {
            ShowMultiplaSelecaoForm(this, "Conta Gerencial", typeof(ContaGerencial),
                new[] { new WKGridColumn("Código", 100, "Codigo"), new WKGridColumn("Nome", 200, "Nome") });
        }
    }

    /// <summary>The companies of the data file, with check boxes.</summary>
    public class EmpresasFiliaisTreeView : TreeView
    {
        public EmpresasFiliaisTreeView()
        {
            foreach (AbreEmpresaResult empresa in RadarInstance.Empresas)
                Nodes.Add(new TreeNode(empresa.Nome) { Tag = empresa });
        }

        public AbreEmpresaResult EmpresaSelecionada { get; set; }
        public AbreEmpresaResult[] EmpresasEspecificas { get; set; }
        public bool ExibirContextMenuDemitidos { get; set; }
        public Filial FilialSelecionada { get; set; }
        public bool MostrarSomenteFiliaisEmpresasEspecificas { get; set; }
        public bool OcultarFiliais { get; set; }

        public AbreEmpresaResult[] GetEmpresasMarcadas()
        {
            return Nodes.Cast<TreeNode>().Where(n => n.Checked).Select(n => (AbreEmpresaResult)n.Tag).ToArray();
        }
    }

    /// <summary>Splits an account among the management accounts related to its classification and
    /// branch: the user gives each one's percentage.</summary>
    public class LancamentoGerencialForm : Form
    {
        private readonly AbreEmpresaResult empresa;
        private readonly DataGridView grade = new DataGridView
        {
            Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false
        };

        public LancamentoGerencialForm(AbreEmpresaResult empresa)
        {
            this.empresa = empresa;
            Text = "Rateio Gerencial";
            ClientSize = new Size(400, 240);
            StartPosition = FormStartPosition.CenterParent;
            grade.Columns.Add("Codigo", "Código");
            grade.Columns.Add("Nome", "Nome");
            grade.Columns.Add("Percentual", "Percentual");
            grade.Columns[0].ReadOnly = grade.Columns[1].ReadOnly = true;
            Controls.Add(grade);
            ListaForm.Botoes(this);
        }

        public RateioGerencial[] GerenciaisRateio { get; private set; }

        public DialogResult MostraGerenciais(IWin32Window owner, RateioContabil rateio)
        {
            PlanoContabilBiz plano = new PlanoContabilBiz { Empresa = empresa };
            ContaGerencialBiz gerenciais = new ContaGerencialBiz { Empresa = empresa };
            foreach (RelacionamentoContabilGerencial r in plano.BuscaRelacionamentosContabeisGerenciais(plano.Le(rateio.IdConta).Classificacao, rateio.IdFilial, rateio.Data))
            {
                ContaGerencial gerencial = gerenciais.Le(r.IdContaGerencial);
                RateioGerencial atual = rateio.GetRateiosGerenciais().FirstOrDefault(g => g.IdContaGerencial == gerencial.Id);
                grade.Rows.Add(gerencial.Codigo, gerencial.Nome, Conversao.Texto(atual == null ? 0m : atual.Percentual));
                grade.Rows[grade.Rows.Count - 1].Tag = gerencial.Id;
            }
            DialogResult resultado = ShowDialog(owner);
            GerenciaisRateio = grade.Rows.Cast<DataGridViewRow>()
                .Select(l => new RateioGerencial
                {
                    IdContaGerencial = (uint)l.Tag,
                    Relacionamento = (ushort)TipoRelacionamentoContabilGerencial.Percentual,
                    Percentual = (decimal)Conversao.Converte(Conversao.Texto(l.Cells[2].Value), typeof(decimal))
                })
                .Where(g => g.Percentual > 0).ToArray();
            return resultado;
        }
    }
}

namespace WK.Radar.Folha.Windows
{
    public class TipoGradeContabilComboBox : EnumComboBox
    {
        public TipoGradeContabilComboBox() : base(typeof(TipoGradeContabil)) { }
        public TipoGradeContabil TipoGradeContabilSelecionado { get { return (TipoGradeContabil)SelectedEnumValue; } }
    }

    public class TipoFolhaComboBox : EnumComboBox
    {
        public TipoFolhaComboBox() : base(typeof(TipoFolha)) { }
        public bool ExibirApenasDefiniveis { get; set; }
        public TipoFolha TipoFolhaSelecionado { get { return (TipoFolha)SelectedEnumValue; } }
    }

    /// <summary>Offers the complements that fit TipoDeValorParaMostrar.</summary>
    public class TipoComplementoContabilizacaoComboBox : EnumComboBox
    {
        private TipoComplementoHistorico tipo;

        public TipoComplementoContabilizacaoComboBox() : base(typeof(TipoComplementoContabilizacao)) { }

        public TipoComplementoHistorico TipoDeValorParaMostrar
        {
            get { return tipo; }
            set { tipo = value; Preenche(); }
        }

        protected override bool Mostra(object valor)
        {
            return base.Mostra(valor) && valor.ToString().EndsWith(tipo.ToString());
        }
    }

    /// <summary>A competence typed "MM/yyyy".</summary>
    public class CompetenciaTextBox : MaskedTextBox
    {
        public CompetenciaTextBox() { Mask = "00/0000"; }
        public Competencia Competencia { get { return Competencia.Parse(Text); } }
    }
}
