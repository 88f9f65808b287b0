/*
 * Implements a Windows Forms screen that edits GradeContabil2 records. Each record has a header
 * (code, description, classification type) and a list of entry lines, where each line holds a
 * valor contábil, classification ids, a filial, debit and credit accounts, a histórico and
 * complements. When the record editor raises MostraRegistros, the fields are bound and the
 * record's lines are copied into listLancamentos. From then on, lancamentosItemEditor's Acao
 * events open, recover, validate, add, replace and remove lines in that list and redraw
 * lancamentosGrid. On OK, Editor.Recupera raises RecuperaRegistros, which writes listLancamentos
 * back into the record before Grava saves it and OnInclusao starts a new one. The type combo
 * decides how classification ids are read and shown, so it is locked while the list has lines.
 */
using ELDETEC = WK;
#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using WK;
using WK.Radar;
using WK.Radar.Folha.Objetos;
using WK.Radar.Folha.Windows;
using WK.Radar.Objetos;
using WK.Radar.Windows;
using WK.Windows;
using WK.Windows.Forms;
using WK.Windows.Forms.Validators;

#endregion

namespace FPGrdCon
{
	/// <summary>
	/// Main window: a record list (wkGrid) on top, and below it a data panel with the header fields
	/// and the entry-line editor.
	/// </summary>
	internal sealed class MainForm : RadarDataForm
    {
        /// <summary>
        /// Typed view of the base editor; the constructor assigns a GradeContabil2RegistroEditor,
        /// so the cast yields that instance.
        /// </summary>
        internal GradeContabil2RegistroEditor Editor { get { return base.Editor as GradeContabil2RegistroEditor; } }

        private RadarStatusBar radarStatusBar;
        private RadarCommandList radarCommandList;
        private RadarToolBar radarToolBar;
        private WKGrid wkGrid;
        private WKSplitter horzSplitter;
        private MenuItem exibirConfigurarListaPlaceHolderMenuItem;
        private MenuItem exibirConfigurarListaMenuItem;
        private Panel dataPanel;
        private Button okButton;
        private Button cancelarButton;
        private Label acaoLabel;
        private MainMenu mainMenu;
        private MenuItem arquivoMenuItem;
        private MenuItem arquivoAbrirEmpresaMenuItem;
        private MenuItem arquivoFecharEmpresaMenuItem;
        private MenuItem arquivoSairMenuItem;
        private MenuItem editarMenuItem;
        private MenuItem editarRecortarMenuItem;
        private MenuItem editarCopiarMenuItem;
        private MenuItem editarColarMenuItem;
        private MenuItem editarIncluirMenuItem;
        private MenuItem exibirMenuItem;
        private MenuItem exibirBarraStatusMenuItem;
        private MenuItem separator1MenuItem;
        private MenuItem separator3MenuItem;
        private MenuItem separadorMenuItem4;
        private MenuItem ajudaMenuItem;
        private MenuItem ajudaAjudaRadarMenuItem;
        private MenuItem ajudaConteudoIndiceMenuItem;
        private MenuItem separator5MenuItem;
        private MenuItem ajudaSobreMenuItem;
        private MenuItem exibirAtualizarMenuItem;
        private MenuItem menuItem2;
        private FormDataBinder formDataBinder;
        private FormValidator formValidator;
        private MenuItem editarLimparMenuItem;
        private MenuItem exibirBarraFerramentasMenuItem;
        private WKGridColumn codigoGridColumn;
        private WKGridColumn descricaoGridColumn;
        private Label label3;
        private WKTextBox descricaoTextBox;
        private Label label2;
        private WKTextBox novoCodigoTextBox;
        private WKTextBox codigoTextBox;
        private Label label1;
        private Label label4;
        private TipoGradeContabilComboBox tipoGradeComboBox;
        private GroupBox groupBox1;
        private WKGrid lancamentosGrid;
        private WKGridColumn valorContabilGridColumn;
        private WKGridColumn classificarGridColumn;
        private WKGridColumn filialGridColumn;
        private WKGridColumn debitoGridColumn;
        private WKGridColumn creditoGridColumn;
        private WKGridColumn historicoGridColumn;
        private Label label5;
        private ValorContabilTextBox valorContabilTextBox;
        private Label descValorContabilLabel;
        private CentroCustoTextBox centroDeCustoTextBox;
        private DepartamentoTextBox departamentoTextBox;
        private Label descClassificarLabel;
        private Label classificarLabel;
        private FuncionarioTextBox empregadoTextBox;
        private Label descFilialLabel;
        private Label label6;
        private FilialTextBox filialTextBox;
        private Label label7;
        private ContaLanUserControl debitoUserControl;
        private ContaLanUserControl creditoUserControl;
        private Label label8;
        private Label descHistoricoLabel;
        private Label label9;
        private HistoricoTextBox historicoTextBox;
        private ComplementosHistoricoUserControl complementosUserControl;
        private Label label10;
        private Button removerButton;
        private Button alterarButton;
        private Button adicionarButton;
        private ItensEditor lancamentosItemEditor;
        private System.ComponentModel.IContainer components;

        #region Construtores
        /// <summary>
        /// The editor is assigned before WKInitializeForm, which wires its events and status bar.
        /// TipoDadoEdicao is set after InitializeComponent, because the designer code assigns it
        /// null.
        /// </summary>
        public MainForm()
		{
			base.Editor = new GradeContabil2RegistroEditor();
            
            InitializeComponent();
            
            WKInitializeForm();

            lancamentosItemEditor.TipoDadoEdicao = typeof(LancamentoGradeContabil);
        }
		#endregion

		#region WKInitializeForm
		/// <summary>
		/// Hides the unused toolbar buttons and separator, then wires the editor events, the menu
		/// commands and the extended-search buttons. OnTipoGradeChanged runs last so the
		/// classification boxes match the combo's initial selection.
		/// </summary>
		private void WKInitializeForm()
		{
			separator1MenuItem.Visible = false;

			radarToolBar.FiltroToolBarButton.Visible = false;
			radarToolBar.ExcluirToolBarButton.Visible = false;

			Editor.StatusBar = radarStatusBar;
			wkGrid.Editor = Editor;
			// MostraRegistros fills the form, RecuperaRegistros copies the form into the record,
			// and RegistrosGravados runs after a save.
			Editor.MostraRegistros += new RegistroEventHandler(OnMostraRegistros);
			Editor.RecuperaRegistros += new RegistroEventHandler(OnRecuperaRegistros);
			Editor.RegistrosGravados += new RegistroEventHandler(OnRegistrosGravados);

			// Define a lista utilizada para organizar a recuperação de registros
			radarCommandList.Grid = wkGrid;

			radarCommandList.SetCommand(arquivoAbrirEmpresaMenuItem, radarCommandList.AbreEmpresaCommand);
			radarCommandList.SetCommand(arquivoFecharEmpresaMenuItem, radarCommandList.FechaEmpresaCommand);
			radarCommandList.SetCommand(exibirAtualizarMenuItem, radarCommandList.AtualizarCommand);
			radarCommandList.SetCommand(acaoLabel, radarCommandList.AlteracaoConsultaCommand);
			radarCommandList.SetCommand(editarIncluirMenuItem, radarCommandList.IncluirCommand);
			radarCommandList.SetCommand(exibirBarraStatusMenuItem, radarCommandList.ExibirBarraStatusCommand);
			radarCommandList.SetCommand(editarLimparMenuItem, radarCommandList.LimparCommand);
			radarCommandList.SetCommand(ajudaSobreMenuItem, radarCommandList.SobreCommand);
			radarCommandList.SetCommand(ajudaAjudaRadarMenuItem, radarCommandList.AjudaDoRadarCommand);
			radarCommandList.SetCommand(ajudaConteudoIndiceMenuItem, radarCommandList.ConteudoEIndiceCommand);
			radarCommandList.SetCommand(exibirBarraFerramentasMenuItem, radarCommandList.ExibirBarraFerramentasCommand);
			radarCommandList.SetCommand(arquivoSairMenuItem, radarCommandList.SairCommand);
			radarCommandList.SetCommand(editarCopiarMenuItem, radarCommandList.CopiarCommand);
			radarCommandList.SetCommand(editarColarMenuItem, radarCommandList.ColarCommand);
			radarCommandList.SetCommand(editarRecortarMenuItem, radarCommandList.RecortarCommand);

			ajudaSobreMenuItem.Text = "&Sobre " + WinApp.Current.Nome;
			radarToolBar.SobreToolBarButton.Visible = false;
			radarToolBar.LocalizarToolBarButton.Visible = false;
			radarToolBar.ImprimirToolBarButton.Visible = false;
			radarToolBar.AcoesSeparatorToolBarButton.Visible = false;

			// The extended buttons open a multi-selection dialog, which allows several
			// classification ids on one line.
			centroDeCustoTextBox.BotaoEstendido.Click += centroDeCustoTextBox_BotaoEstendido_Click;
			departamentoTextBox.BotaoEstendido.Click += departamentoTextBox_BotaoEstendido_Click;
			empregadoTextBox.BotaoEstendido.Click += empregadoTextBox_BotaoEstendido_Click;

			// Once a company is opened, the editor is put into inclusion mode for a new record.
			RadarInstance.InicializouEmpresa += OnInicializouEmpresa;

			OnTipoGradeChanged();
		}
		#endregion
		#region centroDeCustoTextBox_BotaoEstendido_Click
		/// <summary>
		/// Opens a multi-selection over CentroCusto records with Código/Nome columns, using a fresh
		/// CentroCustoTextBox as the search control.
		/// </summary>
		private void centroDeCustoTextBox_BotaoEstendido_Click(object sender, EventArgs e)
		{
			WKGridColumn[] columns = new WKGridColumn[]
			{
				new WKGridColumn("Código", 100, "Codigo"),
				new WKGridColumn("Nome", 200, "Nome")
			};

			centroDeCustoTextBox.ShowMultiplaSelecaoForm(new CentroCustoTextBox(), "Centro de Custo", typeof(CentroCusto), columns);
		}
		#endregion
		#region departamentoTextBox_BotaoEstendido_Click
		private void departamentoTextBox_BotaoEstendido_Click(object sender, EventArgs e)
		{
			// Same as the cost-center dialog, but the code column maps to CodigoUtilizado instead
			// of Codigo.
			WKGridColumn[] columns = new WKGridColumn[]
			{
				new WKGridColumn("Código", 100, "CodigoUtilizado"),
				new WKGridColumn("Descrição", 200, "Descricao")
			};

			departamentoTextBox.ShowMultiplaSelecaoForm(new DepartamentoTextBox(), "Departamento", typeof(Departamento), columns);
		}
		#endregion
		#region empregadoTextBox_BotaoEstendido_Click
		private void empregadoTextBox_BotaoEstendido_Click(object sender, EventArgs e)
		{
			WKGridColumn[] columns = new WKGridColumn[]
			{
				new WKGridColumn("Código", 100, "Codigo"),
				new WKGridColumn("Nome", 200, "Nome")
			};

			// The search control shows dismissed employees too, so they can be selected.
			FuncionarioTextBox empTextBox = new FuncionarioTextBox();
			empTextBox.ExibirDemitidos = true;

			empregadoTextBox.ShowMultiplaSelecaoForm(empTextBox, Funcionario.DescricaoTelaUpper, typeof(FuncionarioSimplificado), columns);
		}
		#endregion
		#region OnTipoGradeChanged
		/// <summary>
		/// Makes at most one classification box visible and enabled, according to the selected
		/// type, and sets classificarLabel to match. For Nenhum or any other value, all three are
		/// hidden and the label keeps its previous text. Each box's id is reset to 0, so a
		/// selection made under the previous type is not carried over. For example, switching from
		/// Departamento to CentroCusto zeroes and hides departamentoTextBox and shows
		/// centroDeCustoTextBox. The three boxes share one position and descClassificarLabel.
		/// </summary>
		private void OnTipoGradeChanged()
		{
			bool empregadoTextBoxVisible = false;
			bool centroCustoTextBoxVisible = false;
			bool departamentoTextBoxVisible = false;

			switch (tipoGradeComboBox.TipoGradeContabilSelecionado)
			{
				case TipoGradeContabil.CentroCusto:
					this.classificarLabel.Text = "Centro de Custo:";
					centroCustoTextBoxVisible = true;
					break;
				case TipoGradeContabil.Departamento:
					this.classificarLabel.Text = "Departamento:";
					departamentoTextBoxVisible = true;
					break;
				case TipoGradeContabil.Empregado:
					this.classificarLabel.Text = Funcionario.DescricaoTelaUpper + ":";
					empregadoTextBoxVisible = true;
					break;
				default:
					break;
			}

			centroDeCustoTextBox.IdCentro = 0;
			centroDeCustoTextBox.Enabled = centroCustoTextBoxVisible;
			centroDeCustoTextBox.Visible = centroCustoTextBoxVisible;

			departamentoTextBox.IdDepartamento = 0;
			departamentoTextBox.Enabled = departamentoTextBoxVisible;
			departamentoTextBox.Visible = departamentoTextBoxVisible;

			empregadoTextBox.IdFuncionario = 0;
			empregadoTextBox.Enabled = empregadoTextBoxVisible;
			empregadoTextBox.Visible = empregadoTextBoxVisible;
		}
		#endregion
		#region SugereNovoCodigo
		/// <summary>
		/// Both code boxes get the same suggested value because both are bound to Codigo;
		/// okButton_Click later unbinds one of them to choose which value is recovered.
		/// </summary>
		private void SugereNovoCodigo()
		{
			codigoTextBox.Text = novoCodigoTextBox.Text = Editor.GradeContabil2Biz.SugereNovoCodigo().ToString();
		}
		#endregion

