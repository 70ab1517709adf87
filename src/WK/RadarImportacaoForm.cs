/*
 * Gathers per-line import functions in a static table keyed by module and function name, which
 * Registra fills at program start. The dialog picks a file and passes each of its lines to the
 * function for its own Modulo and Funcao. It counts written and refused lines, reports both, and
 * closes with OK.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace WK.Radar.Windows {
  // Imports a text file, one record a line, through the import that the program registered for
  // the dialog's Modulo and Funcao. The import takes one line and tells whether it was written.
  public class RadarImportacaoForm : Form {
    /// <summary>
    /// Keys join module and function with a dot, such as "PontoNet.EventoFolhaImp". Registering the
    /// same key again replaces the earlier function.
    /// </summary>
    private static readonly Dictionary<string, Func<string, bool>> importacoes = new Dictionary<string, Func<string, bool>>();
    private readonly TextBox arquivoTextBox = new TextBox();

    public RadarImportacaoForm() {
      Label arquivoLabel = new Label();
      Button procurarButton = new Button();
      Button importarButton = new Button();
      Button cancelarButton = new Button();
      arquivoLabel.Text = "Arquivo:";
      arquivoLabel.SetBounds(8, 12, 56, 20);
      arquivoTextBox.SetBounds(64, 8, 248, 20);
      procurarButton.Text = "...";
      procurarButton.SetBounds(316, 8, 28, 22);
      procurarButton.Click += delegate {
        using (OpenFileDialog dialogo = new OpenFileDialog()) {
          if (dialogo.ShowDialog(this) == DialogResult.OK)
            arquivoTextBox.Text = dialogo.FileName;
        }
      };
      importarButton.Text = "Importar";
      importarButton.SetBounds(188, 44, 75, 23);
      importarButton.Click += delegate { Importa(); };
      cancelarButton.Text = "Cancelar";
      cancelarButton.DialogResult = DialogResult.Cancel;
      cancelarButton.SetBounds(269, 44, 75, 23);
      Controls.AddRange(new Control[] { arquivoLabel, arquivoTextBox, procurarButton, importarButton, cancelarButton });
      CancelButton = cancelarButton;
      ClientSize = new System.Drawing.Size(352, 76);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      StartPosition = FormStartPosition.CenterParent;
    }

    public Modulo Modulo { get; set; }

    public string Funcao { get; set; }

    public Control Controle { get; set; }

    public bool ImportouRegistros { get; private set; }

    public static void Registra(Modulo modulo, string funcao, Func<string, bool> importa) {
      importacoes[modulo + "." + funcao] = importa;
    }

    private void Importa() {
      int gravados = 0, recusados = 0;
      // The whole file is read first, so an empty or missing path throws before any line is
      // imported.
      foreach (string linha in File.ReadAllLines(arquivoTextBox.Text)) {
        // A key with no registered function throws KeyNotFoundException. An exception from the
        // import stops the loop, and the earlier lines stay written.
        if (importacoes[Modulo + "." + Funcao](linha))
          gravados++;
        else
          recusados++;
      }
      // With 3 lines written and 1 refused, the message reports 3 and 1 and this is true. With
      // none written it is false, though the dialog still closes with OK.
      ImportouRegistros = gravados > 0;
      MessageBox.Show(this, gravados + " registro(s) gravado(s), " + recusados + " linha(s) recusada(s).", Text);
      DialogResult = DialogResult.OK;
    }
  }
}
