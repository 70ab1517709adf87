/*
 * Maintains payroll event records, each with a code and a description, through a grid list above
 * an edit panel. The constructor installs the editor first, then builds the controls, then wires
 * the editor, status bar, grid and menu commands, and finally puts the editor in inclusion mode.
 * The editor's show and retrieve events move data between records and the bound text boxes. The
 * two code boxes are both bound to "Codigo" and mirror each other. Only one of them is editable at
 * a time: the first while including, the second while editing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using WK;
using WK.Windows;
using WK.Windows.Forms;
using WK.Windows.Forms.Validators;
using WK.Radar;
using WK.Radar.Windows;
using WK.Radar.Ponto.Objetos;

namespace PNEvFolha {
	internal sealed class MainForm : WK.Radar.Windows.RadarDataForm {
	  private WK.Radar.Windows.RadarStatusBar radarStatusBar;
		private WK.Radar.Windows.RadarCommandList radarCommandList;
		private WK.Radar.Windows.RadarToolBar radarToolBar;
		private WK.Windows.Forms.WKGrid wkGrid;
		private WK.Windows.Forms.WKSplitter horzSplitter;
		private System.Windows.Forms.MenuItem exibirConfigurarListaPlaceHolderMenuItem;
		private System.Windows.Forms.MenuItem exibirConfigurarListaMenuItem;
		private System.Windows.Forms.Panel dataPanel;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelarButton;
		private System.Windows.Forms.Label acaoLabel;
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem arquivoMenuItem;
		private System.Windows.Forms.MenuItem arquivoAbrirEmpresaMenuItem;
		private System.Windows.Forms.MenuItem arquivoFecharEmpresaMenuItem;
		private System.Windows.Forms.MenuItem arquivoImprimirMenuItem;
		private System.Windows.Forms.MenuItem arquivoSairMenuItem;
		private System.Windows.Forms.MenuItem editarMenuItem;
		private System.Windows.Forms.MenuItem editarRecortarMenuItem;
		private System.Windows.Forms.MenuItem editarCopiarMenuItem;
		private System.Windows.Forms.MenuItem editarColarMenuItem;
		private System.Windows.Forms.MenuItem editarIncluirMenuItem;
		private System.Windows.Forms.MenuItem exibirMenuItem;
		private System.Windows.Forms.MenuItem exibirBarraStatusMenuItem;
		private System.Windows.Forms.MenuItem separator2MenuItem;
		private System.Windows.Forms.MenuItem separator3MenuItem;
		private System.Windows.Forms.MenuItem separadorMenuItem4;
		private System.Windows.Forms.MenuItem ajudaMenuItem;
		private System.Windows.Forms.MenuItem ajudaAjudaRadarMenuItem;
		private System.Windows.Forms.MenuItem ajudaConteudoIndiceMenuItem;
		private System.Windows.Forms.MenuItem separator5MenuItem;
		private System.Windows.Forms.MenuItem ajudaSobreMenuItem;
		private System.Windows.Forms.MenuItem exibirAtualizarMenuItem;
		private System.Windows.Forms.MenuItem menuItem2;
		private WK.Windows.Forms.FormDataBinder formDataBinder;
		private WK.Windows.Forms.Validators.FormValidator formValidator;
		private System.Windows.Forms.MenuItem editarExcluirMenuItem;
		private System.Windows.Forms.MenuItem editarLimparMenuItem;
		private System.Windows.Forms.Label codigoLabel;
		private System.Windows.Forms.Label descricaoLabel;
		private WK.Windows.Forms.WKTextBox codigoTextBox;
		private WK.Windows.Forms.WKTextBox descricaoTextBox;
		private System.Windows.Forms.Label novoCodigoLabel;
		private WK.Windows.Forms.WKTextBox novoCodigoTextBox;
		private WK.Windows.Forms.WKGridColumn codigoEventoFolhaColumn;
		private WK.Windows.Forms.WKGridColumn descricaoEventoFolhaColumn;
		private WK.Windows.Forms.Validators.RequiredFieldValidator codigoRequiredFieldValidator;
		private WK.Windows.Forms.Validators.RequiredFieldValidator novoCodigoRequiredFieldValidator;
		private WK.Windows.Forms.Validators.RequiredFieldValidator descricaoRequiredFieldValidator;
		private System.Windows.Forms.MenuItem arquivoImportarMenuItem;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		private WK.Windows.Forms.Command importarEventosCommand;
    private MenuItem exibirBarraFerramentasMenuItem;
    private IContainer components;

    /// <summary>
    /// Typed view of the base editor. The "as" cast yields null if the base editor is any other
    /// type; the constructor always installs the right one.
    /// </summary>
    internal EventoFolhaPontoRegistroEditor Editor {
		  get { return base.Editor as EventoFolhaPontoRegistroEditor; }
		}

		public MainForm() {
		  // Set before WKInitializeForm, which reads Editor many times and would otherwise
		  // dereference null.
		  base.Editor = new EventoFolhaPontoRegistroEditor();
			InitializeComponent();
			WKInitializeForm();
		}

		private void WKInitializeForm() {
		  // Hides printing and deletion. The Ctrl+P shortcut set in InitializeComponent is cleared
		  // along with the print item and its separator.
		  menuItem3.Visible = false;
		  arquivoImprimirMenuItem.Shortcut = Shortcut.None;
		  arquivoImprimirMenuItem.Visible = false;
      radarToolBar.ExcluirToolBarButton.Visible = false;
		  editarExcluirMenuItem.Visible = false;
			// Indica qual objeto StatusBar sera usado pelo WKRegistroEditor
			Editor.StatusBar = radarStatusBar;
			// Controla estado do editor: atualizacao em progresso ou aguardando entrada do usuario
			wkGrid.Editor = Editor;
			// Show fills the controls from records; Recupera reads the controls back into records.
			Editor.MostraRegistros += new RegistroEventHandler(OnMostraRegistros);
			Editor.RecuperaRegistros += new RegistroEventHandler(OnRecuperaRegistros);
			// Associa Widgets com Commands; Commands nao tratados pelo Toolbar tem que
			// ser associados aqui e tratados no Writing do WKMainForm
			radarCommandList.Grid = wkGrid;
			radarCommandList.SetCommand(arquivoAbrirEmpresaMenuItem, radarCommandList.AbreEmpresaCommand);
			radarCommandList.SetCommand(arquivoFecharEmpresaMenuItem, radarCommandList.FechaEmpresaCommand);
      radarCommandList.SetCommand(exibirAtualizarMenuItem, radarCommandList.AtualizarCommand);
			radarCommandList.SetCommand(acaoLabel, radarCommandList.AlteracaoConsultaCommand);
	    radarCommandList.SetCommand(editarIncluirMenuItem, radarCommandList.IncluirCommand);
      radarCommandList.SetCommand(editarExcluirMenuItem, radarCommandList.ExcluirCommand);
	    radarCommandList.SetCommand(exibirBarraStatusMenuItem, radarCommandList.ExibirBarraStatusCommand);
      radarCommandList.SetCommand(exibirBarraFerramentasMenuItem, radarCommandList.ExibirBarraFerramentasCommand);
	    radarCommandList.SetCommand(arquivoImprimirMenuItem, radarCommandList.ImprimirCommand);
	    radarCommandList.SetCommand(editarLimparMenuItem, radarCommandList.LimparCommand);
	    radarCommandList.SetCommand(editarRecortarMenuItem, radarCommandList.RecortarCommand);
	    radarCommandList.SetCommand(editarCopiarMenuItem, radarCommandList.CopiarCommand);
	    radarCommandList.SetCommand(editarColarMenuItem, radarCommandList.ColarCommand);
	    radarCommandList.SetCommand(ajudaSobreMenuItem, radarCommandList.SobreCommand);
	    radarCommandList.SetCommand(ajudaAjudaRadarMenuItem, radarCommandList.AjudaDoRadarCommand);
	    radarCommandList.SetCommand(arquivoSairMenuItem, radarCommandList.SairCommand);
	    radarCommandList.SetCommand(ajudaConteudoIndiceMenuItem, radarCommandList.ConteudoEIndiceCommand);
	    // Gets an empty command because its submenu is rebuilt by
	    // exibirConfigurarListaMenuItem_Select each time it opens.
	    radarCommandList.SetCommand(exibirConfigurarListaMenuItem, radarCommandList.EmptyCommand);
			// Replaces the fixed designer text with the running application's name.
			ajudaSobreMenuItem.Text = "&Sobre " + WinApp.Current.Nome;
      // Remove tratamento de filtros
      radarToolBar.FiltroToolBarButton.Visible = false;
      radarToolBar.LocalizarToolBarButton.Visible = false;
      radarToolBar.SobreToolBarButton.Visible = false;
      // Suggests a fresh code whenever a company is opened, so the suggestion matches that
      // company's records.
      RadarInstance.InicializouEmpresa += OnInicializouEmpresa;
		  // Runs last, after handlers and commands are attached, leaving the form in inclusion
		  // mode.
		  Editor.OnInclusao();
		}

    private void OnInicializouEmpresa(object sender, EmpresaEventArgs e) {
      SugereCodigo();
    }

		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
      this.wkGrid = new WK.Windows.Forms.WKGrid();
      this.codigoEventoFolhaColumn = new WK.Windows.Forms.WKGridColumn();
      this.descricaoEventoFolhaColumn = new WK.Windows.Forms.WKGridColumn();
      this.exibirConfigurarListaMenuItem = new System.Windows.Forms.MenuItem();
      this.exibirConfigurarListaPlaceHolderMenuItem = new System.Windows.Forms.MenuItem();
      this.horzSplitter = new WK.Windows.Forms.WKSplitter();
      this.radarToolBar = new WK.Radar.Windows.RadarToolBar();
      this.radarCommandList = new WK.Radar.Windows.RadarCommandList(this.components);
      this.importarEventosCommand = new WK.Windows.Forms.Command(this.components);
      this.radarStatusBar = new WK.Radar.Windows.RadarStatusBar();
      this.okButton = new System.Windows.Forms.Button();
      this.cancelarButton = new System.Windows.Forms.Button();
      this.acaoLabel = new System.Windows.Forms.Label();
      this.arquivoMenuItem = new System.Windows.Forms.MenuItem();
      this.arquivoAbrirEmpresaMenuItem = new System.Windows.Forms.MenuItem();
      this.arquivoFecharEmpresaMenuItem = new System.Windows.Forms.MenuItem();
      this.menuItem3 = new System.Windows.Forms.MenuItem();
      this.arquivoImprimirMenuItem = new System.Windows.Forms.MenuItem();
      this.menuItem4 = new System.Windows.Forms.MenuItem();
      this.arquivoImportarMenuItem = new System.Windows.Forms.MenuItem();
      this.separator2MenuItem = new System.Windows.Forms.MenuItem();
      this.arquivoSairMenuItem = new System.Windows.Forms.MenuItem();
      this.editarMenuItem = new System.Windows.Forms.MenuItem();
      this.editarRecortarMenuItem = new System.Windows.Forms.MenuItem();
      this.editarCopiarMenuItem = new System.Windows.Forms.MenuItem();
      this.editarColarMenuItem = new System.Windows.Forms.MenuItem();
      this.separator3MenuItem = new System.Windows.Forms.MenuItem();
      this.editarIncluirMenuItem = new System.Windows.Forms.MenuItem();
      this.editarExcluirMenuItem = new System.Windows.Forms.MenuItem();
      this.editarLimparMenuItem = new System.Windows.Forms.MenuItem();
      this.exibirMenuItem = new System.Windows.Forms.MenuItem();
      this.exibirBarraFerramentasMenuItem = new System.Windows.Forms.MenuItem();
      this.exibirBarraStatusMenuItem = new System.Windows.Forms.MenuItem();
      this.separadorMenuItem4 = new System.Windows.Forms.MenuItem();
      this.exibirAtualizarMenuItem = new System.Windows.Forms.MenuItem();
      this.menuItem2 = new System.Windows.Forms.MenuItem();
      this.ajudaMenuItem = new System.Windows.Forms.MenuItem();
      this.ajudaAjudaRadarMenuItem = new System.Windows.Forms.MenuItem();
      this.ajudaConteudoIndiceMenuItem = new System.Windows.Forms.MenuItem();
      this.separator5MenuItem = new System.Windows.Forms.MenuItem();
      this.ajudaSobreMenuItem = new System.Windows.Forms.MenuItem();
      this.codigoLabel = new System.Windows.Forms.Label();
      this.descricaoLabel = new System.Windows.Forms.Label();
      this.codigoTextBox = new WK.Windows.Forms.WKTextBox();
      this.descricaoTextBox = new WK.Windows.Forms.WKTextBox();
      this.novoCodigoLabel = new System.Windows.Forms.Label();
      this.novoCodigoTextBox = new WK.Windows.Forms.WKTextBox();
      this.dataPanel = new System.Windows.Forms.Panel();
      this.mainMenu = new System.Windows.Forms.MainMenu(this.components);
      this.formDataBinder = new WK.Windows.Forms.FormDataBinder();
      this.formValidator = new WK.Windows.Forms.Validators.FormValidator();
      this.codigoRequiredFieldValidator = new WK.Windows.Forms.Validators.RequiredFieldValidator();
      this.novoCodigoRequiredFieldValidator = new WK.Windows.Forms.Validators.RequiredFieldValidator();
      this.descricaoRequiredFieldValidator = new WK.Windows.Forms.Validators.RequiredFieldValidator();
      ((System.ComponentModel.ISupportInitialize)(this.wkGrid)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radarCommandList)).BeginInit();
      this.dataPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // wkGrid
      // 
      this.formDataBinder.SetBindActions(this.wkGrid, WK.Windows.Forms.DataBindActions.Recupera);
      this.formDataBinder.SetBindFormat(this.wkGrid, WK.Windows.Forms.DataBindFormat.NilSeVazio);
      this.formDataBinder.SetBindProperty(this.wkGrid, null);
      this.wkGrid.Columns.AddRange(new WK.Windows.Forms.WKGridColumn[] {
            this.codigoEventoFolhaColumn,
            this.descricaoEventoFolhaColumn});
      this.radarCommandList.SetCommand(this.wkGrid, null);
      this.wkGrid.Dock = System.Windows.Forms.DockStyle.Top;
      this.wkGrid.Location = new System.Drawing.Point(0, 27);
      this.wkGrid.Name = "wkGrid";
      this.wkGrid.Size = new System.Drawing.Size(432, 240);
      this.wkGrid.TabIndex = 2;
      this.wkGrid.TabStop = false;
      // 
      // codigoEventoFolhaColumn
      // 
      this.codigoEventoFolhaColumn.DefaultWidth = 80;
      this.codigoEventoFolhaColumn.MappingName = "Codigo";
      this.codigoEventoFolhaColumn.Text = "Código";
      // 
      // descricaoEventoFolhaColumn
      // 
      this.descricaoEventoFolhaColumn.DefaultWidth = 300;
      this.descricaoEventoFolhaColumn.MappingName = "Descricao";
      this.descricaoEventoFolhaColumn.Text = "Descrição";
      // 
      // exibirConfigurarListaMenuItem
      // 
      this.radarCommandList.SetCommand(this.exibirConfigurarListaMenuItem, null);
      this.exibirConfigurarListaMenuItem.Index = 5;
      this.exibirConfigurarListaMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.exibirConfigurarListaPlaceHolderMenuItem});
      this.exibirConfigurarListaMenuItem.Text = "&Configurar Lista";
      this.exibirConfigurarListaMenuItem.Select += new System.EventHandler(this.exibirConfigurarListaMenuItem_Select);
      // 
      // exibirConfigurarListaPlaceHolderMenuItem
      // 
      this.radarCommandList.SetCommand(this.exibirConfigurarListaPlaceHolderMenuItem, null);
      this.exibirConfigurarListaPlaceHolderMenuItem.Index = 0;
      this.exibirConfigurarListaPlaceHolderMenuItem.Text = "";
      // 
      // horzSplitter
      // 
      this.formDataBinder.SetBindActions(this.horzSplitter, WK.Windows.Forms.DataBindActions.Recupera);
      this.formDataBinder.SetBindFormat(this.horzSplitter, WK.Windows.Forms.DataBindFormat.NilSeVazio);
      this.formDataBinder.SetBindProperty(this.horzSplitter, null);
      this.radarCommandList.SetCommand(this.horzSplitter, null);
      this.horzSplitter.Dock = System.Windows.Forms.DockStyle.Top;
      this.horzSplitter.Location = new System.Drawing.Point(0, 267);
      this.horzSplitter.Name = "horzSplitter";
      this.horzSplitter.Size = new System.Drawing.Size(432, 3);
      this.horzSplitter.TabIndex = 3;
      this.horzSplitter.TabStop = false;
      // 
      // radarToolBar
      // 
      this.radarToolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
      this.formDataBinder.SetBindActions(this.radarToolBar, WK.Windows.Forms.DataBindActions.Recupera);
      this.formDataBinder.SetBindFormat(this.radarToolBar, WK.Windows.Forms.DataBindFormat.NilSeVazio);
      this.formDataBinder.SetBindProperty(this.radarToolBar, null);
      this.radarToolBar.ButtonSize = new System.Drawing.Size(16, 15);
      this.radarToolBar.DropDownArrows = true;
      this.radarToolBar.Location = new System.Drawing.Point(0, 0);
      this.radarToolBar.Name = "radarToolBar";
      this.radarToolBar.RadarCommandList = this.radarCommandList;
      this.radarToolBar.ShowToolTips = true;
      this.radarToolBar.Size = new System.Drawing.Size(432, 27);
      this.radarToolBar.TabIndex = 0;
      // 
      // radarCommandList
      // 
      this.radarCommandList.Commands.AddRange(new WK.Windows.Forms.Command[] {
            this.importarEventosCommand});
      this.radarCommandList.StatusBar = this.radarStatusBar;
      this.radarCommandList.ToolBar = this.radarToolBar;
      // 
      // importarEventosCommand
      // 
      this.importarEventosCommand.Description = "Importar eventos folha";
      this.importarEventosCommand.UpdateOnly = false;
      // 
      // radarStatusBar
      // 
      this.formDataBinder.SetBindActions(this.radarStatusBar, WK.Windows.Forms.DataBindActions.Recupera);
      this.formDataBinder.SetBindFormat(this.radarStatusBar, WK.Windows.Forms.DataBindFormat.NilSeVazio);
      this.formDataBinder.SetBindProperty(this.radarStatusBar, null);
      this.radarCommandList.SetCommand(this.radarStatusBar, null);
      this.radarStatusBar.Location = new System.Drawing.Point(0, 441);
      this.radarStatusBar.Name = "radarStatusBar";
      this.radarStatusBar.ShowPanels = true;
      this.radarStatusBar.Size = new System.Drawing.Size(432, 24);
      this.radarStatusBar.TabIndex = 1;
      // 
      // okButton
      // 
      this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.formDataBinder.SetBindActions(this.okButton, WK.Windows.Forms.DataBindActions.Recupera);
      this.formDataBinder.SetBindFormat(this.okButton, WK.Windows.Forms.DataBindFormat.NilSeVazio);
      this.formDataBinder.SetBindProperty(this.okButton, null);
      this.radarCommandList.SetCommand(this.okButton, null);
      this.okButton.Location = new System.Drawing.Point(233, 136);
      this.okButton.Name = "okButton";
      this.okButton.Size = new System.Drawing.Size(75, 23);
      this.okButton.TabIndex = 2;
      this.okButton.Text = "OK";
      this.okButton.Click += new System.EventHandler(this.okButton_Click);
      // 
      // cancelarButton
      // 
      this.cancelarButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.formDataBinder.SetBindActions(this.cancelarButton, WK.Windows.Forms.DataBindActions.Recupera);
      this.formDataBinder.SetBindFormat(this.cancelarButton, WK.Windows.Forms.DataBindFormat.NilSeVazio);
      this.formDataBinder.SetBindProperty(this.cancelarButton, null);
      this.cancelarButton.CausesValidation = false;
      this.radarCommandList.SetCommand(this.cancelarButton, null);
      this.cancelarButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cancelarButton.Location = new System.Drawing.Point(313, 136);
      this.cancelarButton.Name = "cancelarButton";
      this.cancelarButton.Size = new System.Drawing.Size(75, 23);
      this.cancelarButton.TabIndex = 3;
      this.cancelarButton.Text = "Cancelar";
      this.cancelarButton.Click += new System.EventHandler(this.OnSair);
      // 
      // acaoLabel
      // 
      this.formDataBinder.SetBindActions(this.acaoLabel, WK.Windows.Forms.DataBindActions.Recupera);
      this.formDataBinder.SetBindFormat(this.acaoLabel, WK.Windows.Forms.DataBindFormat.NilSeVazio);
      this.formDataBinder.SetBindProperty(this.acaoLabel, null);
      this.radarCommandList.SetCommand(this.acaoLabel, null);
      this.acaoLabel.Location = new System.Drawing.Point(12, 8);
      this.acaoLabel.Name = "acaoLabel";
      this.acaoLabel.Size = new System.Drawing.Size(248, 16);
      this.acaoLabel.TabIndex = 2;
      this.acaoLabel.Text = "Inclusão";
      // 
      // arquivoMenuItem
      // 
      this.radarCommandList.SetCommand(this.arquivoMenuItem, null);
      this.arquivoMenuItem.Index = 0;
      this.arquivoMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.arquivoAbrirEmpresaMenuItem,
            this.arquivoFecharEmpresaMenuItem,
            this.menuItem3,
            this.arquivoImprimirMenuItem,
            this.menuItem4,
            this.arquivoImportarMenuItem,
            this.separator2MenuItem,
            this.arquivoSairMenuItem});
      this.arquivoMenuItem.Text = "&Arquivo";
      // 
      // arquivoAbrirEmpresaMenuItem
      // 
      this.radarCommandList.SetCommand(this.arquivoAbrirEmpresaMenuItem, null);
      this.arquivoAbrirEmpresaMenuItem.Index = 0;
      this.arquivoAbrirEmpresaMenuItem.Text = "&Abrir Empresa...";
      // 
      // arquivoFecharEmpresaMenuItem
      // 
      this.radarCommandList.SetCommand(this.arquivoFecharEmpresaMenuItem, null);
      this.arquivoFecharEmpresaMenuItem.Index = 1;
      this.arquivoFecharEmpresaMenuItem.Text = "&Fechar Empresa";
      // 
      // menuItem3
      // 
      this.radarCommandList.SetCommand(this.menuItem3, null);
      this.menuItem3.Index = 2;
      this.menuItem3.Text = "-";
      // 
      // arquivoImprimirMenuItem
      // 
      this.radarCommandList.SetCommand(this.arquivoImprimirMenuItem, null);
      this.arquivoImprimirMenuItem.Index = 3;
      this.arquivoImprimirMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
      this.arquivoImprimirMenuItem.Text = "&Imprimir...";
      // 
      // menuItem4
      // 
      this.radarCommandList.SetCommand(this.menuItem4, null);
      this.menuItem4.Index = 4;
      this.menuItem4.Text = "-";
      // 
      // arquivoImportarMenuItem
      // 
      this.radarCommandList.SetCommand(this.arquivoImportarMenuItem, this.importarEventosCommand);
      this.arquivoImportarMenuItem.Index = 5;
      this.arquivoImportarMenuItem.Text = "&Importar...";
      this.arquivoImportarMenuItem.Click += new System.EventHandler(this.arquivoImportarMenuItem_Click);
      // 
      // separator2MenuItem
      // 
      this.radarCommandList.SetCommand(this.separator2MenuItem, null);
      this.separator2MenuItem.Index = 6;
      this.separator2MenuItem.Text = "-";
      // 
      // arquivoSairMenuItem
      // 
      this.radarCommandList.SetCommand(this.arquivoSairMenuItem, null);
      this.arquivoSairMenuItem.Index = 7;
      this.arquivoSairMenuItem.Text = "&Sair";
      this.arquivoSairMenuItem.Click += new System.EventHandler(this.OnSair);
      // 
      // editarMenuItem
      // 
      this.radarCommandList.SetCommand(this.editarMenuItem, null);
      this.editarMenuItem.Index = 1;
      this.editarMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.editarRecortarMenuItem,
            this.editarCopiarMenuItem,
            this.editarColarMenuItem,
            this.separator3MenuItem,
            this.editarIncluirMenuItem,
            this.editarExcluirMenuItem,
            this.editarLimparMenuItem});
      this.editarMenuItem.Text = "&Editar";
      // 
      // editarRecortarMenuItem
      // 
      this.radarCommandList.SetCommand(this.editarRecortarMenuItem, null);
      this.editarRecortarMenuItem.Index = 0;
      this.editarRecortarMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
      this.editarRecortarMenuItem.Text = "&Recortar";
      // 
      // editarCopiarMenuItem
      // 
      this.radarCommandList.SetCommand(this.editarCopiarMenuItem, null);
      this.editarCopiarMenuItem.Index = 1;
      this.editarCopiarMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
      this.editarCopiarMenuItem.Text = "&Copiar";
      // 
      // editarColarMenuItem
      // 
      this.radarCommandList.SetCommand(this.editarColarMenuItem, null);
      this.editarColarMenuItem.Index = 2;
      this.editarColarMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
      this.editarColarMenuItem.Text = "Co&lar";
      // 
      // separator3MenuItem
      // 
      this.radarCommandList.SetCommand(this.separator3MenuItem, null);
      this.separator3MenuItem.Index = 3;
      this.separator3MenuItem.Text = "-";
      // 
      // editarIncluirMenuItem
      // 
      this.radarCommandList.SetCommand(this.editarIncluirMenuItem, null);
      this.editarIncluirMenuItem.Index = 4;
      this.editarIncluirMenuItem.Text = "&Incluir";
      // 
      // editarExcluirMenuItem
      // 
      this.radarCommandList.SetCommand(this.editarExcluirMenuItem, null);
      this.editarExcluirMenuItem.Index = 5;
      this.editarExcluirMenuItem.Text = "&Excluir";
      // 
      // editarLimparMenuItem
      // 
      this.radarCommandList.SetCommand(this.editarLimparMenuItem, null);
      this.editarLimparMenuItem.Index = 6;
      this.editarLimparMenuItem.Text = "&Limpar";
      // 
      // exibirMenuItem
      // 
      this.radarCommandList.SetCommand(this.exibirMenuItem, null);
      this.exibirMenuItem.Index = 2;
      this.exibirMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.exibirBarraFerramentasMenuItem,
            this.exibirBarraStatusMenuItem,
            this.separadorMenuItem4,
            this.exibirAtualizarMenuItem,
            this.menuItem2,
            this.exibirConfigurarListaMenuItem});
      this.exibirMenuItem.Text = "E&xibir";
      // 
      // exibirBarraFerramentasMenuItem
      // 
      this.radarCommandList.SetCommand(this.exibirBarraFerramentasMenuItem, null);
      this.exibirBarraFerramentasMenuItem.Index = 0;
      this.exibirBarraFerramentasMenuItem.Text = "Barra de &Ferramentas";
      // 
      // exibirBarraStatusMenuItem
      // 
      this.radarCommandList.SetCommand(this.exibirBarraStatusMenuItem, null);
      this.exibirBarraStatusMenuItem.Index = 1;
      this.exibirBarraStatusMenuItem.Text = "Barra de &Status";
      // 
      // separadorMenuItem4
      // 
      this.radarCommandList.SetCommand(this.separadorMenuItem4, null);
      this.separadorMenuItem4.Index = 2;
      this.separadorMenuItem4.Text = "-";
      // 
      // exibirAtualizarMenuItem
      // 
      this.radarCommandList.SetCommand(this.exibirAtualizarMenuItem, null);
      this.exibirAtualizarMenuItem.Index = 3;
      this.exibirAtualizarMenuItem.Shortcut = System.Windows.Forms.Shortcut.F5;
      this.exibirAtualizarMenuItem.Text = "&Atualizar";
      // 
      // menuItem2
      // 
      this.radarCommandList.SetCommand(this.menuItem2, null);
      this.menuItem2.Index = 4;
      this.menuItem2.Text = "-";
      // 
      // ajudaMenuItem
      // 
      this.radarCommandList.SetCommand(this.ajudaMenuItem, null);
      this.ajudaMenuItem.Index = 3;
      this.ajudaMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.ajudaAjudaRadarMenuItem,
            this.ajudaConteudoIndiceMenuItem,
            this.separator5MenuItem,
            this.ajudaSobreMenuItem});
      this.ajudaMenuItem.Text = "Aj&uda";
      // 
      // ajudaAjudaRadarMenuItem
      // 
      this.radarCommandList.SetCommand(this.ajudaAjudaRadarMenuItem, null);
      this.ajudaAjudaRadarMenuItem.Index = 0;
      this.ajudaAjudaRadarMenuItem.Text = "&Ajuda do Radar";
      // 
      // ajudaConteudoIndiceMenuItem
      // 
      this.radarCommandList.SetCommand(this.ajudaConteudoIndiceMenuItem, null);
      this.ajudaConteudoIndiceMenuItem.Index = 1;
      this.ajudaConteudoIndiceMenuItem.Text = "&Conteúdo e Índice";
      // 
      // separator5MenuItem
      // 
      this.radarCommandList.SetCommand(this.separator5MenuItem, null);
      this.separator5MenuItem.Index = 2;
      this.separator5MenuItem.Text = "-";
      // 
      // ajudaSobreMenuItem
      // 
      this.radarCommandList.SetCommand(this.ajudaSobreMenuItem, null);
      this.ajudaSobreMenuItem.Index = 3;
      this.ajudaSobreMenuItem.Text = "&Sobre Eventos Folha";
      // 
      // codigoLabel
      // 
      this.formDataBinder.SetBindActions(this.codigoLabel, WK.Windows.Forms.DataBindActions.Recupera);
      this.formDataBinder.SetBindFormat(this.codigoLabel, WK.Windows.Forms.DataBindFormat.NilSeVazio);
      this.formDataBinder.SetBindProperty(this.codigoLabel, null);
      this.radarCommandList.SetCommand(this.codigoLabel, null);
      this.codigoLabel.Location = new System.Drawing.Point(16, 48);
      this.codigoLabel.Name = "codigoLabel";
      this.codigoLabel.Size = new System.Drawing.Size(64, 23);
      this.codigoLabel.TabIndex = 4;
      this.codigoLabel.Text = "Código:";
      // 
      // descricaoLabel
      // 
      this.formDataBinder.SetBindActions(this.descricaoLabel, WK.Windows.Forms.DataBindActions.Recupera);
      this.formDataBinder.SetBindFormat(this.descricaoLabel, WK.Windows.Forms.DataBindFormat.NilSeVazio);
      this.formDataBinder.SetBindProperty(this.descricaoLabel, null);
      this.radarCommandList.SetCommand(this.descricaoLabel, null);
      this.descricaoLabel.Location = new System.Drawing.Point(16, 72);
      this.descricaoLabel.Name = "descricaoLabel";
      this.descricaoLabel.Size = new System.Drawing.Size(64, 23);
      this.descricaoLabel.TabIndex = 5;
      this.descricaoLabel.Text = "Descrição:";
      // 
      // codigoTextBox
      // 
      this.formDataBinder.SetBindActions(this.codigoTextBox, WK.Windows.Forms.DataBindActions.Recupera);
      this.formDataBinder.SetBindFormat(this.codigoTextBox, WK.Windows.Forms.DataBindFormat.NilSeVazio);
      this.formDataBinder.SetBindProperty(this.codigoTextBox, "Codigo");
      this.radarCommandList.SetCommand(this.codigoTextBox, null);
      this.codigoTextBox.Location = new System.Drawing.Point(80, 40);
      this.codigoTextBox.Name = "codigoTextBox";
      this.codigoTextBox.Size = new System.Drawing.Size(72, 20);
      this.codigoTextBox.TabIndex = 6;
      this.codigoTextBox.Leave += new System.EventHandler(this.codigoTextBox_Leave);
      this.codigoTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.codigoTextBox_Validating);
      // 
      // descricaoTextBox
      // 
      this.formDataBinder.SetBindActions(this.descricaoTextBox, WK.Windows.Forms.DataBindActions.Recupera);
      this.formDataBinder.SetBindFormat(this.descricaoTextBox, WK.Windows.Forms.DataBindFormat.NilSeVazio);
      this.formDataBinder.SetBindProperty(this.descricaoTextBox, "Descricao");
      this.radarCommandList.SetCommand(this.descricaoTextBox, null);
      this.descricaoTextBox.Location = new System.Drawing.Point(80, 64);
      this.descricaoTextBox.Name = "descricaoTextBox";
      this.descricaoTextBox.Size = new System.Drawing.Size(328, 20);
      this.descricaoTextBox.TabIndex = 7;
      // 
      // novoCodigoLabel
      // 
      this.formDataBinder.SetBindActions(this.novoCodigoLabel, WK.Windows.Forms.DataBindActions.Recupera);
      this.formDataBinder.SetBindFormat(this.novoCodigoLabel, WK.Windows.Forms.DataBindFormat.NilSeVazio);
      this.formDataBinder.SetBindProperty(this.novoCodigoLabel, null);
      this.radarCommandList.SetCommand(this.novoCodigoLabel, null);
      this.novoCodigoLabel.Location = new System.Drawing.Point(256, 48);
      this.novoCodigoLabel.Name = "novoCodigoLabel";
      this.novoCodigoLabel.Size = new System.Drawing.Size(80, 16);
      this.novoCodigoLabel.TabIndex = 8;
      this.novoCodigoLabel.Text = "Novo Código:";
      // 
      // novoCodigoTextBox
      // 
      this.formDataBinder.SetBindActions(this.novoCodigoTextBox, WK.Windows.Forms.DataBindActions.Recupera);
      this.formDataBinder.SetBindFormat(this.novoCodigoTextBox, WK.Windows.Forms.DataBindFormat.NilSeVazio);
      this.formDataBinder.SetBindProperty(this.novoCodigoTextBox, "Codigo");
      this.radarCommandList.SetCommand(this.novoCodigoTextBox, null);
      this.novoCodigoTextBox.Enabled = false;
      this.novoCodigoTextBox.Location = new System.Drawing.Point(336, 40);
      this.novoCodigoTextBox.Name = "novoCodigoTextBox";
      this.novoCodigoTextBox.Size = new System.Drawing.Size(72, 20);
      this.novoCodigoTextBox.TabIndex = 9;
      this.novoCodigoTextBox.Leave += new System.EventHandler(this.novoCodigoTextBox_Leave);
      // 
      // dataPanel
      // 
      this.dataPanel.AutoScroll = true;
      this.dataPanel.AutoScrollMinSize = new System.Drawing.Size(425, 170);
      this.dataPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.dataPanel.Controls.Add(this.novoCodigoTextBox);
      this.dataPanel.Controls.Add(this.novoCodigoLabel);
      this.dataPanel.Controls.Add(this.descricaoTextBox);
      this.dataPanel.Controls.Add(this.codigoTextBox);
      this.dataPanel.Controls.Add(this.descricaoLabel);
      this.dataPanel.Controls.Add(this.codigoLabel);
      this.dataPanel.Controls.Add(this.acaoLabel);
      this.dataPanel.Controls.Add(this.cancelarButton);
      this.dataPanel.Controls.Add(this.okButton);
      this.dataPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dataPanel.Location = new System.Drawing.Point(0, 270);
      this.dataPanel.Name = "dataPanel";
      this.dataPanel.Size = new System.Drawing.Size(432, 171);
      this.dataPanel.TabIndex = 4;
      // 
      // mainMenu
      // 
      this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.arquivoMenuItem,
            this.editarMenuItem,
            this.exibirMenuItem,
            this.ajudaMenuItem});
      // 
      // formValidator
      // 
      this.formValidator.Validators.AddRange(new WK.Windows.Forms.Validators.BaseValidator[] {
            this.codigoRequiredFieldValidator,
            this.novoCodigoRequiredFieldValidator,
            this.descricaoRequiredFieldValidator});
      // 
      // codigoRequiredFieldValidator
      // 
      this.codigoRequiredFieldValidator.ControlToValidate = this.codigoTextBox;
      this.codigoRequiredFieldValidator.CustomMessage = false;
      this.codigoRequiredFieldValidator.Enabled = true;
      this.codigoRequiredFieldValidator.ErrorMessage = "É necessário informar um código";
      // 
      // novoCodigoRequiredFieldValidator
      // 
      this.novoCodigoRequiredFieldValidator.ControlToValidate = this.novoCodigoTextBox;
      this.novoCodigoRequiredFieldValidator.CustomMessage = false;
      this.novoCodigoRequiredFieldValidator.Enabled = true;
      this.novoCodigoRequiredFieldValidator.ErrorMessage = "É necessário informar o novo código";
      // 
      // descricaoRequiredFieldValidator
      // 
      this.descricaoRequiredFieldValidator.ControlToValidate = this.descricaoTextBox;
      this.descricaoRequiredFieldValidator.CustomMessage = false;
      this.descricaoRequiredFieldValidator.Enabled = true;
      this.descricaoRequiredFieldValidator.ErrorMessage = "É necessário informar a descrição";
      // 
      // MainForm
      // 
      this.AcceptButton = this.okButton;
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.formDataBinder.SetBindActions(this, WK.Windows.Forms.DataBindActions.Recupera);
      this.formDataBinder.SetBindFormat(this, WK.Windows.Forms.DataBindFormat.NilSeVazio);
      this.formDataBinder.SetBindProperty(this, null);
      this.CancelButton = this.cancelarButton;
      this.ClientSize = new System.Drawing.Size(432, 465);
      this.radarCommandList.SetCommand(this, null);
      this.Controls.Add(this.dataPanel);
      this.Controls.Add(this.horzSplitter);
      this.Controls.Add(this.wkGrid);
      this.Controls.Add(this.radarStatusBar);
      this.Controls.Add(this.radarToolBar);
      this.DataControlsParent = this.dataPanel;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.KeyPreview = true;
      this.Menu = this.mainMenu;
      this.Name = "MainForm";
      this.Text = "MainForm";
      ((System.ComponentModel.ISupportInitialize)(this.wkGrid)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radarCommandList)).EndInit();
      this.dataPanel.ResumeLayout(false);
      this.dataPanel.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
		#endregion

		/// <summary>
		/// Shared by the Sair menu and the Cancelar button, so Cancelar exits the whole application
		/// rather than just discarding the edit.
		/// </summary>
		private void OnSair(object sender, System.EventArgs e) {
			Application.Exit();
		}

		private void OnRecuperaRegistros(object sender, RegistroEventArgs e) {
			// Both code boxes bind to "Codigo". The Leave handlers keep them equal, so either one
			// gives the same value.
			formDataBinder.Recupera(e.Registros);
		}

		private void OnMostraRegistros(object sender, RegistroEventArgs e) {
			// After loading, switches which code box is editable according to the editor's mode.
			formDataBinder.Mostra(e.Registros);
			if (Editor.EmInclusao) {
				// Inclusion: the grid selection is cleared and the original code box is editable.
				// The new-code box is disabled together with its required-field validator, so its
				// empty or stale value cannot block OK.
				wkGrid.Selections.Clear();
				SetFocusInPrimeiroControle();
				codigoTextBox.Enabled = codigoRequiredFieldValidator.Enabled = true;
				novoCodigoTextBox.Enabled = novoCodigoRequiredFieldValidator.Enabled = false;
        // A code is suggested only when a company is open.
        if (RadarInstance.TemEmpresaAberta) {
          SugereCodigo();
        }
      }
			else {
				// Editing: the existing code is locked, and a changed code can only be typed in
				// the new-code box.
				codigoTextBox.Enabled = codigoRequiredFieldValidator.Enabled = false;
				novoCodigoTextBox.Enabled = novoCodigoRequiredFieldValidator.Enabled = true;
			}
		}

		private void okButton_Click(object sender, System.EventArgs e) {
			// Does nothing unless every enabled required-field validator passes.
			if (formValidator.IsValid) {
				Cursor = Cursors.WaitCursor;
				try {
					Editor.Recupera();
					Editor.Grava();
          Editor.OnInclusao();
				  // Runs only after a save, so a failed one keeps the typed codes. It also runs
				  // after Editor.OnInclusao, so the suggestion skips the record just saved.
				  SugereCodigo();
				}
				finally {
					// Restores the cursor even if Recupera or Grava throws. The exception still
					// propagates, and the editor stays in its current mode.
					Cursor = Cursors.Arrow;
        }
      }
		}

		private void exibirConfigurarListaMenuItem_Select(object sender, System.EventArgs e) {
			// Cleared first so repeated opens do not stack duplicate entries; the commands are
			// then attached to the fresh items.
			exibirConfigurarListaMenuItem.MenuItems.Clear();
			wkGrid.AdicionaMenuConfiguracao(exibirConfigurarListaMenuItem);
			radarCommandList.SetCommandsGrid(exibirConfigurarListaMenuItem.MenuItems);
		}

    /// <summary>
    /// Picks the lowest unused code by probing upward from 1 until Existe returns null. Example:
    /// with codes 1, 2 and 4 saved, it tests 1 and 2, finds 3 free, and writes "3" into both boxes.
    /// </summary>
    private void SugereCodigo() {
      ushort codigo = 1;
      while (Editor.EventoFolhaPontoBiz.Existe(codigo) != null)
        codigo++;
      codigoTextBox.Text = novoCodigoTextBox.Text = codigo.ToString();
      SetFocusIn(codigoTextBox);
    }

    private void codigoTextBox_Validating(object sender, CancelEventArgs e) {
			// Typing an existing code while including switches the editor to editing that record
			// instead of creating a duplicate. Values that convert to 0 are ignored.
			if (Editor.EmInclusao) {
			  ushort codigo = Conversao.ParaUshort(codigoTextBox.Text);
        if (codigo > 0) {
          EventoFolhaPonto existente = Editor.EventoFolhaPontoBiz.Existe(codigo);
          if (existente != null)
            Editor.EditaRegistros(new object[] { existente }, true);
        }
			}
		}

    private void codigoTextBox_Leave(object sender, System.EventArgs e) {
      // Keeps the hidden twin equal to the edited box; novoCodigoTextBox_Leave does the reverse.
      novoCodigoTextBox.Text = codigoTextBox.Text;
    }

    private void novoCodigoTextBox_Leave(object sender, System.EventArgs e) {
      codigoTextBox.Text = novoCodigoTextBox.Text;
    }

    private void arquivoImportarMenuItem_Click(object sender, System.EventArgs e) {
      // Opens a modal import dialog for payroll events with this form as its control. The
      // application data is refreshed only if records were actually imported.
      RadarImportacaoForm frm = new RadarImportacaoForm();
      frm.Modulo = Modulo.PontoNet;
      frm.Funcao = "EventoFolhaImp";
      frm.Text = "Importação dos eventos folha";
      frm.Controle = this;
      frm.ShowDialog(FindForm());
      if (frm.ImportouRegistros) {
        RadarWinApp.Current.Atualiza();
      }
      frm.Dispose();
    }

    private void menuItem5_Click(object sender, System.EventArgs e) {
    }
  }
}
