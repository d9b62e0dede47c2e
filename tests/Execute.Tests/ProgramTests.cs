using System.Diagnostics;
using Xunit;

public class ProgramTests
{
  // The stand-in web service that stubs/start starts.
  internal const string Endpoint = "http://127.0.0.1:8181/services/ase";

  // Runs Execute.exe as its users do, under mono; returns the exit code, standard output and error.
  internal static (int Code, string Out, string Err) Run(params string[] args)
  {
    var exe = typeof(Execute.WebReference1.ExecuteStoredProcService).Assembly.Location;
    var start = new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
    foreach (var arg in args)
      start.Arguments += " \"" + arg.Replace("\"", "\\\"") + "\"";
    using (var process = Process.Start(start))
    {
      // Standard error is drained in the background while standard output is read, so neither pipe
      // can fill up and stall the child.
      var err = process.StandardError.ReadToEndAsync();
      var output = process.StandardOutput.ReadToEnd();
      process.WaitForExit();
      return (process.ExitCode, output, err.Result);
    }
  }

  [Fact]
  public void ArgumentsAreCheckedBeforeAnythingIsSent()
  {
    var usage = Run(Endpoint, "local", "execute");
    Assert.Equal(0, usage.Code);
    Assert.Contains("Gotta have 8 args", usage.Out);
    Assert.Contains("Arg8: Sql Query", usage.Out);

    // Nothing listens on port 1, so any request would fail with WebException. Its absence shows
    // that the non-numeric seventh argument fails first.
    var notNumeric = Run("http://127.0.0.1:1/services/ase", "local", "execute", "execute", "", "all", "once", "select 1");
    Assert.NotEqual(0, notNumeric.Code);
    Assert.Contains("FormatException", notNumeric.Err);
    Assert.DoesNotContain("WebException", notNumeric.Err);
  }

  [Fact]
  public void QueryPrintsWhatTheOutputAsksFor()
  {
    const string sql = "create temp table t (id int, name text); insert into t values (1, 'one'), (2, null); select * from t";
    var all = Run(Endpoint, "local", "execute", "execute", "", "all", "1", sql);
    Assert.Equal(0, all.Code);
    Assert.Contains("<!ELEMENT row (id?, name?)>", all.Out);
    Assert.Contains("<xs:element name=\"name\" type=\"xs:string\"", all.Out);
    Assert.Contains("<id>1</id>\n    <name>one</name>", all.Out);
    // WriteXml leaves out the second row's null name, so that row ends right after its id.
    Assert.Contains("<id>2</id>\n  </row>", all.Out);

    var data = Run(Endpoint, "local", "execute", "execute", "", "data", "1", sql);
    Assert.Contains("<name>one</name>", data.Out);
    Assert.DoesNotContain("DTD:", data.Out);
    Assert.DoesNotContain("Schema:", data.Out);
  }

  [Fact]
  public void WrongPasswordEndsTheRunWithTheFault()
  {
    var run = Run(Endpoint, "local", "execute", "wrong", "", "all", "1", "select 1");
    Assert.NotEqual(0, run.Code);
    Assert.Contains("password authentication failed", run.Err);
  }
}
