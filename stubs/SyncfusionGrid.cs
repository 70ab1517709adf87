// Stand-in for the Syncfusion grid, which no registry serves: only the base that WKGrid builds
// on, handing on to Windows Forms' own DataGridView.
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Grid {
  public class GridControlBase : DataGridView {
    public GridControlBase() {
      Selections = new GridSelections(this);
    }

    public GridSelections Selections { get; private set; }
  }

  public class GridSelections {
    private readonly DataGridView grid;

    public GridSelections(DataGridView grid) {
      this.grid = grid;
    }

    public void Clear() {
      grid.ClearSelection();
    }
  }
}
