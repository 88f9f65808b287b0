/*
 * Checks the saved-grids side of the accounting-grid form. It covers the title, list and suggested
 * code at start-up, inclusion with its duplicate-code refusal, and alteration with a new code. It
 * also covers the Arquivo, Editar, Exibir and Ajuda menu commands. Tests open the form through
 * Abre, or through the entry point with Inicia, and reach menu items by their exact texts through
 * Item.
 */
using System.Linq;
using System.Windows.Forms;
using FPGrdCon;
using WK.Radar;
using WK.Radar.Folha.Biz;
using WK.Radar.Folha.Windows;
using WK.Radar.Windows;
using WK.Windows.Forms;
using Xunit;

namespace Tests
{
    public class FPGrdConTests : Ui
    {
        public FPGrdConTests() : base("Cadastro de Grades Contábeis") { }

        [Fact]
        public void StartListsTheCompanyGridsAndSuggestsACode()
        {
            string titulo = null, acao = null, codigo = null;
            string[] grade = null;
            // Values are copied out in the callback and asserted after Inicia returns.
            Inicia(EntryPoint.Main, form =>
            {
                titulo = form.Text;
                grade = Linha(Ctl<WKGrid>(form, "wkGrid"), 0);
                acao = Ctl<Label>(form, "acaoLabel").Text;
                codigo = Ctl<TextBox>(form, "codigoTextBox").Text;
            });

            Assert.Equal("Cadastro de Grades Contábeis - Comércio Exemplo Ltda", titulo);
            Assert.Equal(new[] { "1", "Folha mensal" }, grade);
            Assert.Equal("Inclusão", acao);
            // The suggestion is one past the highest saved code: 2 with only code 1 saved, and 6
            // after code 5 is saved below.
            Assert.Equal("2", codigo);
        }

        [Fact]
        public void IncludeSavesTheGridAndRefusesARepeatedCode()
        {
            MainForm form = Abre<MainForm>();
            WKGrid grid = Ctl<WKGrid>(form, "wkGrid");
            Ctl<TextBox>(form, "codigoTextBox").Text = "5";
            Ctl<TextBox>(form, "descricaoTextBox").Text = "Grade nova";
            Ctl<TipoGradeContabilComboBox>(form, "tipoGradeComboBox").SelectedEnumValue = WK.Radar.Folha.Objetos.TipoGradeContabil.Departamento;
            Ctl<Button>(form, "okButton").PerformClick();

            Assert.Equal(new[] { "5", "Grade nova" }, Linha(grid, 1));
            // Index 1 is the grid just saved, after the starting code 1.
            Assert.Equal(WK.Radar.Folha.Objetos.TipoGradeContabil.Departamento, new GradeContabil2Biz(RadarInstance.EmpresaAtual).Busca()[1].Tipo);
            Assert.Equal("6", Ctl<TextBox>(form, "codigoTextBox").Text);

            Ctl<TextBox>(form, "codigoTextBox").Text = "1";
            Ctl<TextBox>(form, "descricaoTextBox").Text = "Grade repetida";
            // A repeated code is raised as WKConsistenciaException from the click itself; the list
            // stays at two rows and the typed description is kept.
            WK.WKConsistenciaException erro = Assert.Throws<WK.WKConsistenciaException>(() => Ctl<Button>(form, "okButton").PerformClick());
            Assert.Equal("O código 1 já está cadastrado", erro.Message);
            Assert.Equal(2, grid.RowCount);
            Assert.Equal("Grade repetida", Ctl<TextBox>(form, "descricaoTextBox").Text);
        }

        [Fact]
        public void ChosenRowIsAlteredInPlace()
        {
            MainForm form = Abre<MainForm>();
            WKGrid grid = Ctl<WKGrid>(form, "wkGrid");
            Clica(grid, 0);
            Assert.Equal("Alteração", Ctl<Label>(form, "acaoLabel").Text);
            // In alteration the code is locked, and a separate field takes the replacement code.
            Assert.False(Ctl<TextBox>(form, "codigoTextBox").Enabled);
            Assert.True(Ctl<TextBox>(form, "novoCodigoTextBox").Enabled);

            Ctl<TextBox>(form, "novoCodigoTextBox").Text = "7";
            Ctl<TextBox>(form, "descricaoTextBox").Text = "Folha alterada";
            Ctl<Button>(form, "okButton").PerformClick();

            // The row is rewritten in place, so the list still has one row.
            Assert.Equal(1, grid.RowCount);
            Assert.Equal(new[] { "7", "Folha alterada" }, Linha(grid, 0));
        }
    
