/*
 * Builds each command of a data window once, with a status-bar description and a handler that
 * mostly acts through the grid's editor or form, so Grid must be set before those commands run.
 * Widgets join a command through SetCommand. Enabling follows the open company: the constructor
 * hooks RadarInstance's open and close events, and EndInit, after the designer has filled
 * Commands, sets the state once for the start.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using WK.Windows;
using WK.Windows.Forms;

namespace WK.Radar.Windows {
  // The commands of a Radar window, run by the widgets set on them. The commands that need an open
  // company, the window's own Commands among them, are disabled while none is open.
  public class RadarCommandList : Component, ISupportInitialize {
    /// <summary>
    /// These commands are switched on and off with the company. AbreEmpresaCommand stays out of the
    /// list so a company can always be opened.
    /// </summary>
    private readonly List<Command> empresaCommands = new List<Command>();
    private WKGrid grid;

    public RadarCommandList(IContainer container) {
      container.Add(this);
      Commands = new List<Command>();
      AbreEmpresaCommand = Novo("Abre uma empresa", AbreEmpresa);
      FechaEmpresaCommand = Novo("Fecha a empresa", delegate { RadarInstance.Fecha(); });
      // These handlers read grid only when they run, so the grid can be set after construction.
      AtualizarCommand = Novo("Atualiza a lista", delegate { grid.Editor.Atualiza(); });
      IncluirCommand = Novo("Inclui um registro", delegate { grid.Editor.OnInclusao(); });
      LimparCommand = Novo("Limpa os campos", Limpa);
      empresaCommands.AddRange(new Command[] { FechaEmpresaCommand, AtualizarCommand, IncluirCommand, LimparCommand });
      AlteracaoConsultaCommand = Novo("Inclusão ou alteração", null);
      ExcluirCommand = Novo("Exclui o registro", null);
      ImprimirCommand = Novo("Imprime a lista", null);
      SairCommand = Novo("Sai do programa", delegate { Application.Exit(); });
      // Alterna flips Checked and returns the new value, so bar visibility and the menu check stay
      // equal. StatusBar and ToolBar must be set first.
      ExibirBarraStatusCommand = Novo("Mostra ou esconde a barra de status", delegate { StatusBar.Visible = Alterna(ExibirBarraStatusCommand); });
      ExibirBarraFerramentasCommand = Novo("Mostra ou esconde a barra de ferramentas", delegate { ToolBar.Visible = Alterna(ExibirBarraFerramentasCommand); });
      // Both start checked, so the first click hides the bar.
      ExibirBarraStatusCommand.Checked = ExibirBarraFerramentasCommand.Checked = true;
      SobreCommand = Novo("Mostra o nome e a versão do programa", delegate {
        MessageBox.Show(grid.FindForm(), WinApp.Current.Nome + "\nVersão " + WinApp.Current.Versao, "Sobre " + WinApp.Current.Nome);
      });
      AjudaDoRadarCommand = Novo("Ajuda comum a todo o sistema", delegate { MostraAjuda("radar.html"); });
      ConteudoEIndiceCommand = Novo("Ajuda desta janela", delegate { MostraAjuda("conteudo.html"); });
      // The clipboard commands act only on the focused text box; with anything else focused they
      // do nothing.
      RecortarCommand = Novo("Recorta o texto selecionado", delegate { CaixaAtiva(caixa => caixa.Cut()); });
      CopiarCommand = Novo("Copia o texto selecionado", delegate { CaixaAtiva(caixa => caixa.Copy()); });
      ColarCommand = Novo("Cola o texto", delegate { CaixaAtiva(caixa => caixa.Paste()); });
      EmptyCommand = new Command();
      // RadarInstance.Inicializa clears these events, so this list must be built after it has run,
      // or its commands stop following the company.
      RadarInstance.InicializouEmpresa += delegate { AtualizaCommands(); };
      RadarInstance.FinalizouEmpresa += delegate { AtualizaCommands(); };
    }

    public List<Command> Commands { get; private set; }

    public StatusBar StatusBar { get; set; }

    public ToolBar ToolBar { get; set; }

    public Command AbreEmpresaCommand { get; private set; }
    public Command FechaEmpresaCommand { get; private set; }
    public Command AtualizarCommand { get; private set; }
    public Command AlteracaoConsultaCommand { get; private set; }
    public Command IncluirCommand { get; private set; }
    public Command ExcluirCommand { get; private set; }
    public Command ExibirBarraStatusCommand { get; private set; }
    public Command ExibirBarraFerramentasCommand { get; private set; }
    public Command ImprimirCommand { get; private set; }
    public Command LimparCommand { get; private set; }
    public Command SobreCommand { get; private set; }
    public Command AjudaDoRadarCommand { get; private set; }
    public Command ConteudoEIndiceCommand { get; private set; }
    public Command SairCommand { get; private set; }
    public Command RecortarCommand { get; private set; }
    public Command CopiarCommand { get; private set; }
    public Command ColarCommand { get; private set; }
    public Command EmptyCommand { get; private set; }

    // The grid whose editor the commands act on; the label of AlteracaoConsultaCommand follows
    // the editor's action, and the status bar drops a command's description when the menu closes.
    public WKGrid Grid {
      get { return grid; }
      set {
        grid = value;
        // MostraRegistros fires for both inclusion and editing. Each widget of
        // AlteracaoConsultaCommand must be a Control, as the cast shows.
        grid.Editor.MostraRegistros += delegate {
          foreach (Component widget in AlteracaoConsultaCommand.Widgets)
            ((Control)widget).Text = grid.Editor.EmInclusao ? "Inclusão" : "Alteração";
        };
        // FindForm needs the grid to be on its form already at this point; otherwise it gives null
        // and this line throws.
        grid.FindForm().MenuComplete += delegate { Mensagem(""); };
      }
    }

    // Clicking the widget runs the command (null sets none); a menu item shows the command's
    // description in the status bar while it is highlighted.
    public void SetCommand(Component widget, Command command) {
      if (command == null)
        return;
      command.Adiciona(widget);
      MenuItem menuItem = widget as MenuItem;
      // Select fires while the item is highlighted in an open menu, and MenuComplete, hooked in
      // Grid, blanks the message again.
      if (menuItem != null)
        menuItem.Select += delegate { Mensagem(command.Description); };
    }

    // Joins the items made by WKGrid.AdicionaMenuConfiguracao to the grid: each one hides or
    // shows its column.
    public void SetCommandsGrid(Menu.MenuItemCollection itens) {
      foreach (MenuItem item in itens) {
        item.Click += delegate {
          // For an item whose column is visible, a click hides the column and unchecks the item;
          // the next click reverses both.
          DataGridViewColumn coluna = (DataGridViewColumn)item.Tag;
          coluna.Visible = item.Checked = !coluna.Visible;
        };
      }
    }

    public void BeginInit() {
    }

    public void EndInit() {
      // Commands set by the designer are filled before EndInit and join the four built in. The
      // enabled state is applied here once because the company events fire only on later opens and
      // closes.
      empresaCommands.AddRange(Commands);
      AtualizaCommands();
    }

    private Command Novo(string descricao, EventHandler execute) {
      Command command = new Command();
      command.Description = descricao;
      command.Execute += execute;
      return command;
    }

    private void AtualizaCommands() {
      // Each Enabled set pushes the state onto every widget of the command.
      foreach (Command command in empresaCommands)
        command.Enabled = RadarInstance.TemEmpresaAberta;
    }

    private void Mensagem(string texto) {
      // Panel 0 is the message panel that RadarStatusBar adds first; a status bar without panels
      // throws here.
      StatusBar.Panels[0].Text = texto;
    }

    private static bool Alterna(Command command) {
      return command.Checked = !command.Checked;
    }

    private void AbreEmpresa(object sender, EventArgs e) {
      using (AbreEmpresaForm form = new AbreEmpresaForm()) {
        // Nothing opens on Cancel or when no company is selected. A double-click in the list
        // counts as OK.
        if (form.ShowDialog(grid.FindForm()) == DialogResult.OK && form.Empresa != null)
          RadarInstance.Abre(form.Empresa);
      }
    }

    private void Limpa(object sender, EventArgs e) {
      // Only direct children of the data panel are cleared. The form must be a RadarDataForm or
      // the cast throws.
      foreach (Control controle in ((RadarDataForm)grid.FindForm()).DataControlsParent.Controls) {
        if (controle is TextBoxBase)
          controle.Text = "";
      }
    }

    // Help pages ship in the help folder beside the program.
    private void MostraAjuda(string pagina) {
      Help.ShowHelp(grid, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "help", pagina));
    }

    private void CaixaAtiva(Action<TextBoxBase> acao) {
      TextBoxBase caixa = grid.FindForm().ActiveControl as TextBoxBase;
      if (caixa != null)
        acao(caixa);
    }
  }

  // Lists the companies of the data folder; OK opens the chosen one.
  public class AbreEmpresaForm : Form {
    private readonly ListBox empresasListBox = new ListBox();

    public AbreEmpresaForm() {
      Button okButton = new Button();
      Button cancelarButton = new Button();
      Text = "Abrir Empresa";
      StartPosition = FormStartPosition.CenterParent;
      okButton.Text = "OK";
      okButton.DialogResult = DialogResult.OK;
      cancelarButton.Text = "Cancelar";
      cancelarButton.DialogResult = DialogResult.Cancel;
      okButton.Dock = cancelarButton.Dock = DockStyle.Bottom;
      empresasListBox.Dock = DockStyle.Fill;
      // Each company is shown through Empresa.ToString. RadarInstance.Empresas reads empresas.xml
      // again every time the dialog is built.
      empresasListBox.DataSource = RadarInstance.Empresas();
      empresasListBox.DoubleClick += delegate { okButton.PerformClick(); };
      Controls.AddRange(new Control[] { empresasListBox, okButton, cancelarButton });
      AcceptButton = okButton;
      CancelButton = cancelarButton;
    }

    public Empresa Empresa {
      // Null when nothing is selected.
      get { return empresasListBox.SelectedItem as Empresa; }
    }
  }
}
