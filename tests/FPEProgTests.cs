/*
 * Drives the programmed-events form through its controls, menus and dialogs, then checks the grid
 * rows it shows and the records EventoProgramadoBiz reads back. Each test opens the form and types
 * into named controls, or clicks buttons and menu items. It then compares grid rows, labels,
 * messages and stored records with fixed values that depend on the starting data: two records (ids
 * 1 and 2) for the first company and none for the second. Import and export tests share one
 * temporary file whose name is unique to the test instance, and Dispose deletes it.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FPEProg;
using FPEProg.WinControls;
using WK.Radar;
using WK.Radar.Folha.Biz;
using WK.Radar.Folha.Objetos;
using WK.Radar.Windows;
using WK.Windows.Forms;
using Xunit;

namespace Tests
{
    public class FPEProgTests : Ui, IDisposable
    {
        /// <summary>
        /// The Guid keeps each test's export file apart from every other test's; Arquivo types this
        /// path into the file dialog, and the tests read or write it directly.
        /// </summary>
        private readonly string arquivo = Path.Combine(Path.GetTempPath(), "FPEProgTests-" + Guid.NewGuid() + ".txt");

        public FPEProgTests() : base("Eventos Programados Individuais") { }

        [Fact]
        public void StartListsTheCompanyProgrammedEvents()
        {
            string titulo = null, acao = null;
            string[][] linhas = null;
            // The callback copies what it needs from the form into locals, and the asserts run on
            // them only after Inicia returns.
            Inicia(EntryPoint.Main, form =>
            {
                titulo = form.Text;
                WKGrid grid = Ctl<WKGrid>(form, "wkGrid");
                // Linha turns each row into its cell texts: employee and event as "code - name",
                // then both values formatted by the event's rule, with hours as 7:30 and money
                // with a comma as the decimal separator.
                linhas = Enumerable.Range(0, grid.RowCount).Select(i => Linha(grid, i)).ToArray();
                acao = Ctl<Label>(form, "acaoLabel").Text;
            });

            Assert.Equal("Cadastro de Eventos Programados Individuais - Comércio Exemplo Ltda", titulo);
            Assert.Equal(new[] { new[] { "1 - Ana Souza", "1 - Horas extras 50%", "7:30", "7:30" }, new[] { "2 - Bruno Lima", "4 - Ajuda de custo", "150,00", "150,00" } }, linhas);
            // A fresh form starts in inclusion mode.
            Assert.Equal("Inclusão", acao);
        }

        [Fact]
        public void IncludeSwitchesTheValuesToTheEventRuleAndSavesTheEmployee()
        {
            MainForm form = Abre<MainForm>();
            WKGrid grid = Ctl<WKGrid>(form, "wkGrid");
            TextBox evento = Ctl<TextBox>(form, "eventoTextBox");
            // Typing the code is enough to fill the employee's name label; the field does not have
            // to be left first.
            Ctl<FuncionarioTextBox>(form, "funcionarioTextBox").Text = "2";
            Assert.Equal("Bruno Lima", Ctl<Label>(form, "descFuncionarioLabel").Text);

            // Each event code is typed in turn, and both value labels are read after it. The four
            // codes give days, percent, money and hours, and both values always share the unit.
            // Code 1 comes last, so the form is left on the hours event used below.
            string[] tipos = new[] { "2", "3", "4", "1" }.Select(codigo =>
            {
                evento.Text = codigo;
                return Ctl<Label>(form, "descValorReferenciaLabel").Text + "/" + Ctl<Label>(form, "descValorCalculoLabel").Text;
            }).ToArray();
            Assert.Equal(new[] { "dias/dias", "percentual/percentual", "valor/valor", "horas/horas" }, tipos);
            Assert.Equal("Horas extras 50%", Ctl<Label>(form, "descEventoLabel").Text);

            // The reference is typed as 007:30 into the HoraTextBox inside the control; the grid
            // shows it as 7:30 and the record stores 7.5 hours. The calculation value is set as a
            // decimal, so 10.25 shows as 10:15, because 0.25 h is 15 minutes.
            Ctl<HoraTextBox>(Ctl<ValorRegraControl>(form, "valorReferenciaControl")).Text = "007:30";
            Ctl<ValorRegraControl>(form, "valorCalculoControl").Valor = 10.25m;
            Ctl<Button>(form, "okButton").PerformClick();

            // The new record is appended as the third row with id 3, after the two starting
            // records.
            Assert.Equal(3, grid.RowCount);
            Assert.Equal(new[] { "2 - Bruno Lima", "1 - Horas extras 50%", "7:30", "10:15" }, Linha(grid, 2));
            EventoProgramado salvo = new EventoProgramadoBiz(RadarInstance.EmpresaAtual).Le(3);
            Assert.Equal(new object[] { (ushort)1, 7.5m, 10.25m }, new object[] { salvo.IdEvento, salvo.ValorReferencia, salvo.ValorCalculo });
            // The record keeps a list of employees, and this inclusion links only employee 2.
            Assert.Equal(new uint[] { 2 }, salvo.GetFuncionarios());
            // After saving, the event field is cleared for the next entry.
            Assert.Equal("", evento.Text);
        }

        [Fact]
        public void AlterationChangesTheValueOrTheEventOfTheSameRecord()
        {
            MainForm form = Abre<MainForm>();
            WKGrid grid = Ctl<WKGrid>(form, "wkGrid");
            EventoProgramadoBiz biz = new EventoProgramadoBiz(RadarInstance.EmpresaAtual);
            // Clicking a row loads it for alteration and locks the employee field, so an
            // alteration cannot move a record to another employee.
            Clica(grid, 1);
            Assert.Equal("Alteração", Ctl<Label>(form, "acaoLabel").Text);
            Assert.False(Ctl<FuncionarioTextBox>(form, "funcionarioTextBox").Enabled);
            Assert.Equal("Bruno Lima", Ctl<Label>(form, "descFuncionarioLabel").Text);
            Assert.Equal("Ajuda de custo", Ctl<Label>(form, "descEventoLabel").Text);

            // Only the reference changes; the calculation value stays at 150,00 because alteration
            // keeps the fields left untouched.
            Ctl<WKValorTextBox>(Ctl<ValorRegraControl>(form, "valorReferenciaControl")).Text = "175,25";
            Ctl<Button>(form, "okButton").PerformClick();
            Assert.Equal(new[] { "2 - Bruno Lima", "4 - Ajuda de custo", "175,25", "150,00" }, Linha(grid, 1));

            // Here the event itself changes, from 1 to 3. The grid still has 2 rows and the ids
            // stay 1 and 2, so the same record is rewritten and no new one is added.
            Clica(grid, 0);
            Ctl<TextBox>(form, "eventoTextBox").Text = "3";
            Ctl<WKValorTextBox>(Ctl<ValorRegraControl>(form, "valorReferenciaControl")).Text = "20,00";
            Ctl<ValorRegraControl>(form, "valorCalculoControl").Valor = 25.5m;
            Ctl<Button>(form, "okButton").PerformClick();

            Assert.Equal(2, grid.RowCount);
            Assert.Equal(new[] { "1 - Ana Souza", "3 - Adicional noturno", "20,00", "25,50" }, Linha(grid, 0));
            Assert.Equal(new uint[] { 1, 2 }, biz.Busca().Select(e => e.Id));
            Assert.Equal(new object[] { (ushort)3, 20m, 25.5m, 1u }, new object[] { biz.Le(1).IdEvento, biz.Le(1).ValorReferencia, biz.Le(1).ValorCalculo, biz.Le(1).GetFuncionarios().Single() });
            Assert.Equal(175.25m, biz.Le(2).ValorReferencia);
        }

        [Fact]
        public void DeleteAsksAndRemovesTheRowOnlyOnYes()
        {
            MainForm form = Abre<MainForm>();
            WKGrid grid = Ctl<WKGrid>(form, "wkGrid");
            Button excluir = Ctl<Button>(form, "excluirButton");
            string titulo = null;
            Clica(grid, 0);

            // ComDialogo clicks the button and handles the dialog it opens. This first pass
            // cancels, which leaves the row, the count and the alteration mode unchanged.
            ComDialogo(() => excluir.PerformClick(), d => { titulo = d.Text; ((Button)d.CancelButton).PerformClick(); });
            Assert.Equal("Confirmação de exclusão", titulo);
            Assert.Equal(2, grid.RowCount);
            Assert.Equal("Alteração", Ctl<Label>(form, "acaoLabel").Text);

            // Accepting deletes record 1, so the former second row moves up and only id 2 is left
            // in the store. The form goes back to inclusion with the delete button disabled, since
            // no row is chosen any more.
            ComDialogo(() => excluir.PerformClick(), d => ((Button)d.AcceptButton).PerformClick());
            Assert.Equal(new[] { "2 - Bruno Lima", "4 - Ajuda de custo", "150,00", "150,00" }, Linha(grid, 0));
            Assert.Equal(1, grid.RowCount);
            Assert.Equal(new uint[] { 2 }, new EventoProgramadoBiz(RadarInstance.EmpresaAtual).Busca().Select(e => e.Id));
            Assert.Equal("Inclusão", Ctl<Label>(form, "acaoLabel").Text);
            Assert.False(excluir.Enabled);
        }

        [Fact]
        public void OpenCompanyListsAndSavesItsOwnProgrammedEvents()
        {
            MainForm form = Abre<MainForm>();
            WKGrid grid = Ctl<WKGrid>(form, "wkGrid");
            Assert.Equal("1 - Horas extras 50%", Linha(grid, 0)[1]);
            // The command is reached by position, so its text is checked to make sure the index
            // points at the open-company item.
            MenuItem abrir = form.Menu.MenuItems[0].MenuItems[0];
            Assert.Equal("&Abrir Empresa...", abrir.Text);

            ComDialogo(() => abrir.PerformClick(), d =>
            {
                // Index 1 picks the second company in the dialog's list.
                Ctl<ListBox>(d).SelectedIndex = 1;
                ((Button)d.AcceptButton).PerformClick();
            });
            Assert.Equal("Eventos Programados Individuais - Indústria Modelo S.A.", form.Text);
            // The second company starts with no programmed events.
            Assert.Equal(0, grid.RowCount);

            Ctl<FuncionarioTextBox>(form, "funcionarioTextBox").Text = "1";
            Ctl<TextBox>(form, "eventoTextBox").Text = "2";
            Assert.Equal("Gratificação", Ctl<Label>(form, "descEventoLabel").Text);
            // Only the calculation value is set, so the reference shows as 0,00.
            Ctl<ValorRegraControl>(form, "valorCalculoControl").Valor = 300m;
            Ctl<Button>(form, "okButton").PerformClick();

            Assert.Equal(new[] { "1 - Diego Alves", "2 - Gratificação", "0,00", "300,00" }, Linha(grid, 0));
            // The record is saved to the opened company, Empresas[1], while the first company
            // still holds its two records.
            Assert.Equal(new uint[] { 1 }, new EventoProgramadoBiz(RadarInstance.Empresas[1]).Busca().Select(e => e.Id));
            Assert.Equal(2, new EventoProgramadoBiz(RadarInstance.Empresas[0]).Busca().Length);
        }

        [Fact]
        public void ExportWritesALinePerEmployeeAndEvent()
        {
            MainForm form = Abre<MainForm>();
            EventoProgramadoBiz biz = new EventoProgramadoBiz(RadarInstance.EmpresaAtual);
            // Record 1 gains employee 2 beside employee 1, and record 2 is rewritten for employees
            // 1 and 2 with a new calculation value, which gives four employee-event pairs to
            // export.
            biz.Le(1).AdicionaFuncionario(2);
            EventoProgramado dinheiro = new EventoProgramado { Id = 2, IdEvento = 4, ValorReferencia = 150.00m, ValorCalculo = 99.90m, Funcionarios = { 1, 2 } };
            biz.Grava(ref dinheiro);

            Arquivo(form, "&Exportar...");

            // Each line is event;reference;calculation;employee, one per employee of a record,
            // with values in the grid's format. The lines are sorted because the test does not
            // depend on the order they are written in.
            Assert.Equal(new[] { "1;7:30;7:30;1", "1;7:30;7:30;2", "4;150,00;99,90;1", "4;150,00;99,90;2" }, File.ReadAllLines(arquivo).OrderBy(l => l));
            // The message counts lines, not records: two records with two employees each give 4.
            Assert.Equal(new[] { "4 registro(s) exportado(s)" }, Mensagens);
        }

        [Fact]
        public void ImportSavesEachLineWithItsEmployeeAndListsIt()
        {
            MainForm form = Abre<MainForm>();
            WKGrid grid = Ctl<WKGrid>(form, "wkGrid");
            // Two lines in the export format: event 1 in hours for employee 2, and event 4 in
            // money for employee 1.
            File.WriteAllLines(arquivo, new[] { "1;1:30;2:15;2", "4;150,00;75,50;1" });

            Arquivo(form, "&Importar...");

            Assert.Equal(new[] { "2 registro(s) importado(s)" }, Mensagens);
            // Imported records follow the two existing rows as rows 2 and 3, with ids 3 and 4;
            // 1:30 is stored as 1.5 and 2:15 as 2.25.
            Assert.Equal(new[] { "2 - Bruno Lima", "1 - Horas extras 50%", "1:30", "2:15" }, Linha(grid, 2));
            Assert.Equal(new[] { "1 - Ana Souza", "4 - Ajuda de custo", "150,00", "75,50" }, Linha(grid, 3));
            EventoProgramadoBiz biz = new EventoProgramadoBiz(RadarInstance.EmpresaAtual);
            Assert.Equal(new object[] { (ushort)1, 1.5m, 2.25m, 2u }, new object[] { biz.Le(3).IdEvento, biz.Le(3).ValorReferencia, biz.Le(3).ValorCalculo, biz.Le(3).GetFuncionarios().Single() });
            Assert.Equal(new object[] { (ushort)4, 150m, 75.5m, 1u }, new object[] { biz.Le(4).IdEvento, biz.Le(4).ValorReferencia, biz.Le(4).ValorCalculo, biz.Le(4).GetFuncionarios().Single() });
        }

        [Fact]
        public void ImportRefusesALineWhoseEventIsZeroAfterSavingTheLinesBefore()
        {
            MainForm form = Abre<MainForm>();
            // The first line is valid (event 2, employee 1); the second has event 0 and is
            // refused.
            File.WriteAllLines(arquivo, new[] { "2;3;3;1", "0;1:00;1:00;1" });

            Arquivo(form, "&Importar...");

            // Only the refusal message appears, with no count, yet the first line stays saved: the
            // store holds events 1, 4 and the imported 2, and the grid lists three rows.
            Assert.Equal(new[] { "O campo Evento deve estar antes dos campos Valor Referencia e Valor Calculo" }, Mensagens);
            Assert.Equal(new ushort[] { 1, 4, 2 }, new EventoProgramadoBiz(RadarInstance.EmpresaAtual).Busca().Select(e => e.IdEvento));
            Assert.Equal(3, Ctl<WKGrid>(form, "wkGrid").RowCount);
        }

        [Fact]
        public void ExportedFileImportsBackIntoTheSameEventsEmployeesAndValues()
        {
            MainForm form = Abre<MainForm>();
            EventoProgramadoBiz biz = new EventoProgramadoBiz(RadarInstance.EmpresaAtual);
            // Flattens the store to one entry per event-employee pair, sorted, so ids and how
            // employees are grouped into records don't affect the result; anonymous-type items
            // compare by value.
            Func<object[]> registros = () => biz.Busca()
                .SelectMany(e => e.GetFuncionarios().Select(f => new { e.IdEvento, e.ValorReferencia, e.ValorCalculo, f }))
                .OrderBy(r => r.IdEvento).ThenBy(r => r.f).ToArray();
            object[] antes = registros();

            Arquivo(form, "&Exportar...");
            // Every record is deleted between export and import, so the import alone has to
            // rebuild the same pairs.
            foreach (EventoProgramado ev in biz.Busca())
                biz.Exclui(ev.Id);
            Arquivo(form, "&Importar...");

            Assert.Equal(antes, registros());
            // Each operation reports two lines, one for each starting record and its single
            // employee.
            Assert.Equal(new[] { "2 registro(s) exportado(s)", "2 registro(s) importado(s)" }, Mensagens);
        }

        /// <summary>Picks Arquivo's item and gives its file dialog (Mono's own form) the file name.</summary>
        private void Arquivo(MainForm form, string item)
        {
            // The text is matched exactly, including the & mark, and Single fails the test if it
            // is missing or repeated.
            MenuItem menu = form.Menu.MenuItems[0].MenuItems.Cast<MenuItem>().Single(m => m.Text == item);
            ComDialogo(() => menu.PerformClick(), d =>
            {
                // The one editable combo box is the dialog's file name field.
                d.Controls.OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = arquivo;
                ((Button)d.AcceptButton).PerformClick();
            });
        }

        /// <summary>Deletes the test's file, then disposes the forms as Ui does.</summary>
        void IDisposable.Dispose()
        {
            // File.Delete does nothing when the file was never written, as in tests that neither
            // import nor export.
            File.Delete(arquivo);
            Dispose();
        }
    }
}
