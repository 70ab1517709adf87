using System.Threading;
using Xunit.Runner.InProc.SystemConsole;

// xunit's console runner, then a short pause: the runner leaves a pool thread starting a timer,
// and Mono aborts when it shuts down in that moment.
static class Programa {
  static int Main(string[] args) {
    int resultado = ConsoleRunner.Run(args).GetAwaiter().GetResult();
    Thread.Sleep(500);
    return resultado;
  }
}
