/*
 * Tests event import: the first test drives the Importar menu and its modal dialog, and the second
 * calls EventoFolhaImp.ImportaLinha directly. Both start from a company that already has event 1.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PNEvFolha;
using WK.Radar.Windows;
using Xunit;

public class ImportacaoTests : Janela {
  [Fact]
  public void ImportsTheGoodLinesAndReportsTheRefusedOne() {
    AbreEmpresa("1;Salário");
    string arquivo = Path.Combine(pasta, "eventos.txt");
    File.WriteAllLines(arquivo, new[] { "2;Faltas", "x;Código ruim", "3;Férias" });
    // The dialog and message-box handlers are set before the click, because the modal dialog
    // blocks until they close it.
    NoDialogo<RadarImportacaoForm>(d => {
      d.Controls.OfType<TextBox>().Single().Text = arquivo;
      d.Controls.OfType<Button>().Single(b => b.Text == "Importar").PerformClick();
    });
    var mensagens = Mensagens();
    Clica("arquivoImportarMenuItem");
    Assert.Contains("2 registro(s) gravado(s), 1 linha(s) recusada(s).", mensagens);
    Assert.Equal(new[] { "1;Salário", "2;Faltas", "3;Férias" }, Gravados());
    Assert.Equal(Gravados(), Grade());
    Assert.Empty(Application.OpenForms.OfType<RadarImportacaoForm>());
  }

  [Fact]
  public void RefusesABadCodeOrAnEmptyDescriptionAndReplacesAnExistingCode() {
    AbreEmpresa("1;Salário");
    // A code of 0 or 70000, a blank description and a missing separator are each refused.
    Assert.False(EventoFolhaImp.ImportaLinha("0;Zero"));
    Assert.False(EventoFolhaImp.ImportaLinha("70000;Grande"));
    Assert.False(EventoFolhaImp.ImportaLinha("2; "));
    Assert.False(EventoFolhaImp.ImportaLinha("2"));
    // An existing code is accepted and overwritten, not duplicated.
    Assert.True(EventoFolhaImp.ImportaLinha("1;Salário base"));
    Assert.Equal(new[] { "1;Salário base" }, Gravados());
  }
}
