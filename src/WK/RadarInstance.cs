/*
 * Holds the process-wide Radar state: the data folder, the open company, and the events raised
 * when a company opens or closes. Windows subscribe to these events to follow the company, so
 * Inicializa must run before they do.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace WK.Radar {
  public enum Modulo { PontoNet }

  public class Empresa {
    public ushort Codigo { get; set; }

    public string Nome { get; set; }

    public override string ToString() {
      // Code 12 with name Norte shows as "12 - Norte".
      return Codigo + " - " + Nome;
    }
  }

  public class EmpresaEventArgs : EventArgs {
    public EmpresaEventArgs(Empresa empresa) {
      Empresa = empresa;
    }

    public Empresa Empresa { get; private set; }
  }

  // The companies listed in empresas.xml of the data folder, and the one that is open.
  public static class RadarInstance {
    public static string PastaDados { get; private set; }

    public static Empresa Empresa { get; private set; }

    public static bool TemEmpresaAberta {
      get { return Empresa != null; }
    }

    public static event EventHandler<EmpresaEventArgs> InicializouEmpresa;
    public static event EventHandler<EmpresaEventArgs> FinalizouEmpresa;

    // Starts afresh on a data folder: no company open and nobody listening.
    public static void Inicializa(string pastaDados) {
      PastaDados = pastaDados;
      Empresa = null;
      InicializouEmpresa = FinalizouEmpresa = null;
    }

    public static List<Empresa> Empresas() {
      // Each company needs a Codigo attribute; the int conversion throws when it is absent.
      return XDocument.Load(Path.Combine(PastaDados, "empresas.xml")).Root.Elements("Empresa")
        .Select(e => new Empresa { Codigo = (ushort)(int)e.Attribute("Codigo"), Nome = (string)e.Attribute("Nome") })
        .ToList();
    }

    public static void Abre(Empresa empresa) {
      // Set before raising, so handlers already see TemEmpresaAberta true.
      Empresa = empresa;
      if (InicializouEmpresa != null)
        InicializouEmpresa(null, new EmpresaEventArgs(empresa));
    }

    public static void Fecha() {
      Empresa empresa = Empresa;
      // Cleared before raising, so handlers see no company open while the event arguments still
      // carry the one just closed, or null if none was open.
      Empresa = null;
      if (FinalizouEmpresa != null)
        FinalizouEmpresa(null, new EmpresaEventArgs(empresa));
    }
  }
}
