/*
 * Sets up the application on the data folder beside the executable, shows any unhandled
 * window-thread exception in a message box titled with the program name, then runs the main
 * window.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using WK.Radar;
using WK.Radar.Windows;

[assembly: InternalsVisibleTo("PNEvFolha.Tests")]

namespace PNEvFolha {
  internal static class Program {
    [STAThread]
    private static void Main() {
      Inicializa(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"));
      Application.ThreadException += (sender, e) => MessageBox.Show(e.Exception.Message, RadarWinApp.Current.Nome);
      Application.Run(new MainForm());
    }

    // Creates the application on its data folder and registers its import.
    internal static void Inicializa(string pastaDados) {
      // Sets WinApp.Current, which the exception handler's caption reads.
      new RadarWinApp("Eventos Folha");
      RadarInstance.Inicializa(pastaDados);
      RadarImportacaoForm.Registra(Modulo.PontoNet, "EventoFolhaImp", EventoFolhaImp.ImportaLinha);
    }
  }
}
