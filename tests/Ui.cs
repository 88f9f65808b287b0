using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WK.Radar;
using WK.Radar.Windows;
using WK.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Starts each test on a fresh store, and acts on the forms as a user would.</summary>
    public abstract class Ui : IDisposable
    {
        protected readonly List<string> Mensagens = new List<string>();
        private readonly List<Form> forms = new List<Form>();

        protected Ui(string nome)
        {
            foreach (FieldInfo f in typeof(RadarInstance).GetFields(BindingFlags.Static | BindingFlags.NonPublic))
                if (!f.FieldType.IsValueType)
                    f.SetValue(null, null);
            BaseForm.MensagemExibida = Mensagens.Add;
            new RadarWinApp().Nome = nome;
        }

        /// <summary>Makes and shows the form, then opens a company, as the program's start does.</summary>
        protected T Abre<T>(int empresa = 0) where T : Form, new()
        {
            T form = new T();
            forms.Add(form);
            form.Show();
            RadarInstance.AbreEmpresa(RadarInstance.Empresas[empresa]);
            Application.DoEvents();
            return form;
        }

        /// <summary>Runs a program's start, looks at its window once shown, then closes it.</summary>
        protected static void Inicia(Action main, Action<Form> olha)
        {
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                timer.Stop();
                Form form = Application.OpenForms.Cast<Form>().Single();
                olha(form);
                form.Close();
            };
            timer.Start();
            main();
            timer.Dispose();
        }

        protected static T Ctl<T>(Control raiz, string nome) where T : Control
        {
            return (T)raiz.Controls.Find(nome, true).Single();
        }

        /// <summary>The one control of that type, for the dialogs, whose controls have no names.</summary>
        protected static T Ctl<T>(Control raiz) where T : Control
        {
            return raiz.Controls.Cast<Control>().Select(c => c as T ?? Ctl<T>(c)).SingleOrDefault(c => c != null);
        }

        protected static void Clica(DataGridView grid, int linha)
        {
            typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(0, linha) });
        }

        protected static void Clica(Control controle)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(controle, new object[] { EventArgs.Empty });
        }

        protected static string[] Linha(DataGridView grid, int linha)
        {
            return grid.Rows[linha].Cells.Cast<DataGridViewCell>().Select(c => (string)c.Value).ToArray();
        }

        /// <summary>Runs an action that opens a modal dialog, and answers the dialog once it shows.</summary>
        protected static void ComDialogo(Action abre, Action<Form> responde)
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                Form dialogo = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (dialogo == null)
                    return;
                timer.Stop();
                responde(dialogo);
            };
            timer.Start();
            abre();
            timer.Dispose();
        }

        public void Dispose()
        {
            foreach (Form form in forms)
                form.Dispose();
            BaseForm.MensagemExibida = null;
        }
    }
}
