/*
 * Each new WinApp becomes Current and keeps its name; Versao reads the running program's product
 * version.
 */
using System.Windows.Forms;

namespace WK.Windows {
  // The running application: its name and version.
  public class WinApp {
    public static WinApp Current { get; private set; }

    public WinApp(string nome) {
      Nome = nome;
      Current = this;
    }

    public string Nome { get; private set; }

    public string Versao {
      get { return Application.ProductVersion; }
    }
  }
}
