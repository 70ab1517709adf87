/*
 * Drives the main window of the event editor through its controls and menu items, with a company
 * opened from files written into the test's data folder. The tests check what the screen shows and
 * which events are saved. Helpers such as Campo, Clica, Digita and Gravados come from the Janela
 * base class.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PNEvFolha;
using WK;
using WK.Radar;
using WK.Radar.Windows;
using WK.Windows.Forms.Validators;
using Xunit;

public class EditorTests : Janela {
  [Fact]
  public void StartsInInclusionWithNoCompanyOpen() {
    // Before any company opens, the window is in inclusion, and each company command is disabled
    // by RadarCommandList's start-up state.
    Assert.Equal("Inclusão", Campo<Label>("acaoLabel").Text);
    Assert.Equal(new[] { "&Arquivo", "&Editar", "E&xibir", "Aj&uda" }, form.Menu.MenuItems.Cast<MenuItem>().Select(i => i.Text));
    DataGridView grade = Campo<DataGridView>("wkGrid");
    Assert.Equal("Código", grade.Columns[0].HeaderText);
    Assert.Equal("Descrição", grade.Columns[1].HeaderText);
    Assert.False(Campo<Panel>("dataPanel").Enabled);
    Assert.False(Campo<MenuItem>("arquivoFecharEmpresaMenuItem").Enabled);
    Assert.False(Campo<MenuItem>("arquivoImportarMenuItem").Enabled);
  }

  [Fact]
  public void OpensTheChosenCompanyAndNothingOnCancel() {
    File.WriteAllText(Path.Combine(pasta, "eventos1.xml"), "<Eventos><Evento Codigo='1' Descricao='Salário'/><Evento Codigo='2' Descricao='Faltas'/><Evento Codigo='4' Descricao='Férias'/></Eventos>");
    // Cancel fails the DialogResult.OK check in RadarCommandList's AbreEmpresa, so no company
    // opens.
    NoDialogo<AbreEmpresaForm>(d => d.CancelButton.PerformClick());
    Clica("arquivoAbrirEmpresaMenuItem");
    Assert.False(RadarInstance.TemEmpresaAberta);
    NoDialogo<AbreEmpresaForm>(d => d.AcceptButton.PerformClick());
    Clica("arquivoAbrirEmpresaMenuItem");
    Assert.True(RadarInstance.TemEmpresaAberta);
    Assert.Equal(new[] { "1;Salário", "2;Faltas", "4;Férias" }, Grade());
    Assert.True(Campo<Panel>("dataPanel").Enabled);
    // The code box offers 3, the lowest code missing from 1, 2 and 4.
    Assert.Equal("3", Texto("codigoTextBox"));
    // Panel 1 shows the company as Empresa.ToString renders it, code then name.
    Assert.Equal("Empresa: 1 - Empresa Exemplo", Campo<StatusBar>("radarStatusBar").Panels[1].Text);
  }

  [Fact]
  public void ClosingTheCompanyEmptiesTheWindow() {
    AbreEmpresa("1;Salário");
    Clica("arquivoFecharEmpresaMenuItem");
    // With no company the editor's Carrega gives an empty list, and the close event both reloads
    // the list and disables the data panel.
    Assert.Empty(Grade());
    Assert.False(Campo<Panel>("dataPanel").Enabled);
    Assert.Equal("", Campo<StatusBar>("radarStatusBar").Panels[1].Text);
  }

  [Fact]
  public void IncludesTheTypedEvent() {
    AbreEmpresa("1;Salário");
    Digita("codigoTextBox", "7");
    Digita("descricaoTextBox", "Horas extras");
    Campo<Button>("okButton").PerformClick();
    Assert.Equal(new[] { "1;Salário", "7;Horas extras" }, Gravados());
    Assert.Equal(Gravados(), Grade());
    Assert.Equal("Inclusão", Campo<Label>("acaoLabel").Text);
    // After saving, the window goes back to inclusion and now offers 2, the lowest code free
    // beside 1 and 7.
    Assert.Equal("2", Texto("codigoTextBox"));
    Assert.Equal("", Texto("descricaoTextBox"));
    // WKRegistroEditor.Grava sets this text once every record is written.
    Assert.Equal("Registro gravado", Campo<StatusBar>("radarStatusBar").Panels[0].Text);
  }

  [Fact]
  public void SavesNothingWhileARequiredFieldIsEmpty() {
    AbreEmpresa("1;Salário");
    FormValidator validator = Campo<FormValidator>("formValidator");
    Digita("codigoTextBox", "");
    Campo<Button>("okButton").PerformClick();
    // Both empty fields get their message from one click, since IsValid checks every validator.
    Assert.Equal("É necessário informar um código", validator.GetError(Campo<TextBox>("codigoTextBox")));
    Assert.Equal("É necessário informar a descrição", validator.GetError(Campo<TextBox>("descricaoTextBox")));
    ClicaLinha(0);
    Digita("novoCodigoTextBox", "");
    Campo<Button>("okButton").PerformClick();
    Assert.Equal("É necessário informar o novo código", validator.GetError(Campo<TextBox>("novoCodigoTextBox")));
    Assert.Equal(new[] { "1;Salário" }, Gravados());
  }

  [Fact]
  public void EditsAClickedRowAndMovesItToANewCode() {
    AbreEmpresa("1;Salário", "2;Faltas");
    ClicaLinha(1);
    Assert.Equal("Alteração", Campo<Label>("acaoLabel").Text);
    // FormDataBinder.Recupera skips disabled boxes, so this state decides which code box can be
    // read back.
    Assert.False(Campo<TextBox>("codigoTextBox").Enabled);
    Assert.True(Campo<TextBox>("novoCodigoTextBox").Enabled);
    Assert.Equal("Faltas", Texto("descricaoTextBox"));
    Digita("novoCodigoTextBox", "9");
    Campo<Button>("okButton").PerformClick();
    Assert.Equal(new[] { "1;Salário", "9;Faltas" }, Gravados());
    ClicaLinha(0);
    Digita("novoCodigoTextBox", "9");
    // Code 9 is held by another event, so EventoFolhaPontoBiz.Grava throws. The editor's finally
    // still reloads the list before the exception leaves PerformClick.
    Assert.Equal("Já existe um evento com o código 9.", Assert.Throws<InvalidOperationException>(() => Campo<Button>("okButton").PerformClick()).Message);
    // The typed value stays so it can be corrected.
    Assert.Equal("9", Texto("novoCodigoTextBox"));
    Assert.Equal(new[] { "1;Salário", "9;Faltas" }, Gravados());
    Assert.Equal(Gravados(), Grade());
  }

  [Fact]
  public void ATypedCodeThatExistsIsEdited() {
    AbreEmpresa("1;Salário");
    Campo<TextBox>("codigoTextBox").Focus();
    // Leaving the code box with a code that exists loads that event for alteration.
    Digita("codigoTextBox", "1");
    Campo<TextBox>("descricaoTextBox").Focus();
    Assert.Equal("Alteração", Campo<Label>("acaoLabel").Text);
    Assert.Equal("Salário", Texto("descricaoTextBox"));
  }

  [Fact]
  public void IncluirGoesBackToInclusion() {
    AbreEmpresa("1;Salário");
    ClicaLinha(0);
    Clica("editarIncluirMenuItem");
    Assert.Equal("Inclusão", Campo<Label>("acaoLabel").Text);
    Assert.Equal("2", Texto("codigoTextBox"));
  }

  [Fact]
  public void LimparClearsTheFields() {
    AbreEmpresa();
    Digita("descricaoTextBox", "Faltas");
    Clica("editarLimparMenuItem");
    Assert.Equal("", Texto("descricaoTextBox"));
  }

  [Fact]
  public void AtualizarReloadsTheList() {
    AbreEmpresa("1;Salário");
    // The file is replaced behind the window. Only Atualizar shows the change, since the list is
    // read from the file on each reload.
    File.WriteAllText(Path.Combine(pasta, "eventos1.xml"), "<Eventos><Evento Codigo='5' Descricao='Férias'/></Eventos>");
    Clica("exibirAtualizarMenuItem");
    Assert.Equal(new[] { "5;Férias" }, Grade());
  }

  [Fact]
  public void SairEndsTheProgram() {
    // Runs on a thread of its own, since Application.Exit ends every later message loop of its thread.
    Thread programa = new Thread(() => {
      MainForm janela = new MainForm();
      janela.Shown += delegate { Campo<MenuItem>("arquivoSairMenuItem", janela).PerformClick(); };
      Application.Run(janela);
    });
    programa.Start();
    // Join gives false if the thread is still running after 10 seconds.
    Assert.True(programa.Join(10000));
  }

  [Fact]
  public void ParaUshortTakesOnlyWholeNumbersThatFit() {
    Assert.Equal(65535, Conversao.ParaUshort("65535"));
    // 65536 overflows and "1,5" is not a whole number, so both give 0, as do -1 and null.
    Assert.Equal(0, Conversao.ParaUshort("65536"));
    Assert.Equal(0, Conversao.ParaUshort("-1"));
    Assert.Equal(0, Conversao.ParaUshort("1,5"));
    Assert.Equal(0, Conversao.ParaUshort(null));
  }

  private void ClicaLinha(int linha) {
    // OnCellClick is protected, so it is invoked through reflection. The call dispatches to
    // WKGrid's override, which edits the row's record.
    typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance)
      .Invoke(Campo<DataGridView>("wkGrid"), new object[] { new DataGridViewCellEventArgs(0, linha) });
  }
}
