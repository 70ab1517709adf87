namespace WK {
  public static class Conversao {
    // Gives 0 for any text that is not a whole number from 0 to 65535.
    public static ushort ParaUshort(string texto) {
      ushort valor;
      return ushort.TryParse(texto, out valor) ? valor : (ushort)0;
    }
  }
}
