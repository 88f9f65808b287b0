// Stand-in for the framework (WK.*) that the programs are written on, written for this project:
// the application, its data forms and the commands, tool bar and status bar that their menus wire.
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using WK.Radar;
using WK.Windows;
using WK.Windows.Forms;

namespace WK.Windows
{
    public class WinApp
    {
        public WinApp() { Current = this; }

        public static WinApp Current { get; private set; }
        public string Nome { get; set; }
        public string Titulo { get; set; }
    }
}

namespace WK.Radar.Windows
{
    public class RadarWinApp : WinApp
    {
        /// <summary>Makes the form, opens the first company of the data file and runs the form; the
        /// message of a consistency error that leaves an event handler is shown to the user.</summary>
        public void Run(Type formType)
        {
            Form form = (Form)Activator.CreateInstance(formType);
            RadarInstance.AbreEmpresa(RadarInstance.Empresas[0]);
            Application.ThreadException += delegate(object sender, ThreadExceptionEventArgs e)
            {
                if (e.Exception is WKConsistenciaException)
                    BaseForm.Exibe(Form.ActiveForm ?? form, e.Exception.Message);
                else
                    new ThreadExceptionDialog(e.Exception).ShowDialog();
            };
            Application.Run(form);
        }
    }

    public class RadarRegistroEditor : RegistroEditor { }

    public static class RadarDataFormRegistroEditor
    {
        public static int QtdInclusoes { get; private set; }
        public static int QtdAlteracoes { get; private set; }
        public static int QtdExclusoes { get; private set; }

        public static void IncrementaQtdInclusoes() { QtdInclusoes++; }
        public static void IncrementaQtdAlteracoes() { QtdAlteracoes++; }
        public static void IncrementaQtdExclusoes() { QtdExclusoes++; }
    }

    /// <summary>A form over a record editor; its caption names the program and the open company,
    /// and its data controls are enabled while a company is open.</summary>
    public class RadarDataForm : BaseForm
    {
        public RadarDataForm()
        {
            RadarInstance.AbriuEmpresa += OnEmpresa;
            RadarInstance.FechouEmpresa += OnEmpresa;
        }

        public RegistroEditor Editor { get; set; }
        public Control DataControlsParent { get; set; }

        public void SetFocusInPrimeiroControle()
        {
            DataControlsParent.SelectNextControl(null, true, true, true, false);
        }

