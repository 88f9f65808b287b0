/*
 * Exercises the entries panel of the accounting-grid form. Each test builds entries by typing the
 * value, branch, debit, credit and history codes and pressing Adicionar. It then checks the rows
 * of lancamentosGrid, the messages shown and, after OK, what GradeContabil2Biz stores. The
 * constructor opens one form per test and keeps it and the entries grid in fields that every
 * helper uses. The grid type picked before the first entry decides which extra field an entry
 * carries and whether a value may repeat.
 */
using System.Linq;
using System.Windows.Forms;
using FPGrdCon;
using WK.Radar;
using WK.Radar.Folha.Biz;
using WK.Radar.Folha.Objetos;
using WK.Radar.Folha.Windows;
using WK.Windows.Forms;
using Xunit;

namespace Tests
{
    public class FPGrdConLancamentosTests : Ui
    {
        /// <summary>
        /// Opened in the constructor, once per test; all helpers type into this form.
        /// </summary>
        private readonly MainForm form;
        /// <summary>
        /// The grid of entries being built, not the form's wkGrid list of saved grids.
        /// </summary>
        private readonly WKGrid lancamentos;

        public FPGrdConLancamentosTests() : base("Cadastro de Grades Contábeis")
        {
            form = Abre<MainForm>();
            lancamentos = Ctl<WKGrid>(form, "lancamentosGrid");
        }

        [Fact]
        public void AddedEntriesShowTheirRecordsAndLockTheGridType()
        {
            Tipo(TipoGradeContabil.Empregado);
            Lancamento("1", "1", "301", "101", "1");
            Ctl<F4TextBox>(form, "empregadoTextBox").Text = "1";
            Adiciona();
            Lancamento("2", "2", "302", "102", "1");
            string[] oferecidos = null;
            // The extended button opens a check list of the company's employees; checking items 1
            // and 2 picks the second and third, which the row shows as Vários.
            ComDialogo(() => Ctl<F4TextBox>(form, "empregadoTextBox").BotaoEstendido.PerformClick(), d =>
            {
                CheckedListBox lista = Ctl<CheckedListBox>(d);
                oferecidos = lista.Items.Cast<string>().ToArray();
                lista.SetItemChecked(1, true);
                lista.SetItemChecked(2, true);
                ((Button)d.AcceptButton).PerformClick();
            });
            Adiciona();
            // An empty branch and an empty credit account show as null cells in the row.
            Lancamento("3", "", "101", "", "1");
            Adiciona();

            Assert.Equal(new[] { "1 - Ana Souza", "2 - Bruno Lima", "3 - Carla Dias" }, oferecidos);
            Assert.Equal(new[] { "Salário base", "Ana Souza", "Matriz", "Salários", "Caixa", "Pagamento de salários" }, Linha(lancamentos, 0));
            Assert.Equal(new[] { "Horas extras", "Vários", "Filial Centro", "Horas Extras", "Bancos", "Pagamento de salários" }, Linha(lancamentos, 1));
            Assert.Equal(new[] { "INSS", "Todos", null, "Caixa", null, "Pagamento de salários" }, Linha(lancamentos, 2));
            // Once entries exist the grid type is locked, because the entries depend on it.
            Assert.False(Ctl<TipoGradeContabilComboBox>(form, "tipoGradeComboBox").Enabled);
            Assert.Empty(Mensagens);
        }

        [Fact]
        public void ChosenEntryIsShownAlteredAndRemoved()
        {
            // With CentroCusto the typed cost centre 2 shows in the classification column as
            // Fábrica.
            Tipo(TipoGradeContabil.CentroCusto);
            Lancamento("1", "1", "301", "101", "1");
            Ctl<F4TextBox>(form, "centroDeCustoTextBox").Text = "2";
            Adiciona();
            Lancamento("2", "1", "302", "101", "1");
            Adiciona();

            // Clicking an entry loads its codes back into the fields; changing the history and
            // pressing Alterar rewrites that row in place, keeping two rows.
            Clica(lancamentos, 0);
            Assert.Equal("1", Ctl<F4TextBox>(form, "valorContabilTextBox").Text);
            Assert.Equal("Fábrica", Ctl<Label>(form, "descClassificarLabel").Text);
            Assert.Equal("301", Ctl<F4TextBox>(Ctl<Control>(form, "debitoUserControl"), "contaTextBox").Text);
            Ctl<F4TextBox>(form, "historicoTextBox").Text = "2";
            Ctl<Button>(form, "alterarButton").PerformClick();
            Assert.Equal(2, lancamentos.RowCount);
            Assert.Equal(new[] { "Salário base", "Fábrica", "Matriz", "Salários", "Caixa", "Provisão de férias" }, Linha(lancamentos, 0));

            // Row 1 has no cost centre, yet taking value 1, already used by row 0, is refused with
            // the cost-centre message, and the row keeps its old value.
            Clica(lancamentos, 1);
            Ctl<F4TextBox>(form, "valorContabilTextBox").Text = "1";
            Ctl<Button>(form, "alterarButton").PerformClick();
            Assert.Equal(new[] { "Um centro de custo com este valor contábil já existe" }, Mensagens);
            Assert.Equal("Horas extras", Linha(lancamentos, 1)[0]);

            // Removing row 0 moves the former second entry up.
            Clica(lancamentos, 0);
            Ctl<Button>(form, "removerButton").PerformClick();
            Assert.Equal(1, lancamentos.RowCount);
            Assert.Equal("Horas extras", Linha(lancamentos, 0)[0]);
        }

