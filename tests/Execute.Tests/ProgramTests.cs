using System.Diagnostics;
using Xunit;

public class ProgramTests
{
  // Runs Execute.exe as its users do, under mono; returns the exit code, standard output and error.
  internal static (int Code, string Out, string Err) Run(params string[] args)
  {
    var exe = typeof(Execute.WebReference1.ExecuteStoredProcService).Assembly.Location;
    var start = new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
    foreach (var arg in args)
      start.Arguments += " \"" + arg.Replace("\"", "\\\"") + "\"";
    using (var process = Process.Start(start))
    {
      var err = process.StandardError.ReadToEndAsync();
      var output = process.StandardOutput.ReadToEnd();
      process.WaitForExit();
      return (process.ExitCode, output, err.Result);
    }
  }

  [Fact]
  public void ArgumentsAreCheckedBeforeAnythingIsSent()
  {
    var usage = Run("http://127.0.0.1:8181/services/ase", "local", "execute");
    Assert.Equal(0, usage.Code);
    Assert.Contains("Gotta have 8 args", usage.Out);
    Assert.Contains("Arg8: Sql Query", usage.Out);

    var notNumeric = Run("http://127.0.0.1:1/services/ase", "local", "execute", "execute", "", "all", "once", "select 1");
    Assert.NotEqual(0, notNumeric.Code);
    Assert.Contains("FormatException", notNumeric.Err);
    Assert.DoesNotContain("WebException", notNumeric.Err);
  }
}