        private void OnEmpresa(object sender, EmpresaEventArgs e)
        {
            Text = (WinApp.Current.Titulo ?? WinApp.Current.Nome)
                + (RadarInstance.TemEmpresaAberta ? " - " + RadarInstance.EmpresaAtual.Nome : "");
            if (DataControlsParent != null)
                DataControlsParent.Enabled = RadarInstance.TemEmpresaAberta;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                RadarInstance.AbriuEmpresa -= OnEmpresa;
                RadarInstance.FechouEmpresa -= OnEmpresa;
                if (Editor != null)
                    Editor.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    public class RadarCommand
    {
        private readonly Action<MenuItem> acao;
        internal RadarCommand(Action<MenuItem> acao) { this.acao = acao; }
        internal void Executa(MenuItem item) { acao(item); }
    }

    /// <summary>The commands that the menus and the tool bar wire, done on the form, its editor and its grid.</summary>
    public class RadarCommandList : Component, ISupportInitialize
    {
        public RadarCommandList(IContainer container)
        {
            container.Add(this);
            AbreEmpresaCommand = new RadarCommand(i => AbreEmpresa());
            FechaEmpresaCommand = new RadarCommand(i => RadarInstance.FechaEmpresa());
            AtualizarCommand = new RadarCommand(i => { if (RadarInstance.TemEmpresaAberta) RadarInstance.AbreEmpresa(RadarInstance.EmpresaAtual); });
            AlteracaoConsultaCommand = new RadarCommand(i => { });
            IncluirCommand = new RadarCommand(i => Grid.Editor.OnInclusao());
            LimparCommand = new RadarCommand(i => Grid.Editor.Limpa());
            ExibirBarraStatusCommand = new RadarCommand(i => i.Checked = StatusBar.Visible = !StatusBar.Visible);
            ExibirBarraFerramentasCommand = new RadarCommand(i => i.Checked = ToolBar.Visible = !ToolBar.Visible);
            SobreCommand = new RadarCommand(i => BaseForm.Exibe(Form, WinApp.Current.Nome + "\nMódulo: " + RadarInstance.Modulo));
            AjudaDoRadarCommand = ConteudoEIndiceCommand = new RadarCommand(i => BaseForm.Exibe(Form, "A ajuda não está instalada."));
            SairCommand = new RadarCommand(i => { if (Form != null) Form.Close(); });
            CopiarCommand = new RadarCommand(i => { if (CaixaFocada != null) CaixaFocada.Copy(); });
            ColarCommand = new RadarCommand(i => { if (CaixaFocada != null) CaixaFocada.Paste(); });
            RecortarCommand = new RadarCommand(i => { if (CaixaFocada != null) CaixaFocada.Cut(); });
        }

        public WKGrid Grid { get; set; }
        public StatusBar StatusBar { get; set; }
        public ToolBar ToolBar { get; set; }

        public RadarCommand AbreEmpresaCommand { get; private set; }
        public RadarCommand FechaEmpresaCommand { get; private set; }
        public RadarCommand AtualizarCommand { get; private set; }
        public RadarCommand AlteracaoConsultaCommand { get; private set; }
        public RadarCommand IncluirCommand { get; private set; }
        public RadarCommand LimparCommand { get; private set; }
        public RadarCommand ExibirBarraStatusCommand { get; private set; }
        public RadarCommand ExibirBarraFerramentasCommand { get; private set; }
        public RadarCommand SobreCommand { get; private set; }
        public RadarCommand AjudaDoRadarCommand { get; private set; }
        public RadarCommand ConteudoEIndiceCommand { get; private set; }
        public RadarCommand SairCommand { get; private set; }
        public RadarCommand CopiarCommand { get; private set; }
        public RadarCommand ColarCommand { get; private set; }
        public RadarCommand RecortarCommand { get; private set; }

        private Form Form { get { return Grid.FindForm(); } }

        private TextBoxBase CaixaFocada
        {
            get
            {
                Control controle = Form;
                while (controle is ContainerControl && ((ContainerControl)controle).ActiveControl != null)
                    controle = ((ContainerControl)controle).ActiveControl;
                return controle as TextBoxBase;
            }
        }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>A menu item runs its command; the action label shows the editor's mode.</summary>
        public void SetCommand(object controle, RadarCommand comando)
        {
            if (comando == null)
                return;
            if (comando == AlteracaoConsultaCommand)
            {
                Label acao = (Label)controle;
                Grid.Editor.MostraRegistros += delegate { acao.Text = Grid.Editor.EmInclusao ? "Inclusão" : "Alteração"; };
            }
            else
            {
                MenuItem item = (MenuItem)controle;
                item.Click += delegate { comando.Executa(item); };
            }
        }

        /// <summary>Each item of the grid's configuration shows or hides its column.</summary>
        public void SetCommandsGrid(Menu.MenuItemCollection itens)
        {
            foreach (MenuItem item in itens)
            {
                MenuItem coluna = item;
                coluna.Click += delegate
                {
                    coluna.Checked = ((WKGridColumn)coluna.Tag).Visible = !coluna.Checked;
                    Grid.Reload();
                };
            }
        }

        private void AbreEmpresa()
        {
            using (ListaForm lista = new ListaForm("Abrir Empresa", RadarInstance.Empresas.Select(e => e.Nome).ToArray(), false))
                if (lista.ShowDialog(Form) == DialogResult.OK && lista.Escolhidos.Length == 1)
                    RadarInstance.AbreEmpresa(RadarInstance.Empresas[lista.Escolhidos[0]]);
        }
    }

    public class RadarToolBar : ToolBar
    {
        private readonly ToolBarButton abrirEmpresa = new ToolBarButton("Abrir Empresa");
        private readonly ToolBarButton incluir = new ToolBarButton("Incluir");
        private readonly ToolBarButton atualizar = new ToolBarButton("Atualizar");

        public RadarToolBar()
        {
            ExcluirToolBarButton = new ToolBarButton("Excluir");
            FiltroToolBarButton = new ToolBarButton("Filtro");
            LocalizarToolBarButton = new ToolBarButton("Localizar");
            ImprimirToolBarButton = new ToolBarButton("Imprimir");
            AcoesSeparatorToolBarButton = new ToolBarButton { Style = ToolBarButtonStyle.Separator };
            SobreToolBarButton = new ToolBarButton("Sobre");
            Buttons.AddRange(new[] { abrirEmpresa, incluir, ExcluirToolBarButton, atualizar, FiltroToolBarButton,
                LocalizarToolBarButton, ImprimirToolBarButton, AcoesSeparatorToolBarButton, SobreToolBarButton });
        }

        public RadarCommandList RadarCommandList { get; set; }
        public ToolBarButton ExcluirToolBarButton { get; private set; }
        public ToolBarButton FiltroToolBarButton { get; private set; }
        public ToolBarButton LocalizarToolBarButton { get; private set; }
        public ToolBarButton ImprimirToolBarButton { get; private set; }
        public ToolBarButton AcoesSeparatorToolBarButton { get; private set; }
        public ToolBarButton SobreToolBarButton { get; private set; }

        /// <summary>The buttons of these forms run the commands of the same names; the others are hidden by the forms.</summary>
        protected override void OnButtonClick(ToolBarButtonClickEventArgs e)
        {
            base.OnButtonClick(e);
            RadarCommand comando = e.Button == abrirEmpresa ? RadarCommandList.AbreEmpresaCommand
                : e.Button == incluir ? RadarCommandList.IncluirCommand
                : e.Button == atualizar ? RadarCommandList.AtualizarCommand : null;
            if (comando != null)
                comando.Executa(null);
        }
    }

    public class RadarStatusBar : StatusBar
    {
        public RadarStatusBar()
        {
            Panels.Add(new StatusBarPanel { AutoSize = StatusBarPanelAutoSize.Spring });
        }
    }
}

namespace WK.Windows.Forms
{
    public class WKSplitter : Splitter { }
}
