/*
 * A read-only, full-row grid wired to one editor. Each ListaAtualizada rebinds it to the editor's
 * Lista, and a cell click hands the row's record to the editor for editing. A menu can list the
 * columns so RadarCommandList can toggle them. WKGridColumn only renames column properties.
 */
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;

namespace WK.Windows.Forms {
  // Lists the editor's records through its columns; clicking a row puts that record in the editor.
  public class WKGrid : GridControlBase {
    private WKRegistroEditor editor;

    public WKGrid() {
      AutoGenerateColumns = false;
      ReadOnly = true;
      AllowUserToAddRows = AllowUserToDeleteRows = MultiSelect = RowHeadersVisible = false;
      SelectionMode = DataGridViewSelectionMode.FullRowSelect;
    }

    public WKRegistroEditor Editor {
      get { return editor; }
      set {
        editor = value;
        editor.ListaAtualizada += delegate {
          // Setting null first makes the grid rebind even when Lista is the same list object as
          // before.
          DataSource = null;
          DataSource = editor.Lista;
          // No row stays selected after a reload.
          ClearSelection();
        };
      }
    }

    // Adds an item a column, checked while the column shows; the item's Tag is its column.
    public void AdicionaMenuConfiguracao(MenuItem menu) {
      foreach (DataGridViewColumn coluna in Columns) {
        MenuItem item = new MenuItem(coluna.HeaderText);
        item.Checked = coluna.Visible;
        item.Tag = coluna;
        menu.MenuItems.Add(item);
      }
    }

    protected override void OnCellClick(DataGridViewCellEventArgs e) {
      base.OnCellClick(e);
      // RowIndex is -1 for a header click, which is ignored.
      if (editor != null && e.RowIndex >= 0)
        editor.EditaRegistros(new object[] { Rows[e.RowIndex].DataBoundItem }, true);
    }
  }

  public class WKGridColumn : DataGridViewTextBoxColumn {
    public int DefaultWidth {
      get { return Width; }
      set { Width = value; }
    }

    public string MappingName {
      get { return DataPropertyName; }
      set { DataPropertyName = value; }
    }

    public string Text {
      get { return HeaderText; }
      set { HeaderText = value; }
    }
  }

  public class WKTextBox : TextBox {
  }

  public class WKSplitter : Splitter {
  }
}
