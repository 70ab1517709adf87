/*
 * Exercises MainForm's menu commands through Janela's reflection helpers: bar toggles, the column
 * submenu, the about box, help pages, clipboard editing and status-bar hints.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using WK.Windows;
using Xunit;

public class MenusTests : Janela {
  [Fact]
  public void BarrasHideAndShowTheBars() {
    Clica("exibirBarraStatusMenuItem");
    Assert.False(Campo<StatusBar>("radarStatusBar").Visible);
    Assert.False(Campo<MenuItem>("exibirBarraStatusMenuItem").Checked);
    Clica("exibirBarraStatusMenuItem");
    Assert.True(Campo<StatusBar>("radarStatusBar").Visible);
    Assert.True(Campo<MenuItem>("exibirBarraStatusMenuItem").Checked);
    Clica("exibirBarraFerramentasMenuItem");
    Assert.False(Campo<ToolBar>("radarToolBar").Visible);
    Assert.False(Campo<MenuItem>("exibirBarraFerramentasMenuItem").Checked);
  }

  [Fact]
  public void ConfigurarListaHidesAndShowsColumns() {
    MenuItem lista = Campo<MenuItem>("exibirConfigurarListaMenuItem");
    // Selecting twice and still finding exactly two items shows the submenu is rebuilt, not
    // appended to, on each select.
    lista.PerformSelect();
    lista.PerformSelect();
    Assert.Equal(new[] { "Código", "Descrição" }, lista.MenuItems.Cast<MenuItem>().Select(i => i.Text));
    Assert.True(lista.MenuItems[1].Checked);
    lista.MenuItems[1].PerformClick();
    Assert.False(Campo<DataGridView>("wkGrid").Columns[1].Visible);
    // Reselecting refreshes the check marks from the grid's column visibility.
    lista.PerformSelect();
    Assert.False(lista.MenuItems[1].Checked);
  }

  [Fact]
  public void SobreShowsTheNameAndVersion() {
    // Armed before the click, since the about box is modal.
    var mensagens = Mensagens();
    Clica("ajudaSobreMenuItem");
    Assert.Contains("Eventos Folha\nVersão " + WinApp.Current.Versao, mensagens);
  }

  [Fact]
  public void AjudaOpensTheShippedPages() {
    string saida = Path.Combine(pasta, "ajuda.txt");
    string visor = Path.Combine(pasta, "visor.sh");
    // A shell script set as MONO_HELP_VIEWER appends every page it is asked to open to ajuda.txt.
    File.WriteAllText(visor, "#!/bin/sh\necho \"$@\" >> " + saida + "\n");
    System.Diagnostics.Process.Start("chmod", "+x " + visor).WaitForExit();
    Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", visor);
    Clica("ajudaAjudaRadarMenuItem");
    Clica("ajudaConteudoIndiceMenuItem");
    // The viewer runs as a separate process, so this waits up to 50 × 100 ms = 5 s for both lines.
    for (int i = 0; i < 50 && (!File.Exists(saida) || File.ReadAllLines(saida).Length < 2); i++)
      Thread.Sleep(100);
    // Sorted because the two launches can finish in either order.
    string[] paginas = File.ReadAllLines(saida).OrderBy(p => p).ToArray();
    Assert.EndsWith("help/conteudo.html", paginas[0]);
    Assert.EndsWith("help/radar.html", paginas[1]);
    Assert.True(paginas.All(File.Exists));
  }

  [Fact]
  public void RecortarCopiarAndColarActOnTheFocusedBox() {
    AbreEmpresa();
    TextBox descricao = Campo<TextBox>("descricaoTextBox");
    descricao.Focus();
    descricao.Text = "Faltas";
    descricao.SelectAll();
    Clica("editarCopiarMenuItem");
    // After copy then cut, two pastes giving "FaltasFaltas" show the clipboard held the text.
    Clica("editarRecortarMenuItem");
    Assert.Equal("", descricao.Text);
    Clica("editarColarMenuItem");
    Clica("editarColarMenuItem");
    Assert.Equal("FaltasFaltas", descricao.Text);
  }

  [Fact]
  public void AHighlightedItemDescribesItsCommand() {
    StatusBar barra = Campo<StatusBar>("radarStatusBar");
    Campo<MenuItem>("arquivoImportarMenuItem").PerformSelect();
    Assert.Equal("Importar eventos folha", barra.Panels[0].Text);
    // Closing the menu is simulated by invoking Form.OnMenuComplete, which should clear the hint.
    typeof(Form).GetMethod("OnMenuComplete", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, new object[] { EventArgs.Empty });
    Assert.Equal("", barra.Panels[0].Text);
  }
}