        [Fact]
        public void MenuAndToolBarCommandsActOnTheFormTheEditorAndTheGrid()
        {
            MainForm form = Abre<MainForm>();
            WKGrid grid = Ctl<WKGrid>(form, "wkGrid");
            TextBox descricao = Ctl<TextBox>(form, "descricaoTextBox");

            ComDialogo(() => Item(form, "&Arquivo", "&Abrir Empresa...").PerformClick(), d =>
            {
                Ctl<ListBox>(d).SelectedIndex = 1;
                ((Button)d.AcceptButton).PerformClick();
            });
            Assert.Equal("Cadastro de Grades Contábeis - Indústria Modelo S.A.", form.Text);
            // The list is reloaded for the opened company.
            Assert.Equal(new[] { "1", "Grade geral" }, Linha(grid, 0));

            Clica(grid, 0);
            Item(form, "&Editar", "&Incluir").PerformClick();
            Assert.Equal("Inclusão", Ctl<Label>(form, "acaoLabel").Text);
            descricao.Text = "rascunho";
            Item(form, "&Editar", "&Limpar").PerformClick();
            Assert.Equal("", descricao.Text);

            descricao.Text = "texto";
            // Recortar acts on the active control's selection, so the box is made active and its
            // text selected first; Colar then brings the text back.
            form.ActiveControl = descricao;
            descricao.SelectAll();
            Item(form, "&Editar", "&Recortar").PerformClick();
            Assert.Equal("", descricao.Text);
            Item(form, "&Editar", "Co&lar").PerformClick();
            Assert.Equal("texto", descricao.Text);

            WK.Radar.Folha.Objetos.GradeContabil2 nova = new WK.Radar.Folha.Objetos.GradeContabil2 { Codigo = 9, Descricao = "Outra" };
            // A grid written straight through the Biz shows in the list only after Atualizar.
            new GradeContabil2Biz(RadarInstance.EmpresaAtual).Grava(ref nova);
            Item(form, "E&xibir", "&Atualizar").PerformClick();
            Assert.Equal(2, grid.RowCount);

            MenuItem configurar = Item(form, "E&xibir", "&Configurar Lista");
            // The submenu is selected before its second item is clicked; that click leaves the
            // list with one column.
            configurar.PerformSelect();
            configurar.MenuItems[1].PerformClick();
            Assert.Equal(1, grid.ColumnCount);

            Item(form, "E&xibir", "Barra de &Status").PerformClick();
            Item(form, "E&xibir", "Barra de &Ferramentas").PerformClick();
            Assert.False(Ctl<RadarStatusBar>(form, "radarStatusBar").Visible);
            Assert.False(Ctl<RadarToolBar>(form, "radarToolBar").Visible);

            Item(form, "Aj&uda", "&Ajuda do Radar").PerformClick();
            Item(form, "Aj&uda", "&Conteúdo e Índice").PerformClick();
            Item(form, "Aj&uda", "&Sobre Cadastro de Grades Contábeis").PerformClick();
            // Each help item shows one message; the third, the about box, names the program.
            Assert.Equal(3, Mensagens.Count);
            Assert.Contains("Cadastro de Grades Contábeis", Mensagens[2]);

            Item(form, "&Arquivo", "&Fechar Empresa").PerformClick();
            // Fechar Empresa empties the list, disables the data panel and leaves only the program
            // name in the title.
            Assert.Equal(0, grid.RowCount);
            Assert.False(Ctl<Panel>(form, "dataPanel").Enabled);
            Assert.Equal("Cadastro de Grades Contábeis", form.Text);

            Item(form, "&Arquivo", "&Sair").PerformClick();
            // Sair disposes the form; DoEvents then processes the messages still pending.
            Assert.True(form.IsDisposed);
            Application.DoEvents();
        }

        private static MenuItem Item(Form form, string menu, string item)
        {
            // Both levels are matched by exact text, including the & mark; Single fails the test
            // on a missing or repeated text.
            return form.Menu.MenuItems.Cast<MenuItem>().Single(m => m.Text == menu).MenuItems.Cast<MenuItem>().Single(m => m.Text == item);
        }
    }
}