        [Fact]
        public void EntryChecksRefuseWithTheirMessages()
        {
            Tipo(TipoGradeContabil.Empregado);
            // Each call below hits one check, in order: missing value, no account, equal accounts
            // and missing history. An empty field is sent as an empty string.
            Adiciona();
            Lancamento("1", "1", "", "", "1");
            Adiciona();
            Lancamento("1", "1", "101", "101", "1");
            Adiciona();
            Lancamento("1", "1", "101", "", "");
            Adiciona();
            Lancamento("1", "1", "101", "", "1");
            // Value 1 with employee 1 is accepted, then value 1 with no employee. After those,
            // value 1 is refused both for employee 1 and for employee 2, so only two rows remain.
            Ctl<F4TextBox>(form, "empregadoTextBox").Text = "1";
            Adiciona();
            Lancamento("1", "1", "102", "", "1");
            Adiciona();
            Lancamento("1", "1", "102", "", "1");
            Ctl<F4TextBox>(form, "empregadoTextBox").Text = "1";
            Adiciona();
            Lancamento("1", "1", "102", "", "1");
            Ctl<F4TextBox>(form, "empregadoTextBox").Text = "2";
            Adiciona();

            Assert.Equal(new[]
            {
                "O valor contábil deve ser informado",
                "A conta débito ou a conta crédito deve ser informada",
                "A conta débito e a conta crédito devem ser difirentes",
                "O histórico deve ser informado",
                "Um empregado com este valor contábil já existe",
                "Um empregado com este valor contábil já existe"
            }, Mensagens);
            Assert.Equal(2, lancamentos.RowCount);
        }

        [Fact]
        public void GridClassifiedByNothingTakesTheSameValueTwice()
        {
            // With type Nenhum the same value 1 is accepted twice and no message is shown.
            Tipo(TipoGradeContabil.Nenhum);
            Lancamento("1", "1", "101", "", "1");
            Adiciona();
            Lancamento("1", "2", "102", "", "1");
            Adiciona();

            Assert.Empty(Mensagens);
            Assert.Equal(2, lancamentos.RowCount);
        }

        [Fact]
        public void AccountsSplitAmongTheirManagementAccounts()
        {
            Control debito = Ctl<Control>(form, "debitoUserControl"), credito = Ctl<Control>(form, "creditoUserControl");
            F4TextBox gerencialDebito = Ctl<F4TextBox>(debito, "gerencialTextBox"), gerencialCredito = Ctl<F4TextBox>(credito, "gerencialTextBox");
            // For account 301 the management field can be typed into, while for 302 it is
            // read-only and can only be split through the dialog opened by its extended button.
            Lancamento("1", "1", "301", "302", "1");
            Assert.False(gerencialDebito.ReadOnly);
            Assert.True(gerencialCredito.ReadOnly);
            gerencialDebito.Text = "10";
            Assert.Equal("Administrativo", Ctl<Label>(debito, "descGerencialLabel").Text);

            string[][] gerenciais = null;
            ComDialogo(() => gerencialCredito.BotaoEstendido.PerformClick(), d =>
            {
                DataGridView rateio = Ctl<DataGridView>(d);
                // Each dialog row gives a management account's code, its name and an editable
                // percentage in the third cell; 60 and 40 add up to 100.
                gerenciais = rateio.Rows.Cast<DataGridViewRow>().Select(l => new[] { l.Cells[0].Value.ToString(), (string)l.Cells[1].Value }).ToArray();
                rateio.Rows[0].Cells[2].Value = "60";
                rateio.Rows[1].Cells[2].Value = "40";
                ((Button)d.AcceptButton).PerformClick();
            });
            Assert.Equal(new[] { new[] { "20", "Produção" }, new[] { "30", "Vendas" } }, gerenciais);
            Assert.Equal("Vários", Ctl<Label>(credito, "descGerencialLabel").Text);
            Adiciona();
            Ctl<Button>(form, "okButton").PerformClick();

            // OK saves the form as grid code 2, the suggested code. The stored splits use the ids
            // 1, 2 and 3, while the form shows the codes 10, 20 and 30; a single typed account is
            // stored at 100 percent.
            LancamentoGradeContabil lancamento = Grade(2).GetLancamentos().Single();
            Assert.Equal(new[] { "1 100" }, lancamento.ContaDebito.GetRateios().Select(r => r.IdContaGerencial + " " + r.Percentual));
            Assert.Equal(new[] { "2 60", "3 40" }, lancamento.ContaCredito.GetRateios().Select(r => r.IdContaGerencial + " " + r.Percentual));

            // Choosing the saved grid and then its entry restores the typed account and the Vários
            // split.
            Clica(Ctl<WKGrid>(form, "wkGrid"), 1);
            Clica(lancamentos, 0);
            Assert.Equal("10", gerencialDebito.Text);
            Assert.Equal("Vários", Ctl<Label>(credito, "descGerencialLabel").Text);
        }

