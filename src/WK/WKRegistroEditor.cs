using System;
using System.Collections;
using System.Windows.Forms;

namespace WK.Windows.Forms {
  public delegate void RegistroEventHandler(object sender, RegistroEventArgs e);

  public class RegistroEventArgs : EventArgs {
    public RegistroEventArgs(object[] registros) {
      Registros = registros;
    }

    public object[] Registros { get; private set; }
  }

  // Edits the records of one kind, either a new one (inclusion) or existing ones, and keeps the
  // list that the grid shows. The form shows and reads back the records through the events.
  public abstract class WKRegistroEditor {
    private object[] registros;

    public StatusBar StatusBar { get; set; }

    public bool EmInclusao { get; private set; }

    public IList Lista { get; private set; }

    public event RegistroEventHandler MostraRegistros;
    public event RegistroEventHandler RecuperaRegistros;
    public event EventHandler ListaAtualizada;

    protected abstract object NovoRegistro();

    protected abstract IList Carrega();

    protected abstract void GravaRegistro(object registro);

    public void OnInclusao() {
      EmInclusao = true;
      registros = new object[] { NovoRegistro() };
      Mostra();
    }

    public virtual void EditaRegistros(object[] registros, bool mostra) {
      EmInclusao = false;
      this.registros = registros;
      if (mostra)
        Mostra();
    }

    public void Recupera() {
      if (RecuperaRegistros != null)
        RecuperaRegistros(this, new RegistroEventArgs(registros));
    }

    // Tells in the status bar whether the records were saved; a refusal goes to the caller. The
    // list is reloaded either way, as it holds the records that Recupera filled.
    public void Grava() {
      string mensagem = "";
      try {
        foreach (object registro in registros)
          GravaRegistro(registro);
        mensagem = "Registro gravado";
      }
      finally {
        if (StatusBar != null)
          StatusBar.Panels[0].Text = mensagem;
        Atualiza();
      }
    }

    // Reloads the list from the data.
    public void Atualiza() {
      Lista = Carrega();
      if (ListaAtualizada != null)
        ListaAtualizada(this, EventArgs.Empty);
    }

    private void Mostra() {
      if (MostraRegistros != null)
        MostraRegistros(this, new RegistroEventArgs(registros));
    }
  }
}
