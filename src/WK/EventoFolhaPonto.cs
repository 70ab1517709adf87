using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace WK.Radar.Ponto.Objetos {
  public class EventoFolhaPonto {
    public ushort Codigo { get; set; }

    public string Descricao { get; set; }
  }

  // Keeps the open company's payroll events in eventos<company code>.xml of the data folder,
  // never one code twice.
  public class EventoFolhaPontoBiz {
    private static string Arquivo {
      get { return Path.Combine(RadarInstance.PastaDados, "eventos" + RadarInstance.Empresa.Codigo + ".xml"); }
    }

    public List<EventoFolhaPonto> Lista() {
      return Carrega().Root.Elements("Evento").Select(Cria).OrderBy(e => e.Codigo).ToList();
    }

    public EventoFolhaPonto Existe(ushort codigo) {
      XElement elemento = Procura(Carrega(), codigo);
      return elemento == null ? null : Cria(elemento);
    }

    // Writes the event in place of the one that had codigoAnterior (null for a new event),
    // refusing a code that another event holds.
    public void Grava(EventoFolhaPonto evento, ushort? codigoAnterior) {
      XDocument documento = Carrega();
      if (evento.Codigo != codigoAnterior && Procura(documento, evento.Codigo) != null)
        throw new InvalidOperationException("Já existe um evento com o código " + evento.Codigo + ".");
      XElement anterior = codigoAnterior == null ? null : Procura(documento, codigoAnterior.Value);
      if (anterior != null)
        anterior.Remove();
      documento.Root.Add(new XElement("Evento", new XAttribute("Codigo", evento.Codigo), new XAttribute("Descricao", evento.Descricao)));
      documento.Save(Arquivo);
    }

    private static XDocument Carrega() {
      return File.Exists(Arquivo) ? XDocument.Load(Arquivo) : new XDocument(new XElement("Eventos"));
    }

    private static XElement Procura(XDocument documento, ushort codigo) {
      return documento.Root.Elements("Evento").FirstOrDefault(e => (int)e.Attribute("Codigo") == codigo);
    }

    private static EventoFolhaPonto Cria(XElement elemento) {
      return new EventoFolhaPonto { Codigo = (ushort)(int)elemento.Attribute("Codigo"), Descricao = (string)elemento.Attribute("Descricao") };
    }
  }
}
