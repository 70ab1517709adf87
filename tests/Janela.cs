using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PNEvFolha;
using WK.Radar;
using WK.Radar.Ponto.Objetos;

// Starts the program as Main does, on a copy of the shipped data folder, and shows its window.
public abstract class Janela : IDisposable {
  protected readonly string pasta = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
  internal readonly MainForm form;
  private readonly List<Timer> timers = new List<Timer>();

  protected Janela() {
    Directory.CreateDirectory(pasta);
    File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "empresas.xml"), Path.Combine(pasta, "empresas.xml"));
    Program.Inicializa(pasta);
    form = new MainForm();
    form.Show();
  }

  public void Dispose() {
    timers.ForEach(t => t.Dispose());
    form.Dispose();
    Directory.Delete(pasta, true);
  }

  internal T Campo<T>(string nome, MainForm janela = null) {
    return (T)typeof(MainForm).GetField(nome, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(janela ?? form);
  }

  protected string Texto(string caixa) {
    return Campo<TextBox>(caixa).Text;
  }

  protected void Digita(string caixa, string texto) {
    Campo<TextBox>(caixa).Text = texto;
  }

  protected void Clica(string menuItem) {
    Campo<MenuItem>(menuItem).PerformClick();
  }

  // Opens the shipped company with the events given as "codigo;descricao".
  protected void AbreEmpresa(params string[] eventos) {
    File.WriteAllText(Path.Combine(pasta, "eventos1.xml"), "<Eventos>" + string.Concat(eventos.Select(e =>
      "<Evento Codigo='" + e.Split(';')[0] + "' Descricao='" + e.Split(';')[1] + "'/>")) + "</Eventos>");
    RadarInstance.Abre(RadarInstance.Empresas()[0]);
  }

  protected string[] Gravados() {
    return new EventoFolhaPontoBiz().Lista().Select(e => e.Codigo + ";" + e.Descricao).ToArray();
  }

  protected string[] Grade() {
    return Campo<DataGridView>("wkGrid").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + ";" + r.Cells[1].Value).ToArray();
  }

  // Acts on each modal dialog of type T as it opens (ShowDialog blocks the test until it closes).
  protected void NoDialogo<T>(Action<T> acao) where T : Form {
    Vigia(f => f is T, f => acao((T)f));
  }

  // Closes the next message box; gives the texts that it showed.
  protected List<string> Mensagens() {
    List<string> textos = new List<string>();
    Vigia(f => f.GetType().Name == "MessageBoxForm", f => {
      textos.AddRange(f.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Select(c => c.GetValue(f)).OfType<string>());
      f.Close();
    });
    return textos;
  }

  private void Vigia(Func<Form, bool> filtro, Action<Form> acao) {
    Timer timer = new Timer();
    timers.Add(timer);
    timer.Interval = 50;
    timer.Tick += delegate {
      foreach (Form dialogo in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Tag == null && filtro(f)).ToList()) {
        timer.Stop();
        dialogo.Tag = timer;
        acao(dialogo);
      }
    };
    timer.Start();
  }
}
