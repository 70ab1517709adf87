/*
 * Binds one action to any number of menu items and controls. Adiciona hooks each widget's Click to
 * Executa and copies the current state onto the widget. Setting Enabled or Checked applies the
 * state again to every widget added so far. Execute handlers run only while the command is
 * enabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace WK.Windows.Forms {
  // An action shared by the menu items and controls set on it: a click on any of them runs it,
  // and they follow its Enabled and Checked state.
  public class Command : Component {
    private bool enabled = true;
    private bool check;

    public Command() {
      Widgets = new List<Component>();
    }

    public Command(IContainer container) : this() {
      container.Add(this);
    }

    public string Description { get; set; }

    public bool UpdateOnly { get; set; }

    public List<Component> Widgets { get; private set; }

    public event EventHandler Execute;

    public bool Enabled {
      get { return enabled; }
      set {
        enabled = value;
        foreach (Component widget in Widgets)
          Aplica(widget);
      }
    }

    public bool Checked {
      get { return check; }
      set {
        check = value;
        foreach (Component widget in Widgets)
          Aplica(widget);
      }
    }

    public void Adiciona(Component widget) {
      Widgets.Add(widget);
      MenuItem menuItem = widget as MenuItem;
      if (menuItem != null)
        menuItem.Click += delegate { Executa(); };
      else
        ((Control)widget).Click += delegate { Executa(); };
      Aplica(widget);
    }

    public void Executa() {
      // Executa can also be called directly, so this check, and not just a disabled widget, keeps
      // a disabled command from running.
      if (enabled && Execute != null)
        Execute(this, EventArgs.Empty);
    }

    /// <summary>
    /// Only a MenuItem takes Checked. A Control gets just Enabled, and any other component type
    /// fails the cast.
    /// </summary>
    private void Aplica(Component widget) {
      MenuItem menuItem = widget as MenuItem;
      if (menuItem != null) {
        menuItem.Enabled = enabled;
        menuItem.Checked = check;
      }
      else
        ((Control)widget).Enabled = enabled;
    }
  }
}
