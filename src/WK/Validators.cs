/*
 * Each validator checks one control, and FormValidator shows the validators' messages through the
 * ErrorProvider it extends.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace WK.Windows.Forms.Validators {
  public abstract class BaseValidator {
    public Control ControlToValidate { get; set; }

    public bool CustomMessage { get; set; }

    public bool Enabled { get; set; }

    public string ErrorMessage { get; set; }

    public abstract bool EValido();
  }

  public class RequiredFieldValidator : BaseValidator {
    public override bool EValido() {
      // Blank or whitespace-only text fails.
      return ControlToValidate.Text.Trim().Length > 0;
    }
  }

  // Checks every enabled validator and shows the ErrorMessage of each one that fails at its
  // control.
  public class FormValidator : ErrorProvider {
    public FormValidator() {
      Validators = new List<BaseValidator>();
    }

    public List<BaseValidator> Validators { get; private set; }

    public bool IsValid {
      get {
        bool valido = true;
        foreach (BaseValidator validator in Validators) {
          // A disabled validator passes. Every validator is checked without stopping at the first
          // failure, so all failing controls show their message at once.
          bool passou = !validator.Enabled || validator.EValido();
          // An empty string clears an earlier error on a control that now passes.
          SetError(validator.ControlToValidate, passou ? "" : validator.ErrorMessage);
          valido &= passou;
        }
        return valido;
      }
    }
  }
}
