using System;
using System.Linq;
using System.Windows.Forms;
using WK.Windows;
using WK.Windows.Forms;

namespace WK.Radar.Windows {
  // Base of the Radar data windows: an editor, and a panel of data controls that is enabled only
  // while a company is open.
  public class RadarDataForm : Form {
    private Control dataControlsParent;

    public RadarDataForm() {
      RadarInstance.InicializouEmpresa += delegate { AtualizaEmpresa(); };
      RadarInstance.FinalizouEmpresa += delegate { AtualizaEmpresa(); };
    }

    public WKRegistroEditor Editor { get; set; }

    public Control DataControlsParent {
      get { return dataControlsParent; }
      set {
        dataControlsParent = value;
        value.Enabled = RadarInstance.TemEmpresaAberta;
      }
    }

    // Under Mono an exception from a dialog key (Enter on the AcceptButton) skips
    // Application.ThreadException and ends the program; it goes there as a click's does.
    protected override bool ProcessDialogKey(Keys keyData) {
      try {
        return base.ProcessDialogKey(keyData);
      }
      catch (Exception e) {
        Application.OnThreadException(e);
        return true;
      }
    }

    protected void SetFocusInPrimeiroControle() {
      SetFocusIn(DataControlsParent.Controls.OfType<TextBoxBase>().Where(c => c.Enabled).OrderBy(c => c.TabIndex).FirstOrDefault());
    }

    protected void SetFocusIn(Control controle) {
      if (controle != null)
        controle.Focus();
    }

    private void AtualizaEmpresa() {
      DataControlsParent.Enabled = RadarInstance.TemEmpresaAberta;
      Editor.Atualiza();
    }
  }

  // Status bar of the Radar windows: a panel for messages and one for the open company.
  public class RadarStatusBar : StatusBar {
    public RadarStatusBar() {
      StatusBarPanel empresaPanel = new StatusBarPanel();
      empresaPanel.AutoSize = StatusBarPanelAutoSize.Contents;
      Panels.Add(new StatusBarPanel());
      Panels[0].AutoSize = StatusBarPanelAutoSize.Spring;
      Panels.Add(empresaPanel);
      RadarInstance.InicializouEmpresa += (sender, e) => empresaPanel.Text = "Empresa: " + e.Empresa;
      RadarInstance.FinalizouEmpresa += (sender, e) => empresaPanel.Text = "";
    }
  }

  public class RadarToolBar : ToolBar {
    public RadarToolBar() {
      ExcluirToolBarButton = Botao("Excluir");
      FiltroToolBarButton = Botao("Filtro");
      LocalizarToolBarButton = Botao("Localizar");
      SobreToolBarButton = Botao("Sobre");
    }

    public RadarCommandList RadarCommandList { get; set; }

    public ToolBarButton ExcluirToolBarButton { get; private set; }

    public ToolBarButton FiltroToolBarButton { get; private set; }

    public ToolBarButton LocalizarToolBarButton { get; private set; }

    public ToolBarButton SobreToolBarButton { get; private set; }

    private ToolBarButton Botao(string texto) {
      ToolBarButton botao = new ToolBarButton(texto);
      Buttons.Add(botao);
      return botao;
    }
  }

  public class RadarWinApp : WinApp {
    public RadarWinApp(string nome) : base(nome) {
    }

    public static new RadarWinApp Current {
      get { return (RadarWinApp)WinApp.Current; }
    }

    // Reloads the list of every open Radar window from the data.
    public void Atualiza() {
      foreach (RadarDataForm form in Application.OpenForms.OfType<RadarDataForm>().ToList())
        form.Editor.Atualiza();
    }
  }
}
