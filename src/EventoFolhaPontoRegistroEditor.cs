using System.Collections;
using System.Collections.Generic;
using WK.Radar;
using WK.Radar.Ponto.Objetos;
using WK.Windows.Forms;

namespace PNEvFolha {
  // Editor of the open company's payroll events. An edited event keeps the code it had, so a new
  // code moves it instead of adding a second one.
  internal sealed class EventoFolhaPontoRegistroEditor : WKRegistroEditor {
    private ushort codigoAnterior;

    public EventoFolhaPontoRegistroEditor() {
      EventoFolhaPontoBiz = new EventoFolhaPontoBiz();
    }

    public EventoFolhaPontoBiz EventoFolhaPontoBiz { get; private set; }

    public override void EditaRegistros(object[] registros, bool mostra) {
      codigoAnterior = ((EventoFolhaPonto)registros[0]).Codigo;
      base.EditaRegistros(registros, mostra);
    }

    protected override object NovoRegistro() {
      return new EventoFolhaPonto();
    }

    protected override IList Carrega() {
      return RadarInstance.TemEmpresaAberta ? EventoFolhaPontoBiz.Lista() : new List<EventoFolhaPonto>();
    }

    protected override void GravaRegistro(object registro) {
      EventoFolhaPontoBiz.Grava((EventoFolhaPonto)registro, EmInclusao ? (ushort?)null : codigoAnterior);
    }
  }

  // Imports one payroll event a line, "codigo;descricao", into the open company; a code that
  // exists gets the new description. A code that ParaUshort turns into 0, or an empty
  // description, refuses the line.
  internal static class EventoFolhaImp {
    public static bool ImportaLinha(string linha) {
      string[] campos = linha.Split(new char[] { ';' }, 2);
      ushort codigo = WK.Conversao.ParaUshort(campos[0]);
      string descricao = campos.Length > 1 ? campos[1].Trim() : "";
      if (codigo == 0 || descricao.Length == 0)
        return false;
      new EventoFolhaPontoBiz().Grava(new EventoFolhaPonto { Codigo = codigo, Descricao = descricao }, codigo);
      return true;
    }
  }
}
