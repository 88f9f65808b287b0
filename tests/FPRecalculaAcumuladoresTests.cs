/*
 * Exercises the accumulator recalculation window through the Ui base class. Each test either runs
 * the program's start or opens MainForm on a fresh store, then drives controls by name as a user
 * would. It checks the recalculation requests recorded on each company and the messages captured
 * in Mensagens. Pedidos turns a company's SolicitacaoRecalculo records into plain "kind start end"
 * strings, so the expected values can be written as text.
 */
using System.Linq;
using System.Windows.Forms;
using FPRecalculaAcumuladores;
using WK.Radar;
using WK.Radar.Biz;
using WK.Radar.Folha.Data;
using WK.Radar.Windows;
using Xunit;

namespace Tests
{
    public class FPRecalculaAcumuladoresTests : Ui
    {
        /// <summary>
        /// The name given to the base class becomes the application name, which the window title
        /// checked in the first test starts with, ahead of the open company's name.
        /// </summary>
        public FPRecalculaAcumuladoresTests() : base("Recálculo de Acumuladores") { }

        [Fact]
        public void StartShowsTheOptionsTheKindsBoxAndTheCompanies()
        {
            string titulo = null, acumuladores = null;
            bool folhaInfo = true;
            string[] empresas = null;
            // The lambda runs while the single window is shown, and the form is closed right after
            // it. So every value is copied into a local and asserted only after Inicia returns.
            Inicia(EntryPoint.Main, form =>
            {
                titulo = form.Text;
                acumuladores = Ctl<TextBox>(form, "acumuladoresCheckable").Text;
                folhaInfo = Ctl<RadioButton>(form, "folhaInfoRadioButton").Enabled;
                empresas = Ctl<TreeView>(form, "empresasFiliaisTreeView").Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
            });

            Assert.Equal("Recálculo de Acumuladores - Comércio Exemplo Ltda", titulo);
            Assert.Equal("(Nenhum)", acumuladores);
            Assert.False(folhaInfo);
            Assert.Equal(new[] { "Comércio Exemplo Ltda", "Indústria Modelo S.A." }, empresas);
        }

        [Fact]
        public void AccumulatorsAreRecalculatedPerCheckedCompanyAndKind()
        {
            MainForm form = Abre<MainForm>();
            string[] oferecidos = null;
            // Clicking the text box opens a modal checklist. The dialog answer ticks the first two
            // kinds and accepts, so the box then shows them joined by ", ".
            ComDialogo(() => Clica(Ctl<TextBox>(form, "acumuladoresCheckable")), d =>
            {
                CheckedListBox lista = Ctl<CheckedListBox>(d);
                oferecidos = lista.Items.Cast<string>().ToArray();
                lista.SetItemChecked(0, true);
                lista.SetItemChecked(1, true);
                ((Button)d.AcceptButton).PerformClick();
            });
            Assert.Equal(new[] { "HorasExtras", "Faltas", "Ferias", "DecimoTerceiro" }, oferecidos);
            Assert.Equal("HorasExtras, Faltas", Ctl<TextBox>(form, "acumuladoresCheckable").Text);

            Ctl<Control>(form, "competenciaInicialTextBox").Text = "01/2026";
            Ctl<Control>(form, "competenciaFinalTextBox").Text = "03/2026";
            foreach (TreeNode empresa in Ctl<TreeView>(form, "empresasFiliaisTreeView").Nodes)
                empresa.Checked = true;
            Ctl<Button>(form, "RecalculaButton").PerformClick();

            // Each checked company gets one request per chosen kind, in list order, carrying the
            // typed start and end periods.
            foreach (AbreEmpresaResult empresa in RadarInstance.Empresas)
                Assert.Equal(new[] { "acumuladores HorasExtras 01/2026 03/2026", "acumuladores Faltas 01/2026 03/2026" }, Pedidos(empresa));
            Assert.Equal(new[] { "Recalculo efetuado com sucesso!" }, Mensagens);

            // With no company checked, the open company, Empresas[0], still gets two more requests
            // (2 + 2 = 4), while Empresas[1] stays at 2.
            foreach (TreeNode empresa in Ctl<TreeView>(form, "empresasFiliaisTreeView").Nodes)
                empresa.Checked = false;
            Ctl<Button>(form, "RecalculaButton").PerformClick();
            Assert.Equal(4, Pedidos(RadarInstance.Empresas[0]).Length);
            Assert.Equal(2, Pedidos(RadarInstance.Empresas[1]).Length);
        }

        [Fact]
        public void CostCentresAreRecalculatedMonthlyAndReportedOnlyWhereThereAreSome()
        {
            MainForm form = Abre<MainForm>();
            Ctl<RadioButton>(form, "centroCustoRadioButton").Checked = true;
            Assert.False(Ctl<TextBox>(form, "acumuladoresCheckable").Enabled);
            // With cost centre 1 removed from the second company, checking only that company
            // yields neither a message nor a request.
            new CentroCustoBiz { Empresa = RadarInstance.Empresas[1] }.Exclui(1);
            TreeNodeCollection empresas = Ctl<TreeView>(form, "empresasFiliaisTreeView").Nodes;

            empresas[1].Checked = true;
            Ctl<Button>(form, "RecalculaButton").PerformClick();
            Assert.Empty(Mensagens);
            Assert.Empty(Pedidos(RadarInstance.Empresas[1]));

            // Empresas[1] stays checked, yet only Empresas[0] gets a request: one Mensal request
            // with 00/0000 for both periods.
            empresas[0].Checked = true;
            Ctl<Button>(form, "RecalculaButton").PerformClick();
            Assert.Equal(new[] { "Recalculo efetuado com sucesso!" }, Mensagens);
            Assert.Equal(new[] { "centros de custo Mensal 00/0000 00/0000" }, Pedidos(RadarInstance.Empresas[0]));
        }

        private static string[] Pedidos(AbreEmpresaResult empresa)
        {
            return empresa.Registros.OfType<SolicitacaoRecalculo>().Select(s => s.Tipo + " " + s.Inicial + " " + s.Final).ToArray();
        }
    }
}
