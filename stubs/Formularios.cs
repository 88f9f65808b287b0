// Stand-in for the framework (WK.*) that the programs are written on, written for this project:
// forms, record editing and data binding.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WK.Windows;

namespace WK.Windows.Forms
{
    public class BaseForm : Form
    {
        /// <summary>Takes each message in place of the dialog while a test's own call sets it.</summary>
        public static Action<string> MensagemExibida;

        /// <summary>Shows a message with the program's name.</summary>
        public DialogResult MessageBox(string texto)
        {
            return Exibe(this, texto);
        }

        internal static DialogResult Exibe(IWin32Window dono, string texto)
        {
            if (MensagemExibida != null)
            {
                MensagemExibida(texto);
                return DialogResult.OK;
            }
            return System.Windows.Forms.MessageBox.Show(dono, texto, WinApp.Current == null ? "" : WinApp.Current.Nome);
        }
    }

    public class DataForm
    {
        /// <summary>Selects the control once the focus change under way (an Enter, a click) has ended.</summary>
        public void SetFocusIn(Control controle)
        {
            if (controle.IsHandleCreated)
                controle.BeginInvoke((MethodInvoker)delegate { controle.Select(); });
            else
                controle.Select();
        }
    }

    public class WKUserControl : UserControl { }
    public class DataUserControl : UserControl { }

    /// <summary>A dialog listing texts, one to choose or several to check.</summary>
    internal class ListaForm : Form
    {
        public readonly ListBox Lista;

        public ListaForm(string titulo, string[] itens, bool marcavel)
        {
            Lista = marcavel ? new CheckedListBox { CheckOnClick = true } : new ListBox();
            Lista.Dock = DockStyle.Fill;
            Lista.Items.AddRange(itens);
            Text = titulo;
            ClientSize = new Size(320, 260);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            Controls.Add(Lista);
            Botoes(this);
        }

