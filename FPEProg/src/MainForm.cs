/*
 * Edits programmed event records, one employee per record, with a grid of records above and an
 * edit panel below, both driven by an EventoProgramadoRegistroEditor. The editor raises
 * MostraRegistros to fill the panel from a record and RecuperaRegistros to copy the panel back
 * into it before saving. OK and Cancelar always start a new inclusion afterwards; Excluir does so
 * only when the deletion succeeds. Typing an event code shows its description and switches both
 * value controls to that event's rule, and the grid formats values by the same rule. Opening a
 * company reloads the records and starts an inclusion, and the File menu imports and exports
 * records through one fixed field layout.
 */
#region Using directives

using System;
using System.Windows.Forms;

using WK.Importacao;
using WK.Radar;
using WK.Radar.Folha.Biz;
using WK.Radar.Objetos;
using WK.Radar.Folha.Objetos;
using WK.Radar.Windows;
using WK.Windows.Forms;
using FPEProg.WinControls;

#endregion

namespace FPEProg
{
    internal sealed class MainForm : RadarDataForm
    {
        /// <summary>
        /// Casts with as, so this gives null until the constructor has placed an
        /// EventoProgramadoRegistroEditor in the base property.
        /// </summary>
        internal EventoProgramadoRegistroEditor Editor { get { return base.Editor as EventoProgramadoRegistroEditor; } }

        private WKGrid wkGrid;
        private WKGridColumn empregadoGridColumn;
        private WKGridColumn eventoGridColumn;
        private WKGridColumn valorReferenciaGridColumn;
        private WKGridColumn valorCalculoGridColumn;
        private Panel dataPanel;
        private Label acaoLabel;
        private Label label1;
        private FuncionarioTextBox funcionarioTextBox;
        private Label descFuncionarioLabel;
        private Label label2;
        private WKTextBox eventoTextBox;
        private Label descEventoLabel;
        private Label label3;
        private ValorRegraControl valorReferenciaControl;
        private Label descValorReferenciaLabel;
        private Label label4;
        private ValorRegraControl valorCalculoControl;
        private Label descValorCalculoLabel;
        private Button okButton;
        private Button excluirButton;
        private Button cancelarButton;
        private MainMenu mainMenu;
        private MenuItem arquivoMenuItem;
        private MenuItem arquivoAbrirEmpresaMenuItem;
        private MenuItem arquivoImportarMenuItem;
        private MenuItem arquivoExportarMenuItem;
        private MenuItem separator1MenuItem;
        private MenuItem arquivoSairMenuItem;
        private OpenFileDialog openFileDialog;
        private SaveFileDialog saveFileDialog;
        private RadarCommandList radarCommandList;
        private System.ComponentModel.IContainer components;

        // The event of the record shown, so that an alteration that changes it saves with it as tag.
        private ushort idEventoAntes;