		/// <summary>
		/// Working list of entry lines; the record's lines are replaced by it only in
		/// OnRecuperaRegistros.
		/// </summary>
		private List<LancamentoGradeContabil> listLancamentos = new List<LancamentoGradeContabil>();
		#region OnListaLancamentosAlterada
		/// <summary>
		/// The grid gets an array snapshot, so every change to listLancamentos must be followed by
		/// this call. The item editor is returned to inclusion, and the type combo is enabled only
		/// when the list is empty. Example: after the first line is added, Count is 1 and the combo
		/// is disabled.
		/// </summary>
		private void OnListaLancamentosAlterada()
		{
			lancamentosGrid.DataSource = listLancamentos.ToArray();
			lancamentosGrid.Reload();
			lancamentosItemEditor.OnInclusao();

			tipoGradeComboBox.Enabled = listLancamentos.Count == 0;
		}
		#endregion

		#region Dispose
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					// Disposes the designer container, which owns radarCommandList and mainMenu.
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		#region InitializeComponent
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.wkGrid = new WKGrid();
			this.codigoGridColumn = new WKGridColumn();
			this.descricaoGridColumn = new WKGridColumn();
			this.exibirConfigurarListaMenuItem = new MenuItem();
			this.exibirConfigurarListaPlaceHolderMenuItem = new MenuItem();
			this.horzSplitter = new WKSplitter();
			this.radarToolBar = new RadarToolBar();
			this.radarCommandList = new RadarCommandList(this.components);
			this.radarStatusBar = new RadarStatusBar();
			this.okButton = new Button();
			this.cancelarButton = new Button();
			this.acaoLabel = new Label();
			this.arquivoMenuItem = new MenuItem();
			this.arquivoAbrirEmpresaMenuItem = new MenuItem();
			this.arquivoFecharEmpresaMenuItem = new MenuItem();
			this.separator1MenuItem = new MenuItem();
			this.arquivoSairMenuItem = new MenuItem();
			this.editarMenuItem = new MenuItem();
			this.editarRecortarMenuItem = new MenuItem();
			this.editarCopiarMenuItem = new MenuItem();
			this.editarColarMenuItem = new MenuItem();
			this.separator3MenuItem = new MenuItem();
			this.editarIncluirMenuItem = new MenuItem();
			this.editarLimparMenuItem = new MenuItem();
			this.exibirMenuItem = new MenuItem();
			this.exibirBarraFerramentasMenuItem = new MenuItem();
			this.exibirBarraStatusMenuItem = new MenuItem();
			this.separadorMenuItem4 = new MenuItem();
			this.exibirAtualizarMenuItem = new MenuItem();
			this.menuItem2 = new MenuItem();
			this.ajudaMenuItem = new MenuItem();
			this.ajudaAjudaRadarMenuItem = new MenuItem();
			this.ajudaConteudoIndiceMenuItem = new MenuItem();
			this.separator5MenuItem = new MenuItem();
			this.ajudaSobreMenuItem = new MenuItem();
			this.label3 = new Label();
			this.descricaoTextBox = new WKTextBox();
			this.label2 = new Label();
			this.novoCodigoTextBox = new WKTextBox();
			this.codigoTextBox = new WKTextBox();
			this.label1 = new Label();
			this.label4 = new Label();
			this.tipoGradeComboBox = new TipoGradeContabilComboBox();
			this.groupBox1 = new GroupBox();
			this.removerButton = new Button();
			this.alterarButton = new Button();
			this.adicionarButton = new Button();
			this.label10 = new Label();
			this.complementosUserControl = new ComplementosHistoricoUserControl();
			this.descHistoricoLabel = new Label();
			this.label9 = new Label();
			this.label8 = new Label();
			this.departamentoTextBox = new DepartamentoTextBox();
			this.descClassificarLabel = new Label();
			this.centroDeCustoTextBox = new CentroCustoTextBox();
			this.label7 = new Label();
			this.descFilialLabel = new Label();
			this.label6 = new Label();
			this.descValorContabilLabel = new Label();
			this.label5 = new Label();
			this.lancamentosGrid = new WKGrid();
			this.valorContabilGridColumn = new WKGridColumn();
			this.classificarGridColumn = new WKGridColumn();
			this.filialGridColumn = new WKGridColumn();
			this.debitoGridColumn = new WKGridColumn();
			this.creditoGridColumn = new WKGridColumn();
			this.historicoGridColumn = new WKGridColumn();
			this.valorContabilTextBox = new ValorContabilTextBox();
			this.empregadoTextBox = new FuncionarioTextBox();
			this.filialTextBox = new FilialTextBox();
			this.debitoUserControl = new ContaLanUserControl();
			this.creditoUserControl = new ContaLanUserControl();
			this.historicoTextBox = new HistoricoTextBox();
			this.classificarLabel = new Label();
			this.dataPanel = new Panel();
			this.mainMenu = new MainMenu(this.components);
			this.formDataBinder = new FormDataBinder();
			this.formValidator = new FormValidator();
			this.lancamentosItemEditor = new ItensEditor();
			((System.ComponentModel.ISupportInitialize)(this.wkGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radarCommandList)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lancamentosGrid)).BeginInit();
			this.dataPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// wkGrid
			// 
			this.formDataBinder.SetBindActions(this.wkGrid, ELDETEC.Windows.Forms.DataBindActions.Recupera);
			this.formDataBinder.SetBindFormat(this.wkGrid, ELDETEC.Windows.Forms.DataBindFormat.Nenhum);
			this.formDataBinder.SetBindProperty(this.wkGrid, null);
			this.wkGrid.Columns.AddRange(new ELDETEC.Windows.Forms.WKGridColumn[] {
            this.codigoGridColumn,
            this.descricaoGridColumn});
			this.radarCommandList.SetCommand(this.wkGrid, null);
			this.wkGrid.Dock = System.Windows.Forms.DockStyle.Top;
			this.wkGrid.Location = new System.Drawing.Point(0, 27);
			this.wkGrid.Name = "wkGrid";
			this.wkGrid.Size = new System.Drawing.Size(634, 128);
			this.wkGrid.TabIndex = 1;
			this.wkGrid.TabStop = false;
			// 
			// codigoGridColumn
			// 
			this.codigoGridColumn.MappingName = "Codigo";
			this.codigoGridColumn.Text = "Código";
			// 
			// descricaoGridColumn
			// 
			this.descricaoGridColumn.MappingName = "Descricao";
			this.descricaoGridColumn.Text = "Descrição";
			// 
			// exibirConfigurarListaMenuItem
			// 
			this.radarCommandList.SetCommand(this.exibirConfigurarListaMenuItem, null);
			this.exibirConfigurarListaMenuItem.Index = 5;
			this.exibirConfigurarListaMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.exibirConfigurarListaPlaceHolderMenuItem});
			this.exibirConfigurarListaMenuItem.Text = "&Configurar Lista";
			this.exibirConfigurarListaMenuItem.Select += new System.EventHandler(this.exibirConfigurarListaMenuItem_Select);
			// 
			// exibirConfigurarListaPlaceHolderMenuItem
			// 
			this.radarCommandList.SetCommand(this.exibirConfigurarListaPlaceHolderMenuItem, null);
			this.exibirConfigurarListaPlaceHolderMenuItem.Index = 0;
			this.exibirConfigurarListaPlaceHolderMenuItem.Text = "";
			// 
			// horzSplitter
			// 
			this.formDataBinder.SetBindActions(this.horzSplitter, ELDETEC.Windows.Forms.DataBindActions.Recupera);
			this.formDataBinder.SetBindFormat(this.horzSplitter, ELDETEC.Windows.Forms.DataBindFormat.Nenhum);
			this.formDataBinder.SetBindProperty(this.horzSplitter, null);
			this.radarCommandList.SetCommand(this.horzSplitter, null);
			this.horzSplitter.Dock = System.Windows.Forms.DockStyle.Top;
			this.horzSplitter.Location = new System.Drawing.Point(0, 155);
			this.horzSplitter.Name = "horzSplitter";
			this.horzSplitter.Size = new System.Drawing.Size(634, 3);
			this.horzSplitter.TabIndex = 3;
			this.horzSplitter.TabStop = false;
			// 
			// radarToolBar
			// 
			this.radarToolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.formDataBinder.SetBindActions(this.radarToolBar, ELDETEC.Windows.Forms.DataBindActions.Recupera);
			this.formDataBinder.SetBindFormat(this.radarToolBar, ELDETEC.Windows.Forms.DataBindFormat.Nenhum);
			this.formDataBinder.SetBindProperty(this.radarToolBar, null);
			this.radarToolBar.ButtonSize = new System.Drawing.Size(16, 15);
			this.radarToolBar.DropDownArrows = true;
			this.radarToolBar.Location = new System.Drawing.Point(0, 0);
			this.radarToolBar.Name = "radarToolBar";
			this.radarToolBar.RadarCommandList = this.radarCommandList;
			this.radarToolBar.ShowToolTips = true;
			this.radarToolBar.Size = new System.Drawing.Size(634, 27);
			this.radarToolBar.TabIndex = 0;
			// 
			// radarCommandList
			// 
			this.radarCommandList.StatusBar = this.radarStatusBar;
			this.radarCommandList.ToolBar = this.radarToolBar;
			// 
			// radarStatusBar
			// 
			this.formDataBinder.SetBindActions(this.radarStatusBar, ELDETEC.Windows.Forms.DataBindActions.Recupera);
			this.formDataBinder.SetBindFormat(this.radarStatusBar, ELDETEC.Windows.Forms.DataBindFormat.Nenhum);
			this.formDataBinder.SetBindProperty(this.radarStatusBar, null);
			this.radarCommandList.SetCommand(this.radarStatusBar, null);
			this.radarStatusBar.Location = new System.Drawing.Point(0, 611);
			this.radarStatusBar.Name = "radarStatusBar";
			this.radarStatusBar.ShowPanels = true;
			this.radarStatusBar.Size = new System.Drawing.Size(634, 22);
			this.radarStatusBar.TabIndex = 3;
			// 
			// okButton
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.formDataBinder.SetBindActions(this.okButton, ELDETEC.Windows.Forms.DataBindActions.Recupera);
			this.formDataBinder.SetBindFormat(this.okButton, ELDETEC.Windows.Forms.DataBindFormat.Nenhum);
			this.formDataBinder.SetBindProperty(this.okButton, null);
			this.radarCommandList.SetCommand(this.okButton, null);
			this.okButton.Location = new System.Drawing.Point(471, 422);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 10;
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelarButton
			// 
			this.cancelarButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.formDataBinder.SetBindActions(this.cancelarButton, ELDETEC.Windows.Forms.DataBindActions.Recupera);
			this.formDataBinder.SetBindFormat(this.cancelarButton, ELDETEC.Windows.Forms.DataBindFormat.Nenhum);
			this.formDataBinder.SetBindProperty(this.cancelarButton, null);
			this.cancelarButton.CausesValidation = false;
			this.radarCommandList.SetCommand(this.cancelarButton, null);
			this.cancelarButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelarButton.Location = new System.Drawing.Point(552, 422);
			this.cancelarButton.Name = "cancelarButton";
			this.cancelarButton.Size = new System.Drawing.Size(75, 23);
			this.cancelarButton.TabIndex = 11;
			this.cancelarButton.Text = "Cancelar";
			this.cancelarButton.Click += new System.EventHandler(this.OnSair);
			// 
			// acaoLabel
			// 
			this.acaoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.formDataBinder.SetBindActions(this.acaoLabel, ELDETEC.Windows.Forms.DataBindActions.Recupera);
			this.formDataBinder.SetBindFormat(this.acaoLabel, ELDETEC.Windows.Forms.DataBindFormat.Nenhum);
			this.formDataBinder.SetBindProperty(this.acaoLabel, null);
			this.radarCommandList.SetCommand(this.acaoLabel, null);
			this.acaoLabel.Location = new System.Drawing.Point(12, 8);
			this.acaoLabel.Name = "acaoLabel";
			this.acaoLabel.Size = new System.Drawing.Size(608, 16);
			this.acaoLabel.TabIndex = 0;
			this.acaoLabel.Text = "Inclusão";
			// 
			// arquivoMenuItem
			// 
			this.radarCommandList.SetCommand(this.arquivoMenuItem, null);
			this.arquivoMenuItem.Index = 0;
			this.arquivoMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.arquivoAbrirEmpresaMenuItem,
            this.arquivoFecharEmpresaMenuItem,
            this.separator1MenuItem,
            this.arquivoSairMenuItem});
			this.arquivoMenuItem.Text = "&Arquivo";
			// 
			// arquivoAbrirEmpresaMenuItem
			// 
			this.radarCommandList.SetCommand(this.arquivoAbrirEmpresaMenuItem, null);
			this.arquivoAbrirEmpresaMenuItem.Index = 0;
			this.arquivoAbrirEmpresaMenuItem.Text = "&Abrir Empresa...";
			// 
			// arquivoFecharEmpresaMenuItem
			// 
			this.radarCommandList.SetCommand(this.arquivoFecharEmpresaMenuItem, null);
			this.arquivoFecharEmpresaMenuItem.Index = 1;
			this.arquivoFecharEmpresaMenuItem.Text = "&Fechar Empresa";
			// 
			// separator1MenuItem
			// 
			this.radarCommandList.SetCommand(this.separator1MenuItem, null);
			this.separator1MenuItem.Index = 2;
			this.separator1MenuItem.Text = "-";
			// 
			// arquivoSairMenuItem
			// 
			this.radarCommandList.SetCommand(this.arquivoSairMenuItem, null);
			this.arquivoSairMenuItem.Index = 3;
			this.arquivoSairMenuItem.Text = "&Sair";
			this.arquivoSairMenuItem.Click += new System.EventHandler(this.OnSair);
			// 
			// editarMenuItem
			// 
			this.radarCommandList.SetCommand(this.editarMenuItem, null);
			this.editarMenuItem.Index = 1;
			this.editarMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.editarRecortarMenuItem,
            this.editarCopiarMenuItem,
            this.editarColarMenuItem,
            this.separator3MenuItem,
            this.editarIncluirMenuItem,
            this.editarLimparMenuItem});
			this.editarMenuItem.Text = "&Editar";
			// 
			// editarRecortarMenuItem
			// 
			this.radarCommandList.SetCommand(this.editarRecortarMenuItem, null);
			this.editarRecortarMenuItem.Index = 0;
			this.editarRecortarMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
			this.editarRecortarMenuItem.Text = "&Recortar";
			// 
			// editarCopiarMenuItem
			// 
			this.radarCommandList.SetCommand(this.editarCopiarMenuItem, null);
			this.editarCopiarMenuItem.Index = 1;
			this.editarCopiarMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
			this.editarCopiarMenuItem.Text = "&Copiar";
			// 
			// editarColarMenuItem
			// 
			this.radarCommandList.SetCommand(this.editarColarMenuItem, null);
			this.editarColarMenuItem.Index = 2;
			this.editarColarMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
			this.editarColarMenuItem.Text = "Co&lar";
			// 
			// separator3MenuItem
			// 
			this.radarCommandList.SetCommand(this.separator3MenuItem, null);
			this.separator3MenuItem.Index = 3;
			this.separator3MenuItem.Text = "-";
			// 
			// editarIncluirMenuItem
			// 
			this.radarCommandList.SetCommand(this.editarIncluirMenuItem, null);
			this.editarIncluirMenuItem.Index = 4;
			this.editarIncluirMenuItem.Text = "&Incluir";
			// 
			// editarLimparMenuItem
			// 
			this.radarCommandList.SetCommand(this.editarLimparMenuItem, null);
			this.editarLimparMenuItem.Index = 5;
			this.editarLimparMenuItem.Text = "&Limpar";
			// 
			// exibirMenuItem
			// 
			this.radarCommandList.SetCommand(this.exibirMenuItem, null);
			this.exibirMenuItem.Index = 2;
			this.exibirMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.exibirBarraFerramentasMenuItem,
            this.exibirBarraStatusMenuItem,
            this.separadorMenuItem4,
            this.exibirAtualizarMenuItem,
            this.menuItem2,
            this.exibirConfigurarListaMenuItem});
			this.exibirMenuItem.Text = "E&xibir";
			// 
			// exibirBarraFerramentasMenuItem
			// 
			this.radarCommandList.SetCommand(this.exibirBarraFerramentasMenuItem, null);
			this.exibirBarraFerramentasMenuItem.Index = 0;
			this.exibirBarraFerramentasMenuItem.Text = "Barra de &Ferramentas";
			// 
			// exibirBarraStatusMenuItem
			// 
			this.radarCommandList.SetCommand(this.exibirBarraStatusMenuItem, null);
			this.exibirBarraStatusMenuItem.Index = 1;
			this.exibirBarraStatusMenuItem.Text = "Barra de &Status";
			// 
			// separadorMenuItem4
			// 
			this.radarCommandList.SetCommand(this.separadorMenuItem4, null);
			this.separadorMenuItem4.Index = 2;
			this.separadorMenuItem4.Text = "-";
			// 
			// exibirAtualizarMenuItem
			// 
			this.radarCommandList.SetCommand(this.exibirAtualizarMenuItem, null);
			this.exibirAtualizarMenuItem.Index = 3;
			this.exibirAtualizarMenuItem.Shortcut = System.Windows.Forms.Shortcut.F5;
			this.exibirAtualizarMenuItem.Text = "&Atualizar";
			// 
			// menuItem2
			// 
			this.radarCommandList.SetCommand(this.menuItem2, null);
			this.menuItem2.Index = 4;
			this.menuItem2.Text = "-";
			// 
			// ajudaMenuItem
			// 
			this.radarCommandList.SetCommand(this.ajudaMenuItem, null);
			this.ajudaMenuItem.Index = 3;
			this.ajudaMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.ajudaAjudaRadarMenuItem,
            this.ajudaConteudoIndiceMenuItem,
            this.separator5MenuItem,
            this.ajudaSobreMenuItem});
			this.ajudaMenuItem.Text = "Aj&uda";
			// 
			// ajudaAjudaRadarMenuItem
			// 
			this.radarCommandList.SetCommand(this.ajudaAjudaRadarMenuItem, null);
			this.ajudaAjudaRadarMenuItem.Index = 0;
			this.ajudaAjudaRadarMenuItem.Text = "&Ajuda do Radar";
			// 
			// ajudaConteudoIndiceMenuItem
			// 
			this.radarCommandList.SetCommand(this.ajudaConteudoIndiceMenuItem, null);
			this.ajudaConteudoIndiceMenuItem.Index = 1;
			this.ajudaConteudoIndiceMenuItem.Text = "&Conteúdo e Índice";
			// 
			// separator5MenuItem
			// 
			this.radarCommandList.SetCommand(this.separator5MenuItem, null);
			this.separator5MenuItem.Index = 2;
			this.separator5MenuItem.Text = "-";
			// 
			// ajudaSobreMenuItem
			// 
			this.radarCommandList.SetCommand(this.ajudaSobreMenuItem, null);
			this.ajudaSobreMenuItem.Index = 3;
			this.ajudaSobreMenuItem.Text = "&Sobre";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.formDataBinder.SetBindActions(this.label3, ELDETEC.Windows.Forms.DataBindActions.Recupera);
			this.formDataBinder.SetBindFormat(this.label3, ELDETEC.Windows.Forms.DataBindFormat.Nenhum);
			this.formDataBinder.SetBindProperty(this.label3, null);
			this.radarCommandList.SetCommand(this.label3, null);
			this.label3.Location = new System.Drawing.Point(12, 62);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(58, 13);
			this.label3.TabIndex = 5;
			this.label3.Text = "Descrição:";
			// 
			// descricaoTextBox
			// 
			this.descricaoTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.formDataBinder.SetBindActions(this.descricaoTextBox, ELDETEC.Windows.Forms.DataBindActions.Recupera);
			this.formDataBinder.SetBindFormat(this.descricaoTextBox, ELDETEC.Windows.Forms.DataBindFormat.Nenhum);
			this.formDataBinder.SetBindProperty(this.descricaoTextBox, "Descricao");
			this.radarCommandList.SetCommand(this.descricaoTextBox, null);
			this.descricaoTextBox.Location = new System.Drawing.Point(104, 59);
			this.descricaoTextBox.Name = "descricaoTextBox";
			this.descricaoTextBox.Size = new System.Drawing.Size(288, 20);
			this.descricaoTextBox.TabIndex = 6;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.formDataBinder.SetBindActions(this.label2, ELDETEC.Windows.Forms.DataBindActions.Recupera);
			this.formDataBinder.SetBindFormat(this.label2, ELDETEC.Windows.Forms.DataBindFormat.Nenhum);
			this.formDataBinder.SetBindProperty(this.label2, null);
			this.radarCommandList.SetCommand(this.label2, null);
			this.label2.Location = new System.Drawing.Point(188, 39);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "Novo Código:";
			// 
			// novoCodigoTextBox
			// 
			this.formDataBinder.SetBindActions(this.novoCodigoTextBox, ELDETEC.Windows.Forms.DataBindActions.Recupera);
			this.formDataBinder.SetBindFormat(this.novoCodigoTextBox, ELDETEC.Windows.Forms.DataBindFormat.Nenhum);
			this.formDataBinder.SetBindProperty(this.novoCodigoTextBox, "Codigo");
			this.radarCommandList.SetCommand(this.novoCodigoTextBox, null);
			this.novoCodigoTextBox.Location = new System.Drawing.Point(266, 32);
			this.novoCodigoTextBox.MaxLength = 4;
			this.novoCodigoTextBox.Name = "novoCodigoTextBox";
			this.novoCodigoTextBox.Numerico = true;
			this.novoCodigoTextBox.Size = new System.Drawing.Size(56, 20);
			this.novoCodigoTextBox.TabIndex = 4;
			// 
			// codigoTextBox
			// 
			this.formDataBinder.SetBindActions(this.codigoTextBox, ELDETEC.Windows.Forms.DataBindActions.Recupera);
			this.formDataBinder.SetBindFormat(this.codigoTextBox, ELDETEC.Windows.Forms.DataBindFormat.Nenhum);
			this.formDataBinder.SetBindProperty(this.codigoTextBox, "Codigo");
			this.radarCommandList.SetCommand(this.codigoTextBox, null);
			this.codigoTextBox.Location = new System.Drawing.Point(104, 32);
			this.codigoTextBox.MaxLength = 4;
			this.codigoTextBox.Name = "codigoTextBox";
			this.codigoTextBox.Numerico = true;
			this.codigoTextBox.Size = new System.Drawing.Size(56, 20);
			this.codigoTextBox.TabIndex = 2;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.formDataBinder.SetBindActions(this.label1, ELDETEC.Windows.Forms.DataBindActions.Recupera);
			this.formDataBinder.SetBindFormat(this.label1, ELDETEC.Windows.Forms.DataBindFormat.Nenhum);
			this.formDataBinder.SetBindProperty(this.label1, null);
			this.radarCommandList.SetCommand(this.label1, null);
			this.label1.Location = new System.Drawing.Point(12, 39);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(43, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Código:";
			// 
			// label4
			// 
			this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label4.AutoSize = true;
			this.formDataBinder.SetBindActions(this.label4, ELDETEC.Windows.Forms.DataBindActions.Recupera);
			this.formDataBinder.SetBindFormat(this.label4, ELDETEC.Windows.Forms.DataBindFormat.Nenhum);
			this.formDataBinder.SetBindProperty(this.label4, null);
			this.radarCommandList.SetCommand(this.label4, null);
			this.label4.Location = new System.Drawing.Point(398, 62);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(110, 13);
			this.label4.TabIndex = 7;
			this.label4.Text = "Classificar contas por:";
			// 
			// tipoGradeComboBox
			// 
			this.tipoGradeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.formDataBinder.SetBindActions(this.tipoGradeComboBox, ELDETEC.Windows.Forms.DataBindActions.Recupera);
			this.formDataBinder.SetBindFormat(this.tipoGradeComboBox, ELDETEC.Windows.Forms.DataBindFormat.Bool);
			this.formDataBinder.SetBindProperty(this.tipoGradeComboBox, "Tipo");
			this.radarCommandList.SetCommand(this.tipoGradeComboBox, null);
			this.tipoGradeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tipoGradeComboBox.Filtro = new string[0];
			this.tipoGradeComboBox.FormattingEnabled = true;
			this.tipoGradeComboBox.Location = new System.Drawing.Point(514, 58);
			this.tipoGradeComboBox.Name = "tipoGradeComboBox";
			this.tipoGradeComboBox.Size = new System.Drawing.Size(106, 21);
			this.tipoGradeComboBox.TabIndex = 8;
			this.tipoGradeComboBox.SelectedIndexChanged += new System.EventHandler(this.tipoGradeComboBox_SelectedIndexChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.formDataBinder.SetBindActions(this.groupBox1, ELDETEC.Windows.Forms.DataBindActions.Recupera);
			this.formDataBinder.SetBindFormat(this.groupBox1, ELDETEC.Windows.Forms.DataBindFormat.Nenhum);
			this.formDataBinder.SetBindProperty(this.groupBox1, null);
			this.radarCommandList.SetCommand(this.groupBox1, null);
			this.groupBox1.Controls.Add(this.removerButton);
			this.groupBox1.Controls.Add(this.alterarButton);
			this.groupBox1.Controls.Add(this.adicionarButton);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.complementosUserControl);
			this.groupBox1.Controls.Add(this.descHistoricoLabel);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.departamentoTextBox);
			this.groupBox1.Controls.Add(this.centroDeCustoTextBox);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.descFilialLabel);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.descValorContabilLabel);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.lancamentosGrid);
			this.groupBox1.Controls.Add(this.valorContabilTextBox);
			this.groupBox1.Controls.Add(this.empregadoTextBox);
			this.groupBox1.Controls.Add(this.filialTextBox);
			this.groupBox1.Controls.Add(this.debitoUserControl);
			this.groupBox1.Controls.Add(this.creditoUserControl);
			this.groupBox1.Controls.Add(this.historicoTextBox);
			this.groupBox1.Controls.Add(this.classificarLabel);
			this.groupBox1.Controls.Add(this.descClassificarLabel);
			this.groupBox1.Location = new System.Drawing.Point(15, 89);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(612, 327);
			this.groupBox1.TabIndex = 9;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Lançamentos";
			// 
			// removerButton
			// 
			this.removerButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.formDataBinder.SetBindActions(this.removerButton, ELDETEC.Windows.Forms.DataBindActions.Recupera);
			this.formDataBinder.SetBindFormat(this.removerButton, ELDETEC.Windows.Forms.DataBindFormat.Nenhum);
			this.formDataBinder.SetBindProperty(this.removerButton, null);
			this.radarCommandList.SetCommand(this.removerButton, null);
			this.removerButton.Location = new System.Drawing.Point(530, 298);
			this.removerButton.Name = "removerButton";
			this.removerButton.Size = new System.Drawing.Size(75, 23);
			this.removerButton.TabIndex = 23;
			this.removerButton.Text = "&Remover";
			this.removerButton.UseVisualStyleBackColor = true;
			// 
			// alterarButton
			// 
			this.alterarButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.formDataBinder.SetBindActions(this.alterarButton, ELDETEC.Windows.Forms.DataBindActions.Recupera);
			this.formDataBinder.SetBindFormat(this.alterarButton, ELDETEC.Windows.Forms.DataBindFormat.Nenhum);
			this.formDataBinder.SetBindProperty(this.alterarButton, null);
			this.radarCommandList.SetCommand(this.alterarButton, null);
			this.alterarButton.Location = new System.Drawing.Point(449, 298);
			this.alterarButton.Name = "alterarButton";
			this.alterarButton.Size = new System.Drawing.Size(75, 23);
			this.alterarButton.TabIndex = 22;
			this.alterarButton.Text = "&Alterar";
			this.alterarButton.UseVisualStyleBackColor = true;
			// 
			// adicionarButton
			// 
			this.adicionarButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.formDataBinder.SetBindActions(this.adicionarButton, ELDETEC.Windows.Forms.DataBindActions.Recupera);
			this.formDataBinder.SetBindFormat(this.adicionarButton, ELDETEC.Windows.Forms.DataBindFormat.Nenhum);
			this.formDataBinder.SetBindProperty(this.adicionarButton, null);
			this.radarCommandList.SetCommand(this.adicionarButton, null);
			this.adicionarButton.Location = new System.Drawing.Point(368, 298);
			this.adicionarButton.Name = "adicionarButton";
			this.adicionarButton.Size = new System.Drawing.Size(75, 23);
			this.adicionarButton.TabIndex = 21;
			this.adicionarButton.Text = "&Adicionar";
			this.adicionarButton.UseVisualStyleBackColor = true;
			// 
			// label10
			// 
			this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label10.AutoSize = true;
			this.formDataBinder.SetBindActions(this.label10, ELDETEC.Windows.Forms.DataBindActions.Recupera);
			this.formDataBinder.SetBindFormat(this.label10, ELDETEC.Windows.Forms.DataBindFormat.Nenhum);
			this.formDataBinder.SetBindProperty(this.label10, null);
			this.radarCommandList.SetCommand(this.label10, null);
			this.label10.Location = new System.Drawing.Point(6, 275);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(79, 13);
			this.label10.TabIndex = 19;
			this.label10.Text = "Complementos:";
			// 
			// complementosUserControl
			// 
			this.complementosUserControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.complementosUserControl.AutoSize = true;
			this.formDataBinder.SetBindActions(this.complementosUserControl, ELDETEC.Windows.Forms.DataBindActions.Recupera);
			this.formDataBinder.SetBindFormat(this.complementosUserControl, ELDETEC.Windows.Forms.DataBindFormat.Nenhum);
			this.formDataBinder.SetBindProperty(this.complementosUserControl, null);
			this.radarCommandList.SetCommand(this.complementosUserControl, null);
			this.complementosUserControl.Location = new System.Drawing.Point(98, 271);
			this.complementosUserControl.Name = "complementosUserControl";
			this.complementosUserControl.Size = new System.Drawing.Size(453, 24);
			this.complementosUserControl.TabIndex = 20;
			// 
			// descHistoricoLabel
			// 
			this.descHistoricoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.formDataBinder.SetBindActions(this.descHistoricoLabel, ELDETEC.Windows.Forms.DataBindActions.Recupera);
			this.formDataBinder.SetBindFormat(this.descHistoricoLabel, ELDETEC.Windows.Forms.DataBindFormat.Nenhum);
			this.formDataBinder.SetBindProperty(this.descHistoricoLabel, null);
			this.radarCommandList.SetCommand(this.descHistoricoLabel, null);
			this.descHistoricoLabel.Location = new System.Drawing.Point(175, 248);
			this.descHistoricoLabel.Name = "descHistoricoLabel";
			this.descHistoricoLabel.Size = new System.Drawing.Size(430, 13);
			this.descHistoricoLabel.TabIndex = 18;
			// 
			// label9
			// 
			this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label9.AutoSize = true;
			this.formDataBinder.SetBindActions(this.label9, ELDETEC.Windows.Forms.DataBindActions.Recupera);
			this.formDataBinder.SetBindFormat(this.label9, ELDETEC.Windows.Forms.DataBindFormat.Nenhum);
			this.formDataBinder.SetBindProperty(this.label9, null);
			this.radarCommandList.SetCommand(this.label9, null);
			this.label9.Location = new System.Drawing.Point(6, 248);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(51, 13);
			this.label9.TabIndex = 16;
			this.label9.Text = "Histórico:";
			// 
			// label8
			// 
			this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label8.AutoSize = true;
			this.formDataBinder.SetBindActions(this.label8, ELDETEC.Windows.Forms.DataBindActions.Recupera);
			this.formDataBinder.SetBindFormat(this.label8, ELDETEC.Windows.Forms.DataBindFormat.Nenhum);
			this.formDataBinder.SetBindProperty(this.label8, null);
			this.radarCommandList.SetCommand(this.label8, null);
			this.label8.Location = new System.Drawing.Point(6, 222);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(43, 13);
			this.label8.TabIndex = 14;
			this.label8.Text = "Crédito:";
			// 
			// departamentoTextBox
			// 
			this.departamentoTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.formDataBinder.SetBindActions(this.departamentoTextBox, ELDETEC.Windows.Forms.DataBindActions.Recupera);
			this.formDataBinder.SetBindFormat(this.departamentoTextBox, ELDETEC.Windows.Forms.DataBindFormat.Nenhum);
			this.formDataBinder.SetBindProperty(this.departamentoTextBox, "");
			this.radarCommandList.SetCommand(this.departamentoTextBox, null);
			this.departamentoTextBox.DescricaoLabel = this.descClassificarLabel;
			this.departamentoTextBox.GeneroMasculino = true;
			this.departamentoTextBox.Location = new System.Drawing.Point(98, 115);
			this.departamentoTextBox.Name = "departamentoTextBox";
			this.departamentoTextBox.ObjetosSelecionados = null;
			this.departamentoTextBox.Size = new System.Drawing.Size(71, 20);
			this.departamentoTextBox.TabIndex = 2;
			this.departamentoTextBox.ZeroComoTodos = true;
			// 
			// descClassificarLabel
			// 
			this.descClassificarLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.formDataBinder.SetBindActions(this.descClassificarLabel, ELDETEC.Windows.Forms.DataBindActions.Recupera);
			this.formDataBinder.SetBindFormat(this.descClassificarLabel, ELDETEC.Windows.Forms.DataBindFormat.Nenhum);
			this.formDataBinder.SetBindProperty(this.descClassificarLabel, null);
			this.radarCommandList.SetCommand(this.descClassificarLabel, null);
			this.descClassificarLabel.Location = new System.Drawing.Point(188, 122);
			this.descClassificarLabel.Name = "descClassificarLabel";
			this.descClassificarLabel.Size = new System.Drawing.Size(418, 13);
			this.descClassificarLabel.TabIndex = 5;
			// 
			// centroDeCustoTextBox
			// 
			this.centroDeCustoTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.formDataBinder.SetBindActions(this.centroDeCustoTextBox, ELDETEC.Windows.Forms.DataBindActions.Recupera);
			this.formDataBinder.SetBindFormat(this.centroDeCustoTextBox, ELDETEC.Windows.Forms.DataBindFormat.Nenhum);
			this.formDataBinder.SetBindProperty(this.centroDeCustoTextBox, "");
			this.radarCommandList.SetCommand(this.centroDeCustoTextBox, null);
			this.centroDeCustoTextBox.DescricaoLabel = this.descClassificarLabel;
			this.centroDeCustoTextBox.GeneroMasculino = true;
			this.centroDeCustoTextBox.Location = new System.Drawing.Point(98, 115);
			this.centroDeCustoTextBox.Name = "centroDeCustoTextBox";
			this.centroDeCustoTextBox.ObjetosSelecionados = null;
			this.centroDeCustoTextBox.Size = new System.Drawing.Size(71, 20);
			this.centroDeCustoTextBox.TabIndex = 3;
			this.centroDeCustoTextBox.ZeroComoTodos = true;
			// 
			// label7
			// 
			this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label7.AutoSize = true;
			this.formDataBinder.SetBindActions(this.label7, ELDETEC.Windows.Forms.DataBindActions.Recupera);
			this.formDataBinder.SetBindFormat(this.label7, ELDETEC.Windows.Forms.DataBindFormat.Nenhum);
			this.formDataBinder.SetBindProperty(this.label7, null);
			this.radarCommandList.SetCommand(this.label7, null);
			this.label7.Location = new System.Drawing.Point(6, 196);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(41, 13);
			this.label7.TabIndex = 12;
			this.label7.Text = "Débito:";
			// 
			// descFilialLabel
			// 
			this.descFilialLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.formDataBinder.SetBindActions(this.descFilialLabel, ELDETEC.Windows.Forms.DataBindActions.Recupera);
			this.formDataBinder.SetBindFormat(this.descFilialLabel, ELDETEC.Windows.Forms.DataBindFormat.Nenhum);
			this.formDataBinder.SetBindProperty(this.descFilialLabel, null);
			this.radarCommandList.SetCommand(this.descFilialLabel, null);
			this.descFilialLabel.Location = new System.Drawing.Point(175, 170);
			this.descFilialLabel.Name = "descFilialLabel";
			this.descFilialLabel.Size = new System.Drawing.Size(430, 13);
			this.descFilialLabel.TabIndex = 11;
			// 
			// label6
			// 
			this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label6.AutoSize = true;
			this.formDataBinder.SetBindActions(this.label6, ELDETEC.Windows.Forms.DataBindActions.Recupera);
			this.formDataBinder.SetBindFormat(this.label6, ELDETEC.Windows.Forms.DataBindFormat.Nenhum);
			this.formDataBinder.SetBindProperty(this.label6, null);
			this.radarCommandList.SetCommand(this.label6, null);
			this.label6.Location = new System.Drawing.Point(6, 170);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(71, 13);
			this.label6.TabIndex = 9;
			this.label6.Text = "Filial Contábil:";
			// 
			// descValorContabilLabel
			// 
			this.descValorContabilLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.formDataBinder.SetBindActions(this.descValorContabilLabel, ELDETEC.Windows.Forms.DataBindActions.Recupera);
			this.formDataBinder.SetBindFormat(this.descValorContabilLabel, ELDETEC.Windows.Forms.DataBindFormat.Nenhum);
			this.formDataBinder.SetBindProperty(this.descValorContabilLabel, null);
			this.radarCommandList.SetCommand(this.descValorContabilLabel, null);
			this.descValorContabilLabel.Location = new System.Drawing.Point(175, 144);
			this.descValorContabilLabel.Name = "descValorContabilLabel";
			this.descValorContabilLabel.Size = new System.Drawing.Size(430, 13);
			this.descValorContabilLabel.TabIndex = 8;
			// 
			// label5
			// 
			this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label5.AutoSize = true;
			this.formDataBinder.SetBindActions(this.label5, ELDETEC.Windows.Forms.DataBindActions.Recupera);
			this.formDataBinder.SetBindFormat(this.label5, ELDETEC.Windows.Forms.DataBindFormat.Nenhum);
			this.formDataBinder.SetBindProperty(this.label5, null);
			this.radarCommandList.SetCommand(this.label5, null);
			this.label5.Location = new System.Drawing.Point(6, 144);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(75, 13);
			this.label5.TabIndex = 6;
			this.label5.Text = "Valor Contábil:";
			// 
			// lancamentosGrid
			// 
			this.lancamentosGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.formDataBinder.SetBindActions(this.lancamentosGrid, ELDETEC.Windows.Forms.DataBindActions.Recupera);
			this.formDataBinder.SetBindFormat(this.lancamentosGrid, ELDETEC.Windows.Forms.DataBindFormat.Nenhum);
			this.formDataBinder.SetBindProperty(this.lancamentosGrid, null);
			this.lancamentosGrid.Columns.AddRange(new ELDETEC.Windows.Forms.WKGridColumn[] {
            this.valorContabilGridColumn,
            this.classificarGridColumn,
            this.filialGridColumn,
            this.debitoGridColumn,
            this.creditoGridColumn,
            this.historicoGridColumn});
			this.radarCommandList.SetCommand(this.lancamentosGrid, null);
			this.lancamentosGrid.Location = new System.Drawing.Point(6, 19);
			this.lancamentosGrid.Name = "lancamentosGrid";
			this.lancamentosGrid.Size = new System.Drawing.Size(599, 90);
			this.lancamentosGrid.TabIndex = 0;
			this.lancamentosGrid.LoadCellStyle += new ELDETEC.Windows.Forms.LoadCellStyleEventHandler(this.lancamentosGrid_LoadCellStyle);
			// 
			// valorContabilGridColumn
			// 
			this.valorContabilGridColumn.MappingName = null;
			this.valorContabilGridColumn.Text = "Valor Contábil";
			// 
			// classificarGridColumn
			// 
			this.classificarGridColumn.MappingName = null;
			this.classificarGridColumn.Text = "Classificar por";
			// 
			// filialGridColumn
			// 
			this.filialGridColumn.MappingName = null;
			this.filialGridColumn.Text = "Filial Contábil";
			// 
			// debitoGridColumn
			// 
			this.debitoGridColumn.MappingName = null;
			this.debitoGridColumn.Text = "Débito";
			// 
			// creditoGridColumn
			// 
			this.creditoGridColumn.MappingName = null;
			this.creditoGridColumn.Text = "Crédito";
			// 
			// historicoGridColumn
			// 
			this.historicoGridColumn.MappingName = null;
			this.historicoGridColumn.Text = "Histórico";
			// 
			// valorContabilTextBox
			// 
			this.valorContabilTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.formDataBinder.SetBindActions(this.valorContabilTextBox, ELDETEC.Windows.Forms.DataBindActions.Recupera);
			this.formDataBinder.SetBindFormat(this.valorContabilTextBox, ELDETEC.Windows.Forms.DataBindFormat.Nenhum);
			this.formDataBinder.SetBindProperty(this.valorContabilTextBox, "");
			this.radarCommandList.SetCommand(this.valorContabilTextBox, null);
			this.valorContabilTextBox.DescricaoLabel = this.descValorContabilLabel;
			this.valorContabilTextBox.GeneroMasculino = true;
			this.valorContabilTextBox.Location = new System.Drawing.Point(98, 141);
			this.valorContabilTextBox.Name = "valorContabilTextBox";
			this.valorContabilTextBox.ObjetosSelecionados = null;
			this.valorContabilTextBox.Size = new System.Drawing.Size(71, 20);
			this.valorContabilTextBox.TabIndex = 7;
			// 
			// empregadoTextBox
			// 
			this.empregadoTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.formDataBinder.SetBindActions(this.empregadoTextBox, ELDETEC.Windows.Forms.DataBindActions.Recupera);
			this.formDataBinder.SetBindFormat(this.empregadoTextBox, ELDETEC.Windows.Forms.DataBindFormat.Nenhum);
			this.formDataBinder.SetBindProperty(this.empregadoTextBox, "");
			this.radarCommandList.SetCommand(this.empregadoTextBox, null);
			this.empregadoTextBox.DescricaoLabel = this.descClassificarLabel;
			this.empregadoTextBox.ExibirDemitidos = true;
			this.empregadoTextBox.FilialTextBox = null;
			this.empregadoTextBox.GeneroMasculino = true;
			this.empregadoTextBox.Location = new System.Drawing.Point(98, 115);
			this.empregadoTextBox.Name = "empregadoTextBox";
			this.empregadoTextBox.ObjetosSelecionados = null;
			this.empregadoTextBox.Size = new System.Drawing.Size(71, 20);
			this.empregadoTextBox.TabIndex = 4;
			this.empregadoTextBox.ZeroComoTodos = true;
			// 
			// filialTextBox
			// 
			this.filialTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.formDataBinder.SetBindActions(this.filialTextBox, ELDETEC.Windows.Forms.DataBindActions.Recupera);
			this.formDataBinder.SetBindFormat(this.filialTextBox, ELDETEC.Windows.Forms.DataBindFormat.Nenhum);
			this.formDataBinder.SetBindProperty(this.filialTextBox, "");
			this.radarCommandList.SetCommand(this.filialTextBox, null);
			this.filialTextBox.DescricaoLabel = this.descFilialLabel;
			this.filialTextBox.GeneroMasculino = true;
			this.filialTextBox.Location = new System.Drawing.Point(98, 167);
			this.filialTextBox.Name = "filialTextBox";
			this.filialTextBox.ObjetosSelecionados = null;
			this.filialTextBox.Size = new System.Drawing.Size(71, 20);
			this.filialTextBox.TabIndex = 10;
			this.filialTextBox.RegistroChanged += new System.EventHandler(this.filialTextBox_RegistroChanged);
			// 
			// debitoUserControl
			// 
			this.debitoUserControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.formDataBinder.SetBindActions(this.debitoUserControl, ELDETEC.Windows.Forms.DataBindActions.Recupera);
			this.formDataBinder.SetBindFormat(this.debitoUserControl, ELDETEC.Windows.Forms.DataBindFormat.Nenhum);
			this.formDataBinder.SetBindProperty(this.debitoUserControl, null);
			this.radarCommandList.SetCommand(this.debitoUserControl, null);
			this.debitoUserControl.Location = new System.Drawing.Point(98, 193);
			this.debitoUserControl.Name = "debitoUserControl";
			this.debitoUserControl.Size = new System.Drawing.Size(507, 20);
			this.debitoUserControl.TabIndex = 13;
			this.debitoUserControl.TipoRateio = ELDETEC.Radar.Objetos.TipoRateioContabil.Debito;
			// 
			// creditoUserControl
			// 
			this.creditoUserControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.formDataBinder.SetBindActions(this.creditoUserControl, ELDETEC.Windows.Forms.DataBindActions.Recupera);
			this.formDataBinder.SetBindFormat(this.creditoUserControl, ELDETEC.Windows.Forms.DataBindFormat.Nenhum);
			this.formDataBinder.SetBindProperty(this.creditoUserControl, null);
			this.radarCommandList.SetCommand(this.creditoUserControl, null);
			this.creditoUserControl.Location = new System.Drawing.Point(98, 219);
			this.creditoUserControl.Name = "creditoUserControl";
			this.creditoUserControl.Size = new System.Drawing.Size(507, 20);
			this.creditoUserControl.TabIndex = 15;
			this.creditoUserControl.TipoRateio = ELDETEC.Radar.Objetos.TipoRateioContabil.Credito;
			// 
			// historicoTextBox
			// 
			this.historicoTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.formDataBinder.SetBindActions(this.historicoTextBox, ELDETEC.Windows.Forms.DataBindActions.Recupera);
			this.formDataBinder.SetBindFormat(this.historicoTextBox, ELDETEC.Windows.Forms.DataBindFormat.Nenhum);
			this.formDataBinder.SetBindProperty(this.historicoTextBox, null);
			this.radarCommandList.SetCommand(this.historicoTextBox, null);
			this.historicoTextBox.DescricaoLabel = this.descHistoricoLabel;
			this.historicoTextBox.GeneroMasculino = true;
			this.historicoTextBox.Location = new System.Drawing.Point(98, 245);
			this.historicoTextBox.MaxLength = 5;
			this.historicoTextBox.Name = "historicoTextBox";
			this.historicoTextBox.ObjetosSelecionados = null;
			this.historicoTextBox.Size = new System.Drawing.Size(71, 20);
			this.historicoTextBox.TabIndex = 17;
			this.historicoTextBox.RegistroChanged += new System.EventHandler(this.historicoTextBox_RegistroChanged);
			// 
			// classificarLabel
			// 
			this.classificarLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.classificarLabel.AutoSize = true;
			this.formDataBinder.SetBindActions(this.classificarLabel, ELDETEC.Windows.Forms.DataBindActions.Recupera);
			this.formDataBinder.SetBindFormat(this.classificarLabel, ELDETEC.Windows.Forms.DataBindFormat.Nenhum);
			this.formDataBinder.SetBindProperty(this.classificarLabel, null);
			this.radarCommandList.SetCommand(this.classificarLabel, null);
			this.classificarLabel.Location = new System.Drawing.Point(6, 118);
			this.classificarLabel.Name = "classificarLabel";
			this.classificarLabel.Size = new System.Drawing.Size(77, 13);
			this.classificarLabel.TabIndex = 1;
			this.classificarLabel.Text = "Departamento:";
			// 
			// dataPanel
			// 
			this.dataPanel.AutoScroll = true;
			this.dataPanel.AutoScrollMinSize = new System.Drawing.Size(480, 190);
			this.dataPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.dataPanel.Controls.Add(this.groupBox1);
			this.dataPanel.Controls.Add(this.tipoGradeComboBox);
			this.dataPanel.Controls.Add(this.label4);
			this.dataPanel.Controls.Add(this.label3);
			this.dataPanel.Controls.Add(this.descricaoTextBox);
			this.dataPanel.Controls.Add(this.label2);
			this.dataPanel.Controls.Add(this.novoCodigoTextBox);
			this.dataPanel.Controls.Add(this.codigoTextBox);
			this.dataPanel.Controls.Add(this.label1);
			this.dataPanel.Controls.Add(this.acaoLabel);
			this.dataPanel.Controls.Add(this.okButton);
			this.dataPanel.Controls.Add(this.cancelarButton);
			this.dataPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataPanel.Location = new System.Drawing.Point(0, 158);
			this.dataPanel.Name = "dataPanel";
			this.dataPanel.Size = new System.Drawing.Size(634, 453);
			this.dataPanel.TabIndex = 2;
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.arquivoMenuItem,
            this.editarMenuItem,
            this.exibirMenuItem,
            this.ajudaMenuItem});
			// 
			// lancamentosItemEditor
			// 
			this.lancamentosItemEditor.AdicionarButton = this.adicionarButton;
			this.lancamentosItemEditor.AlterarButton = this.alterarButton;
			this.lancamentosItemEditor.Grid = this.lancamentosGrid;
			this.lancamentosItemEditor.RemoverButton = this.removerButton;
			this.lancamentosItemEditor.TipoDadoEdicao = null;
			this.lancamentosItemEditor.Acao += new ELDETEC.Windows.Forms.ItensEditorEventHandler(this.lancamentosItemEditor_Acao);
			// 
			// MainForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.formDataBinder.SetBindActions(this, ELDETEC.Windows.Forms.DataBindActions.Recupera);
			this.formDataBinder.SetBindFormat(this, ELDETEC.Windows.Forms.DataBindFormat.Nenhum);
			this.formDataBinder.SetBindProperty(this, null);
			this.CancelButton = this.cancelarButton;
			this.ClientSize = new System.Drawing.Size(634, 633);
			this.radarCommandList.SetCommand(this, null);
			this.Controls.Add(this.dataPanel);
			this.Controls.Add(this.horzSplitter);
			this.Controls.Add(this.wkGrid);
			this.Controls.Add(this.radarStatusBar);
			this.Controls.Add(this.radarToolBar);
			this.DataControlsParent = this.dataPanel;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Menu = this.mainMenu;
			this.Name = "MainForm";
			this.Text = "MainForm";
			((System.ComponentModel.ISupportInitialize)(this.wkGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radarCommandList)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.lancamentosGrid)).EndInit();
			this.dataPanel.ResumeLayout(false);
			this.dataPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

        }
		#endregion

        #region OnSair
        private void OnSair( Object sender, EventArgs e )
		{
		    // Both Cancelar and Arquivo/Sair end the whole application, not just this form.
		    Application.Exit();
		}
        #endregion

        #region OnRegistrosGravados
        private void OnRegistrosGravados( object sender, RegistroEventArgs e )
		{
			// After a save, a new code is suggested for the next inclusion.
			SugereNovoCodigo();
		}
		#endregion

		#region OnRecuperaRegistros
		private void OnRecuperaRegistros( object sender, RegistroEventArgs e )
		{
			// The binder copies the bound fields into the records first; the lines are then
			// handled by hand, because lancamentosGrid has no bound property.
			formDataBinder.Recupera(e.Registros);

			// Coloca no registro todos os lançamentos
			GradeContabil2 grd = (GradeContabil2)e.Registros[0].Editado;
			// Only the first record is handled. Its lines are cleared and rebuilt from
			// listLancamentos in list order, so lines removed in the form disappear from the
			// record.
			grd.LimpaLancamentos();

			foreach (LancamentoGradeContabil lan in listLancamentos)
			{
				grd.AdicionaLancamento(lan);
			}
		}
		#endregion

		#region OnMostraRegistros
		private void OnMostraRegistros( object sender, RegistroEventArgs e )
		{
			// Restores both Codigo bindings, since okButton_Click clears one of them before each
			// save.
			formDataBinder.SetBindProperty(codigoTextBox, "Codigo");
			formDataBinder.SetBindProperty(novoCodigoTextBox, "Codigo");
			formDataBinder.Mostra(e.Registros);

			// In inclusion the code is typed in codigoTextBox. In alteration the code box is
			// locked and novoCodigoTextBox takes a new code.
			codigoTextBox.Enabled = Editor.EmInclusao;

			novoCodigoTextBox.Enabled = !Editor.EmInclusao;


            #region Preenche os campos de acordo com o tipo da GC
            GradeContabil2 grd = (GradeContabil2)e.Registros[0].Editado;
            #region tratamento lancamentos
            // Replaces the working list with one built from the record's lines, so edits made in
            // the form reach the record only through OnRecuperaRegistros.
            listLancamentos = CollectionHelper.CloneGenericList(grd.GetLancamentos());

            OnListaLancamentosAlterada();
            #endregion tratamento lancamentos

            if (Editor.EmInclusao)
			{
				wkGrid.Selections.Clear();

				// A code of "0" or an empty code gets a suggestion; any other typed code is kept.
				if (codigoTextBox.Text == "0" || codigoTextBox.Text == "")
					SugereNovoCodigo();

				SetFocusInPrimeiroControle();
			}
            #endregion
        }
		#endregion

        /// <summary>
        /// Raised after a company is initialized; starts a new inclusion.
        /// </summary>
        private void OnInicializouEmpresa( object sender, EmpresaEventArgs e )
		{
			Editor.OnInclusao();
		}

        private void okButton_Click( object sender, EventArgs e )
		{
			// Nothing is saved unless all validators pass.
			if (formValidator.IsValid)
			{
				try
				{
					Cursor = Cursors.WaitCursor;

					// Unbinding one box decides which value Recupera writes to Codigo. Inclusion
					// writes codigoTextBox; alteration writes novoCodigoTextBox, the new code.
					// OnMostraRegistros restores both bindings.
					if (Editor.EmInclusao)
						formDataBinder.SetBindProperty(novoCodigoTextBox, "");
					else
						formDataBinder.SetBindProperty(codigoTextBox, "");

					// Recupera raises RecuperaRegistros (fields and lines into the record), Grava
					// saves and raises RegistrosGravados, and OnInclusao resets the form. The
					// finally block restores the cursor even when one of these throws, and the
					// exception still propagates.
					Editor.Recupera();
					Editor.Grava();
					Editor.OnInclusao();
				}
				finally
				{
					Cursor = Cursors.Arrow;
				}
			}
		}

        /// <summary>
        /// Rebuilds the grid-configuration submenu each time it is selected, replacing the
        /// placeholder or the items from the previous opening, then routes the new items through
        /// the command list.
        /// </summary>
        private void exibirConfigurarListaMenuItem_Select( object sender, EventArgs e )
		{
			//Aplicando a técnica de adicionar opções de menu dinamicamente
			exibirConfigurarListaMenuItem.MenuItems.Clear();

			//Antes de adicionar a lista faz-lo configurável mais uma vez
			wkGrid.AdicionaMenuConfiguracao(exibirConfigurarListaMenuItem);

			radarCommandList.SetCommandsGrid(exibirConfigurarListaMenuItem.MenuItems);
		}

		private void tipoGradeComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			OnTipoGradeChanged();
		}

		private void historicoTextBox_RegistroChanged(object sender, EventArgs e)
		{
			OnHistoricoChanged();
		}

		#region lancamentosItemEditor_Acao
		/// <summary>
		/// Handles the line editor's actions. Abrir loads a line into the fields, Recuperar copies
		/// the fields into the line, Incluir/Alterar validate the line and store it in
		/// listLancamentos, and Remover deletes it.
		/// </summary>
		private void lancamentosItemEditor_Acao(object source, ItensEditorEventArgs e)
		{
			LancamentoGradeContabil lan = (LancamentoGradeContabil)e.ObjetoEmEdicao;

			switch (e.Acao)
			{
				case TipoAcaoItensEditor.Abrir:
					// ValorContabil
					valorContabilTextBox.IdValorContabil = lan.IdValorContabil;

					// Classificar
					uint[] ids = lan.GetIdsClassificar();
					// The stored ids are turned back into objects according to the current type
					// and handed to the matching box as its selection.
					ArrayList selecionados = new ArrayList();
					
					switch (tipoGradeComboBox.TipoGradeContabilSelecionado)
					{
						case TipoGradeContabil.CentroCusto:
							foreach (uint id in ids)
								selecionados.Add(centroDeCustoTextBox.CentroCustoBiz.Le((ushort)id));
							centroDeCustoTextBox.ObjetosSelecionados = selecionados;
							break;
						case TipoGradeContabil.Departamento:
							foreach (uint id in ids)
								selecionados.Add(departamentoTextBox.DepartamentoBiz.Le((ushort)id));

							departamentoTextBox.ObjetosSelecionados = selecionados;
							break;
						case TipoGradeContabil.Empregado:
							foreach (uint id in ids)
								selecionados.Add(empregadoTextBox.FuncionarioBiz.LeSimplificado(id));
							empregadoTextBox.ObjetosSelecionados = selecionados;
							break;
						case TipoGradeContabil.Nenhum:
						default:
							break;
					}

					// Filial
					filialTextBox.IdFilial = lan.IdFilial;
					// Called directly so the debit and credit controls are restricted to this
					// line's filial before their accounts are set.
					OnFilialChanged();
					
					// Debito
					debitoUserControl.Conta = lan.ContaDebito;
					
					// Credito
					creditoUserControl.Conta = lan.ContaCredito;

					//Historico
					historicoTextBox.IdHistorico = lan.IdHistorico;
					// Rebuilds the complement combos for this histórico before the line's
					// complement types are assigned to them.
					OnHistoricoChanged();

					//Complementos
					complementosUserControl.Complementos = lan.GetTiposComplemento();
					break;

				// Recuperar only copies values into the line; validation happens in
				// Incluir/Alterar. Under Nenhum the line's classification ids are left as they
				// were.
				case TipoAcaoItensEditor.Recuperar:
					// ValorContabil
					lan.IdValorContabil = valorContabilTextBox.IdValorContabil;

					// Classificar
					switch (tipoGradeComboBox.TipoGradeContabilSelecionado)
					{
						case TipoGradeContabil.CentroCusto:
							GetIdsFromTextBox(lan, centroDeCustoTextBox);
							break;
						case TipoGradeContabil.Departamento:
							GetIdsFromTextBox(lan, departamentoTextBox);
							break;
						case TipoGradeContabil.Empregado:
							GetIdsFromTextBox(lan, empregadoTextBox);
							break;
						default:
							break;
					}

					// Filial
					lan.IdFilial = filialTextBox.IdFilial;

					// Debito
					lan.ContaDebito = debitoUserControl.Conta;

					// Credito
					lan.ContaCredito = creditoUserControl.Conta;

					//Historico
					lan.IdHistorico = historicoTextBox.IdHistorico;

					//Complementos
					lan.LimpaTiposComplemento();
					lan.AdicionaTiposComplemento(complementosUserControl.Complementos);
					break;

				case TipoAcaoItensEditor.Incluir:
				case TipoAcaoItensEditor.Alterar:
					{
						try
						{
							// Checks run in order and the first failure is shown. Debit 0 with
							// credit 0 fails the second check before the equality check; debit 10
							// with credit 10 fails the third; debit 10 with credit 0 passes.
							if (lan.IdValorContabil == 0)
								throw new WKConsistenciaException("O valor contábil deve ser informado");
							if (lan.ContaDebito.Id == 0 && lan.ContaCredito.Id == 0)
								throw new WKConsistenciaException("A conta débito ou a conta crédito deve ser informada");
							if (lan.ContaDebito.Id == lan.ContaCredito.Id)
								throw new WKConsistenciaException("A conta débito e a conta crédito devem ser difirentes");
							if (lan.IdHistorico == 0)
								throw new WKConsistenciaException("O histórico deve ser informado");
							
							ids = lan.GetIdsClassificar();

							// Duplicate check against every other line; the line at e.ItemIndex is
							// skipped, which for Alterar is the line being replaced. Two lines
							// with the same valor contábil clash if either has no ids, or if they
							// share any id. Example: an existing line has value 5 with ids {3,7};
							// a new line with value 5 and ids {7} or {} is rejected, while one
							// with ids {4} is accepted.
							for (int x = 0; x < listLancamentos.Count; x++)
							{
								LancamentoGradeContabil lanParaComparar = listLancamentos[x];

								if (x == e.ItemIndex)
									continue;

								if (lanParaComparar.IdValorContabil == lan.IdValorContabil)
								{
									uint[] idsComparar = lanParaComparar.GetIdsClassificar();

									// An empty id list (all) clashes with any line of the same
									// value, on inclusion and on alteration alike.
									if ((ids.Length == 0) || (idsComparar.Length == 0))
									{
										ThrowExcpLancamentoJaExiste();
									}

									foreach (uint id in ids)
									{
										if (Array.IndexOf(idsComparar, id) >= 0)
											ThrowExcpLancamentoJaExiste();
									}
								}
							}
							
							// Incluir appends the line; Alterar overwrites the slot at
							// e.ItemIndex.
							if (e.Acao == TipoAcaoItensEditor.Incluir)
								listLancamentos.Add(lan);
							else
								listLancamentos[e.ItemIndex] = lan;

							OnListaLancamentosAlterada();

							// Scrolls to the last row so the line just stored is in view.
							lancamentosGrid.GridControl.ScrollCellInView(lancamentosGrid.RowCount, 1);
						}
						catch (WKConsistenciaException wkce)
						{
							((BaseForm)FindForm()).MessageBox(wkce.Message);
						}
					}
					break;

				case TipoAcaoItensEditor.Remover:
					{
						try
						{
							// The grid and the list share indexes, so e.ItemIndex addresses the
							// same line in listLancamentos.
							listLancamentos.RemoveAt(e.ItemIndex);

							OnListaLancamentosAlterada();
						}
						catch (WKConsistenciaException wkce)
						{
							((BaseForm)FindForm()).MessageBox(wkce.Message);
						}
					}
					break;
				default:
					break;
			}
		}
		#endregion
		#region ThrowExcpLancamentoJaExiste
		/// <summary>
		/// Throws the duplicate message for the selected type. For Nenhum or any other value
		/// nothing is thrown, and the caller's loop continues.
		/// </summary>
		private void ThrowExcpLancamentoJaExiste()
		{
			switch (tipoGradeComboBox.TipoGradeContabilSelecionado)
			{
				case TipoGradeContabil.CentroCusto:
					throw new WKConsistenciaException("Um centro de custo com este valor contábil já existe");
				case TipoGradeContabil.Departamento:
					throw new WKConsistenciaException("um departamento com este valor contábil já existe");
				case TipoGradeContabil.Empregado:
					throw new WKConsistenciaException("Um empregado com este valor contábil já existe");
				default:
					break;
			}
		}
		#endregion
		#region GetIdsFromTextBox
		private void GetIdsFromTextBox(LancamentoGradeContabil lan, F4TextBox textBox)
		{
			lan.LimpaIdsClassificar();
			
			if ((textBox.ObjetosSelecionados != null) && (textBox.ObjetosSelecionados.Count > 0))
			{
				foreach (object obj in textBox.ObjetosSelecionados)
					lan.AdicionaIdClassificar(Convert.ToUInt32(ReflectionHelper.GetPropertyValue(obj, "Id")));
			}
			else if (textBox.IdRegistroSelecionado != null)
			{
				uint id = Convert.ToUInt32(textBox.IdRegistroSelecionado);
				
				if (id != 0)
					lan.AdicionaIdClassificar(id);
			}
		}
		#endregion

		#region lancamentosGrid_LoadCellStyle
		private void lancamentosGrid_LoadCellStyle(object sender, LoadCellStyleEventArgs e)
		{
			// Cell texts are produced only while a company is open, because every column is
			// resolved by reading the referenced record through its business object.
			if (RadarInstance.TemEmpresaAberta)
			{
				LancamentoGradeContabil lan = (LancamentoGradeContabil)e.DataSource;

				if (e.Column == valorContabilGridColumn) //Valor Contábil
				{
					ValorContabil valor = valorContabilTextBox.ValorContabilBiz.Le(lan.IdValorContabil);
					e.Style.Text = valor.Descricao;
				}
				else if (e.Column == classificarGridColumn) //Classificar
				{
					uint[] idsClassificacao = lan.GetIdsClassificar();

					if (idsClassificacao.Length == 0)
					{
						e.Style.Text = "Todos";
					}
					else if (idsClassificacao.Length > 1)
					{
						e.Style.Text = "Vários";
					}
					else
					{
						switch (tipoGradeComboBox.TipoGradeContabilSelecionado)
						{
							case TipoGradeContabil.CentroCusto:
								CentroCusto centro = centroDeCustoTextBox.CentroCustoBiz.Le((ushort)idsClassificacao[0]);
								e.Style.Text = centro.Nome;
								break;
							case TipoGradeContabil.Departamento:
								Departamento depto = departamentoTextBox.DepartamentoBiz.Le((ushort)idsClassificacao[0]);	
								e.Style.Text = depto.Descricao;
								break;
							case TipoGradeContabil.Empregado:
								FuncionarioSimplificado empregado = empregadoTextBox.FuncionarioBiz.LeSimplificado(idsClassificacao[0]);
								e.Style.Text = empregado.Nome;
								break;
							case TipoGradeContabil.Nenhum:
							default:
								break;
						}
					}
				}
				else if (e.Column == filialGridColumn) //Filial
				{
					// Filial, debit and credit cells stay blank when their id is 0.
					if (lan.IdFilial != 0)
					{
						Filial filial = filialTextBox.FilialBiz.Le(lan.IdFilial);	
						e.Style.Text = filial.Identificacao;
					}						
				}
				else if (e.Column == debitoGridColumn) //Débito
				{
					if (lan.ContaDebito.Id != 0)
					{
						ContaContabil contaDebito = debitoUserControl.PlanoContabilBiz.Le(lan.ContaDebito.Id);
						e.Style.Text = contaDebito.Nome;
					}
				}
				else if (e.Column == creditoGridColumn) //Crédito
				{
					if (lan.ContaCredito.Id != 0)
					{
						ContaContabil contaCredito = creditoUserControl.PlanoContabilBiz.Le(lan.ContaCredito.Id);
						e.Style.Text = contaCredito.Nome;
					}
				}
				else if (e.Column == historicoGridColumn) // Histórico
				{
					Historico historico = historicoTextBox.HistoricoBiz.Le(lan.IdHistorico);
					e.Style.Text = historico.Descricao;
				}
			}
		}
		#endregion
		#region filialTextBox_RegistroChanged
		private void filialTextBox_RegistroChanged(object sender, EventArgs e)
		{
			OnFilialChanged();
		}
		#endregion
		#region OnFilialChanged
		/// <summary>
		/// Keeps both account controls on the filial selected for the line.
		/// </summary>
		private void OnFilialChanged()
		{
			debitoUserControl.IdFilial = filialTextBox.IdFilial;
			creditoUserControl.IdFilial = filialTextBox.IdFilial;
		}
		#endregion

		#region OnHistoricoChanged
		/// <summary>
		/// The complement control follows the selected histórico. With no histórico, AtualizaCombos
		/// is called without arguments; otherwise the histórico's complements are passed.
		/// </summary>
		private void OnHistoricoChanged()
		{
			// Atualiza os manipuladores de complementos do histórico
			complementosUserControl.Historico = historicoTextBox.HistoricoSelecionado;

			if (historicoTextBox.HistoricoSelecionado == null)
			{
				complementosUserControl.AtualizaCombos();
			}
			else
			{
				complementosUserControl.AtualizaCombos(
					historicoTextBox.HistoricoSelecionado.GetComplementos());
			}
		}
		#endregion
	}
}