        /// <summary>Adds OK and Cancelar at the bottom of a dialog.</summary>
        internal static void Botoes(Form dialogo)
        {
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Button cancelar = new Button { Text = "Cancelar", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            dialogo.Controls.Add(ok);
            dialogo.Controls.Add(cancelar);
            dialogo.AcceptButton = ok;
            dialogo.CancelButton = cancelar;
        }

        public int[] Escolhidos
        {
            get
            {
                CheckedListBox marcavel = Lista as CheckedListBox;
                return (marcavel != null ? (IEnumerable)marcavel.CheckedIndices : Lista.SelectedIndices).Cast<int>().ToArray();
            }
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RegistroTypeAttribute : Attribute
    {
        public RegistroTypeAttribute(Type tipo) { Tipo = tipo; }
        public Type Tipo { get; private set; }
    }

    public class Registro
    {
        public Registro(object inicial, object editado) { Inicial = inicial; Editado = editado; }
        public object Inicial { get; private set; }
        public object Editado { get; private set; }
    }

    public class RegistroCollection : List<Registro>
    {
        public object[] GetIniciais() { return this.Select(r => r.Inicial).ToArray(); }
        public object[] GetEditados() { return this.Select(r => r.Editado).ToArray(); }
    }

    public class RegistroEventArgs : EventArgs
    {
        public RegistroEventArgs(RegistroCollection registros, object tag) { Registros = registros; Tag = tag; }
        public RegistroCollection Registros { get; private set; }
        public object Tag { get; private set; }
    }

    public delegate void RegistroEventHandler(object sender, RegistroEventArgs e);

    /// <summary>Shows one record of the type named by RegistroType, for inclusion or alteration,
    /// and raises the events through which its form recovers, saves and deletes it.</summary>
    public class RegistroEditor : Component
    {
        private RegistroCollection registros = new RegistroCollection();

        public event RegistroEventHandler MostraRegistros;
        public event RegistroEventHandler RecuperaRegistros;
        public event RegistroEventHandler GravaRegistros;
        public event RegistroEventHandler RegistrosGravados;
        public event RegistroEventHandler ExcluiRegistros;
        public event RegistroEventHandler RegistrosExcluidos;

        public bool EmInclusao { get; private set; }
        public virtual object DataSource { get { return null; } }
        public StatusBar StatusBar { get; set; }

        public void OnInclusao()
        {
            RegistroTypeAttribute tipo = (RegistroTypeAttribute)Attribute.GetCustomAttribute(GetType(), typeof(RegistroTypeAttribute));
            Mostra(Activator.CreateInstance(tipo.Tipo), true);
        }

        /// <summary>Shows a record of the list for alteration.</summary>
        public void Altera(object registro) { Mostra(registro, false); }

        /// <summary>Drops what was typed: shows the record again as it was.</summary>
        internal void Limpa()
        {
            if (EmInclusao)
                OnInclusao();
            else
                Altera(registros[0].Inicial);
        }

        private void Mostra(object inicial, bool inclusao)
        {
            EmInclusao = inclusao;
            registros = new RegistroCollection { new Registro(inicial, Copia(inicial)) };
            if (MostraRegistros != null) MostraRegistros(this, new RegistroEventArgs(registros, null));
        }

        public void Recupera()
        {
            if (RecuperaRegistros != null) RecuperaRegistros(this, new RegistroEventArgs(registros, null));
        }

        public void Grava() { Grava(null); }

        public void Grava(object tag)
        {
            Executa(GravaRegistros, RegistrosGravados, tag, "Registro gravado");
        }

        public virtual bool Exclui()
        {
            Executa(ExcluiRegistros, RegistrosExcluidos, null, "Registro excluído");
            return true;
        }

        /// <summary>A consistency error of the first handler leaves here, before the second, for the application to show.</summary>
        private void Executa(RegistroEventHandler acao, RegistroEventHandler feita, object tag, string status)
        {
            RegistroEventArgs e = new RegistroEventArgs(registros, tag);
            if (acao != null) acao(this, e);
            if (feita != null) feita(this, e);
            if (StatusBar != null)
                StatusBar.Panels[0].Text = status;
        }

        /// <summary>A copy to edit: the record's fields, with lists of their own.</summary>
        private static object Copia(object registro)
        {
            object copia = Activator.CreateInstance(registro.GetType());
            foreach (FieldInfo campo in registro.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                object valor = campo.GetValue(registro);
                if (valor is IList && !(valor is Array))
                    valor = Activator.CreateInstance(valor.GetType(), valor);
                campo.SetValue(copia, valor);
            }
            return copia;
        }
    }

    public enum DataBindActions { Nenhum, Mostra, Recupera }
    public enum DataBindFormat { Nenhum, Bool }

    /// <summary>Copies between each control bound to a property name and that property of the
    /// edited record: text boxes by their text, enum combos by their value.</summary>
    public class FormDataBinder : Component
    {
        private readonly Dictionary<Control, string> propriedades = new Dictionary<Control, string>();

        /// <summary>Every control of these forms is bound for recovery, and shown too.</summary>
        public void SetBindActions(Control controle, DataBindActions acoes) { }

        /// <summary>A format applies to text, and no bound text box of these forms takes one.</summary>
        public void SetBindFormat(Control controle, DataBindFormat formato) { }

        public void SetBindProperty(Control controle, string propriedade)
        {
            if (string.IsNullOrEmpty(propriedade))
                propriedades.Remove(controle);
            else
                propriedades[controle] = propriedade;
        }

        public void Mostra(RegistroCollection registros)
        {
            foreach (KeyValuePair<Control, string> p in propriedades)
            {
                object valor = ReflectionHelper.GetPropertyValue(registros[0].Editado, p.Value);
                EnumComboBox combo = p.Key as EnumComboBox;
                if (combo != null)
                    combo.SelectedEnumValue = valor;
                else
                    p.Key.Text = Conversao.Texto(valor);
            }
        }

        public void Recupera(RegistroCollection registros)
        {
            foreach (KeyValuePair<Control, string> p in propriedades)
            {
                PropertyInfo propriedade = registros[0].Editado.GetType().GetProperty(p.Value);
                EnumComboBox combo = p.Key as EnumComboBox;
                propriedade.SetValue(registros[0].Editado,
                    combo != null ? combo.SelectedEnumValue : Conversao.Converte(p.Key.Text, propriedade.PropertyType), null);
            }
        }
    }

    /// <summary>A combo of an enum's values, those named by Filtro (empty: all).</summary>
    public class EnumComboBox : ComboBox
    {
        private readonly Type tipo;
        private string[] filtro = new string[0];

        protected EnumComboBox(Type tipo)
        {
            this.tipo = tipo;
            DropDownStyle = ComboBoxStyle.DropDownList;
            Preenche();
        }

        public string[] Filtro
        {
            get { return filtro; }
            set { filtro = value ?? new string[0]; Preenche(); }
        }

        public object SelectedEnumValue
        {
            get { return SelectedItem; }
            set { SelectedItem = value; }
        }

        protected virtual bool Mostra(object valor)
        {
            return filtro.Length == 0 || filtro.Contains(valor.ToString());
        }

        protected void Preenche()
        {
            Items.Clear();
            foreach (object valor in Enum.GetValues(tipo))
                if (Mostra(valor))
                    Items.Add(valor);
            if (Items.Count > 0)
                SelectedIndex = 0;
        }
    }
}

namespace WK.Windows.Forms.Validators
{
    public class FormValidator : Component
    {
        /// <summary>True while no validation rule is set on the form; these forms set none.</summary>
        public bool IsValid { get { return true; } }
    }
}