        #region Construtores
        public MainForm()
        {
            // Must come before the grid is given the editor and before its events are subscribed,
            // since both read Editor and would get null.
            base.Editor = new EventoProgramadoRegistroEditor();

            InitializeComponent();

            wkGrid.Editor = Editor;
            radarCommandList.Grid = wkGrid;
            // The Abrir Empresa item gets no Click handler in InitializeComponent; the command
            // list supplies its action here.
            radarCommandList.SetCommand(arquivoAbrirEmpresaMenuItem, radarCommandList.AbreEmpresaCommand);
            Editor.MostraRegistros += new RegistroEventHandler(OnMostraRegistros);
            Editor.RecuperaRegistros += new RegistroEventHandler(OnRecuperaRegistros);

            // A static event, so it holds a reference to this form until Dispose removes the
            // handler.
            RadarInstance.AbriuEmpresa += OnAbriuEmpresa;
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removing the handler lets the form be collected and stops closed forms from
                // reacting when a company opens.
                RadarInstance.AbriuEmpresa -= OnAbriuEmpresa;

                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region InitializeComponent
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.wkGrid = new WKGrid();
            this.empregadoGridColumn = new WKGridColumn();
            this.eventoGridColumn = new WKGridColumn();
            this.valorReferenciaGridColumn = new WKGridColumn();
            this.valorCalculoGridColumn = new WKGridColumn();
            this.dataPanel = new Panel();
            this.acaoLabel = new Label();
            this.label1 = new Label();
            this.funcionarioTextBox = new FuncionarioTextBox();
            this.descFuncionarioLabel = new Label();
            this.label2 = new Label();
            this.eventoTextBox = new WKTextBox();
            this.descEventoLabel = new Label();
            this.label3 = new Label();
            this.valorReferenciaControl = new ValorRegraControl();
            this.descValorReferenciaLabel = new Label();
            this.label4 = new Label();
            this.valorCalculoControl = new ValorRegraControl();
            this.descValorCalculoLabel = new Label();
            this.okButton = new Button();
            this.excluirButton = new Button();
            this.cancelarButton = new Button();
            this.mainMenu = new MainMenu(this.components);
            this.arquivoMenuItem = new MenuItem();
            this.arquivoAbrirEmpresaMenuItem = new MenuItem();
            this.arquivoImportarMenuItem = new MenuItem();
            this.arquivoExportarMenuItem = new MenuItem();
            this.separator1MenuItem = new MenuItem();
            this.arquivoSairMenuItem = new MenuItem();
            this.openFileDialog = new OpenFileDialog();
            this.saveFileDialog = new SaveFileDialog();
            this.radarCommandList = new RadarCommandList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.wkGrid)).BeginInit();
            this.dataPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // wkGrid
            // 
            this.wkGrid.Columns.AddRange(new WKGridColumn[] {
            this.empregadoGridColumn,
            this.eventoGridColumn,
            this.valorReferenciaGridColumn,
            this.valorCalculoGridColumn});
            this.wkGrid.Dock = System.Windows.Forms.DockStyle.Top;
            this.wkGrid.Location = new System.Drawing.Point(0, 0);
            this.wkGrid.Name = "wkGrid";
            this.wkGrid.Size = new System.Drawing.Size(560, 160);
            this.wkGrid.TabIndex = 0;
            this.wkGrid.TabStop = false;
            this.wkGrid.LoadCellStyle += new LoadCellStyleEventHandler(this.wkGrid_LoadCellStyle);
            // 
            // empregadoGridColumn
            // 
            this.empregadoGridColumn.MappingName = null;
            this.empregadoGridColumn.Text = "Empregado";
            this.empregadoGridColumn.Width = 150;
            // 
            // eventoGridColumn
            // 
            this.eventoGridColumn.MappingName = null;
            this.eventoGridColumn.Text = "Evento";
            this.eventoGridColumn.Width = 180;
            // 
            // valorReferenciaGridColumn
            // 
            this.valorReferenciaGridColumn.MappingName = null;
            this.valorReferenciaGridColumn.Text = "Valor Referência";
            this.valorReferenciaGridColumn.Width = 100;
            // 
            // valorCalculoGridColumn
            // 
            this.valorCalculoGridColumn.MappingName = null;
            this.valorCalculoGridColumn.Text = "Valor Cálculo";
            this.valorCalculoGridColumn.Width = 100;
            // 
            // dataPanel
            // 
            this.dataPanel.Controls.Add(this.acaoLabel);
            this.dataPanel.Controls.Add(this.label1);
            this.dataPanel.Controls.Add(this.funcionarioTextBox);
            this.dataPanel.Controls.Add(this.descFuncionarioLabel);
            this.dataPanel.Controls.Add(this.label2);
            this.dataPanel.Controls.Add(this.eventoTextBox);
            this.dataPanel.Controls.Add(this.descEventoLabel);
            this.dataPanel.Controls.Add(this.label3);
            this.dataPanel.Controls.Add(this.valorReferenciaControl);
            this.dataPanel.Controls.Add(this.descValorReferenciaLabel);
            this.dataPanel.Controls.Add(this.label4);
            this.dataPanel.Controls.Add(this.valorCalculoControl);
            this.dataPanel.Controls.Add(this.descValorCalculoLabel);
            this.dataPanel.Controls.Add(this.okButton);
            this.dataPanel.Controls.Add(this.excluirButton);
            this.dataPanel.Controls.Add(this.cancelarButton);
            this.dataPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataPanel.Location = new System.Drawing.Point(0, 160);
            this.dataPanel.Name = "dataPanel";
            this.dataPanel.Size = new System.Drawing.Size(560, 260);
            this.dataPanel.TabIndex = 1;
            // 
            // acaoLabel
            // 
            this.acaoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.acaoLabel.Location = new System.Drawing.Point(12, 8);
            this.acaoLabel.Name = "acaoLabel";
            this.acaoLabel.Size = new System.Drawing.Size(536, 16);
            this.acaoLabel.TabIndex = 0;
            this.acaoLabel.Text = "Inclusão";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Empregado:";
            // 
            // funcionarioTextBox
            // 
            this.funcionarioTextBox.DescricaoLabel = this.descFuncionarioLabel;
            this.funcionarioTextBox.GeneroMasculino = true;
            this.funcionarioTextBox.Location = new System.Drawing.Point(120, 36);
            this.funcionarioTextBox.Name = "funcionarioTextBox";
            this.funcionarioTextBox.Size = new System.Drawing.Size(80, 20);
            this.funcionarioTextBox.TabIndex = 2;
            // 
            // descFuncionarioLabel
            // 
            this.descFuncionarioLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.descFuncionarioLabel.Location = new System.Drawing.Point(206, 39);
            this.descFuncionarioLabel.Name = "descFuncionarioLabel";
            this.descFuncionarioLabel.Size = new System.Drawing.Size(342, 16);
            this.descFuncionarioLabel.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 65);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(44, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Evento:";
            // 
            // eventoTextBox
            // 
            this.eventoTextBox.Location = new System.Drawing.Point(120, 62);
            this.eventoTextBox.MaxLength = 5;
            this.eventoTextBox.Name = "eventoTextBox";
            this.eventoTextBox.Numerico = true;
            this.eventoTextBox.Size = new System.Drawing.Size(80, 20);
            this.eventoTextBox.TabIndex = 5;
            this.eventoTextBox.TextChanged += new System.EventHandler(this.eventoTextBox_TextChanged);
            // 
            // descEventoLabel
            // 
            this.descEventoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.descEventoLabel.Location = new System.Drawing.Point(206, 65);
            this.descEventoLabel.Name = "descEventoLabel";
            this.descEventoLabel.Size = new System.Drawing.Size(342, 16);
            this.descEventoLabel.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 92);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(90, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Valor Referência:";
            // 
            // valorReferenciaControl
            // 
            this.valorReferenciaControl.DescricaoLabel = this.descValorReferenciaLabel;
            this.valorReferenciaControl.Location = new System.Drawing.Point(120, 88);
            this.valorReferenciaControl.Name = "valorReferenciaControl";
            this.valorReferenciaControl.Size = new System.Drawing.Size(110, 23);
            this.valorReferenciaControl.TabIndex = 8;
            // 
            // descValorReferenciaLabel
            // 
            this.descValorReferenciaLabel.AutoSize = true;
            this.descValorReferenciaLabel.Location = new System.Drawing.Point(236, 92);
            this.descValorReferenciaLabel.Name = "descValorReferenciaLabel";
            this.descValorReferenciaLabel.Size = new System.Drawing.Size(0, 13);
            this.descValorReferenciaLabel.TabIndex = 9;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 121);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(74, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Valor Cálculo:";
            // 
            // valorCalculoControl
            // 
            this.valorCalculoControl.DescricaoLabel = this.descValorCalculoLabel;
            this.valorCalculoControl.Location = new System.Drawing.Point(120, 117);
            this.valorCalculoControl.Name = "valorCalculoControl";
            this.valorCalculoControl.Size = new System.Drawing.Size(110, 23);
            this.valorCalculoControl.TabIndex = 11;
            // 
            // descValorCalculoLabel
            // 
            this.descValorCalculoLabel.AutoSize = true;
            this.descValorCalculoLabel.Location = new System.Drawing.Point(236, 121);
            this.descValorCalculoLabel.Name = "descValorCalculoLabel";
            this.descValorCalculoLabel.Size = new System.Drawing.Size(0, 13);
            this.descValorCalculoLabel.TabIndex = 12;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.Location = new System.Drawing.Point(311, 225);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 13;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // excluirButton
            // 
            this.excluirButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.excluirButton.Location = new System.Drawing.Point(392, 225);
            this.excluirButton.Name = "excluirButton";
            this.excluirButton.Size = new System.Drawing.Size(75, 23);
            this.excluirButton.TabIndex = 14;
            this.excluirButton.Text = "Excluir";
            this.excluirButton.Click += new System.EventHandler(this.excluirButton_Click);
            // 
            // cancelarButton
            // 
            this.cancelarButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelarButton.CausesValidation = false;
            this.cancelarButton.Location = new System.Drawing.Point(473, 225);
            this.cancelarButton.Name = "cancelarButton";
            this.cancelarButton.Size = new System.Drawing.Size(75, 23);
            this.cancelarButton.TabIndex = 15;
            this.cancelarButton.Text = "Cancelar";
            this.cancelarButton.Click += new System.EventHandler(this.cancelarButton_Click);
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.arquivoMenuItem});
            // 
            // arquivoMenuItem
            // 
            this.arquivoMenuItem.Index = 0;
            this.arquivoMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.arquivoAbrirEmpresaMenuItem,
            this.arquivoImportarMenuItem,
            this.arquivoExportarMenuItem,
            this.separator1MenuItem,
            this.arquivoSairMenuItem});
            this.arquivoMenuItem.Text = "&Arquivo";
            // 
            // arquivoAbrirEmpresaMenuItem
            // 
            this.arquivoAbrirEmpresaMenuItem.Index = 0;
            this.arquivoAbrirEmpresaMenuItem.Text = "&Abrir Empresa...";
            // 
            // arquivoImportarMenuItem
            // 
            this.arquivoImportarMenuItem.Index = 1;
            this.arquivoImportarMenuItem.Text = "&Importar...";
            this.arquivoImportarMenuItem.Click += new System.EventHandler(this.arquivoImportarMenuItem_Click);
            // 
            // arquivoExportarMenuItem
            // 
            this.arquivoExportarMenuItem.Index = 2;
            this.arquivoExportarMenuItem.Text = "&Exportar...";
            this.arquivoExportarMenuItem.Click += new System.EventHandler(this.arquivoExportarMenuItem_Click);
            // 
            // separator1MenuItem
            // 
            this.separator1MenuItem.Index = 3;
            this.separator1MenuItem.Text = "-";
            // 
            // arquivoSairMenuItem
            // 
            this.arquivoSairMenuItem.Index = 4;
            this.arquivoSairMenuItem.Text = "&Sair";
            this.arquivoSairMenuItem.Click += new System.EventHandler(this.arquivoSairMenuItem_Click);
            // 
            // MainForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.cancelarButton;
            this.ClientSize = new System.Drawing.Size(560, 420);
            this.Controls.Add(this.dataPanel);
            this.Controls.Add(this.wkGrid);
            this.DataControlsParent = this.dataPanel;
            this.Menu = this.mainMenu;
            this.Name = "MainForm";
            this.Text = "MainForm";
            ((System.ComponentModel.ISupportInitialize)(this.wkGrid)).EndInit();
            this.dataPanel.ResumeLayout(false);
            this.dataPanel.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        #region Propriedades
        /// <summary>
        /// TryParse sets id to 0 when parsing fails, so empty or non-numeric text gives 0. "70000"
        /// also gives 0, because MaxLength 5 allows numbers above ushort's 65535.
        /// </summary>
        private ushort IdEvento
        {
            get
            {
                ushort id;
                ushort.TryParse(eventoTextBox.Text, out id);
                return id;
            }
        }
        #endregion

        #region Métodos
        /// <summary>
        /// For an unknown event this returns a new RegraDescricao, so callers always receive a rule
        /// object.
        /// </summary>
        private RegraDescricao LeRegra(ushort idEvento)
        {
            // LeDescricaoRegra fails for an event that the open company does not have.
            if (Editor.EventoBiz.Le(idEvento) == null)
                return new RegraDescricao();
            return Editor.EventoProgramadoBiz.LeDescricaoRegra(idEvento);
        }

        /// <summary>
        /// Any tipo not listed, including a default value from an unknown event's rule, puts the
        /// control in its ToNenhum mode.
        /// </summary>
        private static void MudaTipoValor(ValorRegraControl controle, TipoValorRegra tipo)
        {
            switch (tipo)
            {
                case TipoValorRegra.Horas: controle.ToHoras(); break;
                case TipoValorRegra.Dias: controle.ToDias(); break;
                case TipoValorRegra.Percentual: controle.ToPercentual(); break;
                case TipoValorRegra.Valor: controle.ToValor(); break;
                default: controle.ToNenhum(); break;
            }
        }

        /// <summary>
        /// Hours are converted with WK.Conversao.ParaHora. Every other type uses two decimals in
        /// the fixed pt-BR culture, so 1234.5 shows as "1.234,50" on any machine.
        /// </summary>
        private static string FormataValor(decimal valor, TipoValorRegra tipo)
        {
            if (tipo == TipoValorRegra.Horas)
                return WK.Conversao.ParaHora(valor).ToString();
            return valor.ToString("N2", new System.Globalization.CultureInfo("pt-BR"));
        }

        /// <summary>
        /// The field layout shared by Importa and Exporta, built fresh on each call. The employee
        /// field is the only one with a null property name.
        /// </summary>
        private static CampoDisponivelReflection[] Campos()
        {
            return new CampoDisponivelReflection[]
            {
                new CampoDisponivelReflection(2, "Evento", "IdEvento", true),
                new CampoDisponivelReflection(6, "Valor Referência", "ValorReferencia", false),
                new CampoDisponivelReflection(7, "Valor Cálculo", "ValorCalculo", false),
                new CampoDisponivelReflection(8, "Empregado", null, false)
            };
        }

        private void Importa(string arquivo)
        {
            string mensagem;
            try
            {
                // The importer gets the field layout and the full names of the record type and its
                // business class.
                ImportacaoEventoProgramado imp = new ImportacaoEventoProgramado(Campos(), typeof(EventoProgramado).FullName, typeof(EventoProgramadoBiz).FullName);
                int n = imp.Importa(arquivo);
                mensagem = n + " registro(s) importado(s)";
            }
            catch (ImportacaoException ex)
            {
                // Only ImportacaoException is turned into a message. Any other exception
                // propagates and skips the reload below.
                mensagem = ex.Message;
            }

            // Also after an error: the lines before the bad one were saved.
            Editor.Busca();
            wkGrid.Reload();
            MessageBox(mensagem);
        }

        private void Exporta(string arquivo)
        {
            try
            {
                // Uses the same field layout and type names as Importa, and reports the count that
                // Exporta returns.
                int n = new ExportacaoEventoProgramado(Campos(), typeof(EventoProgramado).FullName, typeof(EventoProgramadoBiz).FullName).Exporta(arquivo);
                MessageBox(n + " registro(s) exportado(s)");
            }
            catch (ImportacaoException ex)
            {
                MessageBox(ex.Message);
            }
        }
        #endregion

        #region Eventos do editor
        private void OnMostraRegistros(object sender, RegistroEventArgs e)
        {
            // Only the first record in the arguments is shown.
            EventoProgramado ev = (EventoProgramado)e.Registros[0].Editado;

            acaoLabel.Text = Editor.EmInclusao ? "Inclusão" : "Alteração";

            uint[] funcionarios = ev.GetFuncionarios();
            // A record with no employee shows 0, and only the first employee of a record is shown.
            funcionarioTextBox.IdFuncionario = funcionarios.Length == 0 ? 0 : funcionarios[0];
            // The employee can only be chosen during an inclusion, which matches
            // OnRecuperaRegistros adding it only then.
            funcionarioTextBox.Enabled = Editor.EmInclusao;

            // Switches the value controls to the event's rule before their values are set.
            eventoTextBox.Text = ev.IdEvento == 0 ? "" : ev.IdEvento.ToString();
            valorReferenciaControl.Valor = ev.ValorReferencia;
            valorCalculoControl.Valor = ev.ValorCalculo;
            // Kept for okButton_Click, which compares it with the event typed when the record is
            // saved.
            idEventoAntes = ev.IdEvento;

            // Deleting only makes sense for a record that already exists.
            excluirButton.Enabled = !Editor.EmInclusao;
            SetFocusInPrimeiroControle();
        }

        private void OnRecuperaRegistros(object sender, RegistroEventArgs e)
        {
            EventoProgramado ev = (EventoProgramado)e.Registros[0].Editado;

            // Invalid or overflowing event text is stored as event 0.
            ev.IdEvento = IdEvento;
            ev.ValorReferencia = valorReferenciaControl.Valor;
            ev.ValorCalculo = valorCalculoControl.Valor;

            // During an alteration the record's employee list is left as it was.
            if (Editor.EmInclusao)
                ev.AdicionaFuncionario(funcionarioTextBox.IdFuncionario);
        }

        private void OnAbriuEmpresa(object sender, EmpresaEventArgs e)
        {
            // Reloads the records for the new company and then clears the panel for an inclusion.
            Editor.Busca();
            Editor.OnInclusao();
        }
        #endregion

        #region Eventos dos controles
        /// <summary>
        /// The columns have no MappingName, so each cell's text is built here from the row's
        /// record. Each value cell calls LeRegra, which is one or two business-layer reads per
        /// cell.
        /// </summary>
        private void wkGrid_LoadCellStyle(object sender, LoadCellStyleEventArgs e)
        {
            EventoProgramado ev = (EventoProgramado)e.DataSource;

            if (e.Column == empregadoGridColumn)
            {
                uint[] funcionarios = ev.GetFuncionarios();
                Funcionario funcionario = funcionarios.Length == 0 ? null : funcionarioTextBox.FuncionarioBiz.Le(funcionarios[0]);
                e.Style.Text = funcionario == null ? "" : funcionario.Codigo + " - " + funcionario.Nome;
            }
            else if (e.Column == eventoGridColumn)
            {
                EventoSistema evento = Editor.LeEvento(ev.IdEvento);
                // An event that cannot be read shows its code alone, for example "12".
                e.Style.Text = ev.IdEvento + (evento == null ? "" : " - " + evento.Descricao);
            }
            else if (e.Column == valorReferenciaGridColumn)
                e.Style.Text = FormataValor(ev.ValorReferencia, LeRegra(ev.IdEvento).TipoValorReferencia);
            else if (e.Column == valorCalculoGridColumn)
                e.Style.Text = FormataValor(ev.ValorCalculo, LeRegra(ev.IdEvento).TipoValorCalculado);
        }

        /// <summary>
        /// Runs on every keystroke. While the text is partial or invalid, IdEvento is 0 and the
        /// description and rule follow that.
        /// </summary>
        private void eventoTextBox_TextChanged(object sender, EventArgs e)
        {
            EventoSistema evento = Editor.LeEvento(IdEvento);
            descEventoLabel.Text = evento == null ? "" : evento.Descricao;

            RegraDescricao regra = LeRegra(IdEvento);
            MudaTipoValor(valorReferenciaControl, regra.TipoValorReferencia);
            MudaTipoValor(valorCalculoControl, regra.TipoValorCalculado);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Raises RecuperaRegistros, so the record holds the panel's values before it is saved.
            Editor.Recupera();

            // An altered record whose event changed is saved with its previous event. For example,
            // a record shown with 10 and edited to 20 calls Grava(10), and an unchanged event
            // calls Grava().
            if (!Editor.EmInclusao && IdEvento != idEventoAntes)
                Editor.Grava(idEventoAntes);
            else
                Editor.Grava();

            // Reached only if saving did not throw. Otherwise the form stays on the record being
            // edited.
            Editor.OnInclusao();
        }

        private void excluirButton_Click(object sender, EventArgs e)
        {
            // The panel is cleared only when Exclui returns true.
            if (Editor.Exclui())
                Editor.OnInclusao();
        }

        private void cancelarButton_Click(object sender, EventArgs e)
        {
            // cancelarButton has CausesValidation false, so this runs even while a control holds
            // invalid input.
            Editor.OnInclusao();
        }

        private void arquivoImportarMenuItem_Click(object sender, EventArgs e)
        {
            // A cancelled dialog does nothing.
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                Importa(openFileDialog.FileName);
        }

        private void arquivoExportarMenuItem_Click(object sender, EventArgs e)
        {
            if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                Exporta(saveFileDialog.FileName);
        }

        private void arquivoSairMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion
    }
}