        [Fact]
        public void HistoryComplementsFollowTheHistoryAndAreKept()
        {
            Control complementos = Ctl<Control>(form, "complementosUserControl");
            TipoComplementoContabilizacaoComboBox[] combos = Enumerable.Range(1, 3)
                .Select(i => Ctl<TipoComplementoContabilizacaoComboBox>(complementos, "tipoComplementoContabilizacaoComboBox" + i)).ToArray();
            // History 1 enables only the first complement combo; history 3 enables all three.
            Lancamento("1", "1", "101", "", "2");
            Assert.Equal(new[] { true, false, false }, combos.Select(c => c.Enabled));

            Ctl<F4TextBox>(form, "historicoTextBox").Text = "3";
            Assert.Equal(new[] { true, true, true }, combos.Select(c => c.Enabled));
            Assert.Equal(new object[] { TipoComplementoContabilizacao.CodigoFuncionario, TipoComplementoContabilizacao.NomeFuncionario }, combos[0].Items.Cast<object>());
            Assert.Equal(new object[] { TipoComplementoContabilizacao.CodigoCentroCusto, TipoComplementoContabilizacao.NomeCentroCusto }, combos[1].Items.Cast<object>());
            Assert.Equal(new object[] { TipoComplementoContabilizacao.MesCompetencia, TipoComplementoContabilizacao.AnoCompetencia }, combos[2].Items.Cast<object>());
            combos[0].SelectedEnumValue = TipoComplementoContabilizacao.NomeFuncionario;
            combos[2].SelectedEnumValue = TipoComplementoContabilizacao.AnoCompetencia;
            Adiciona();
            // Adding clears the panel, and the first combo is disabled again until a history is
            // entered.
            Assert.False(combos[0].Enabled);

            Clica(lancamentos, 0);
            // The middle combo was never changed, so it shows its first option.
            Assert.Equal(new object[] { TipoComplementoContabilizacao.NomeFuncionario, TipoComplementoContabilizacao.CodigoCentroCusto, TipoComplementoContabilizacao.AnoCompetencia },
                combos.Select(c => c.SelectedEnumValue));
        }

        [Fact]
        public void SavedGridKeepsItsEntriesInOrder()
        {
            Ctl<TextBox>(form, "descricaoTextBox").Text = "Com lançamentos";
            foreach (string valor in new[] { "3", "1", "2" })
            {
                Lancamento(valor, "1", "101", "", "1");
                Adiciona();
            }
            Ctl<Button>(form, "okButton").PerformClick();
            // Entries are stored in the order they were added, 3, 1, 2, not sorted by value.
            Assert.Equal(new uint[] { 3, 1, 2 }, Grade(2).GetLancamentos().Select(l => l.IdValorContabil));

            Clica(Ctl<WKGrid>(form, "wkGrid"), 1);
            // Reloading the saved grid lists the entries in that same stored order.
            Assert.Equal(new[] { "INSS", "Salário base", "Horas extras" }, Enumerable.Range(0, 3).Select(i => Linha(lancamentos, i)[0]));
        }

        private void Tipo(TipoGradeContabil tipo)
        {
            // Must run before the first entry, since the type combo is locked once entries exist.
            Ctl<TipoGradeContabilComboBox>(form, "tipoGradeComboBox").SelectedEnumValue = tipo;
        }

        /// <summary>
        /// Fills all five fields each time; an empty string clears a field, so nothing carries over
        /// from the previous entry.
        /// </summary>
        private void Lancamento(string valor, string filial, string debito, string credito, string historico)
        {
            Ctl<F4TextBox>(form, "valorContabilTextBox").Text = valor;
            Ctl<F4TextBox>(form, "filialTextBox").Text = filial;
            Ctl<F4TextBox>(Ctl<Control>(form, "debitoUserControl"), "contaTextBox").Text = debito;
            Ctl<F4TextBox>(Ctl<Control>(form, "creditoUserControl"), "contaTextBox").Text = credito;
            Ctl<F4TextBox>(form, "historicoTextBox").Text = historico;
        }

        private void Adiciona()
        {
            Ctl<Button>(form, "adicionarButton").PerformClick();
        }

        private static GradeContabil2 Grade(int codigo)
        {
            // Single fails the test when no saved grid has that code.
            return new GradeContabil2Biz(RadarInstance.EmpresaAtual).Busca().Single(g => g.Codigo == codigo);
        }
    }
}
