using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace WK.Windows.Forms {
  public enum DataBindActions { Nenhuma, Recupera }

  public enum DataBindFormat { Texto, NilSeVazio }

  // Moves the records' properties into the bound controls and back, by the property's name.
  public class FormDataBinder {
    private readonly Dictionary<Control, string> propriedades = new Dictionary<Control, string>();
    private readonly Dictionary<Control, DataBindActions> acoes = new Dictionary<Control, DataBindActions>();
    private readonly Dictionary<Control, DataBindFormat> formatos = new Dictionary<Control, DataBindFormat>();

    public void SetBindActions(Control controle, DataBindActions acao) {
      acoes[controle] = acao;
    }

    public void SetBindFormat(Control controle, DataBindFormat formato) {
      formatos[controle] = formato;
    }

    public void SetBindProperty(Control controle, string propriedade) {
      if (propriedade != null)
        propriedades[controle] = propriedade;
    }

    public void Mostra(object[] registros) {
      foreach (KeyValuePair<Control, string> par in propriedades) {
        object valor = registros[0].GetType().GetProperty(par.Value).GetValue(registros[0], null);
        par.Key.Text = valor == null ? "" : valor.ToString();
      }
    }

    // Reads only the enabled controls, so a disabled box bound to the same property as an
    // enabled one never writes back its stale value.
    public void Recupera(object[] registros) {
      foreach (KeyValuePair<Control, string> par in propriedades) {
        if (!par.Key.Enabled || acoes[par.Key] != DataBindActions.Recupera)
          continue;
        foreach (object registro in registros) {
          PropertyInfo propriedade = registro.GetType().GetProperty(par.Value);
          bool nil = par.Key.Text.Length == 0 && formatos[par.Key] == DataBindFormat.NilSeVazio;
          propriedade.SetValue(registro, nil ? null : Convert.ChangeType(par.Key.Text, propriedade.PropertyType), null);
        }
      }
    }
  }
}
