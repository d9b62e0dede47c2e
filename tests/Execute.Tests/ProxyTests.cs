using System.Web.Services.Protocols;
using Xunit;

public class ProxyTests
{
  [Fact]
  public void ServiceProxyLogsInAndOut()
  {
    var proxy = new Execute.WebReference1.ExecuteStoredProcService { Url = ProgramTests.Endpoint };
    proxy.login("local", "execute", "execute");
    proxy.logout();
    // The wrong password reaches PostgreSQL, and its refusal comes back as the fault.
    var fault = Assert.Throws<SoapException>(() => proxy.login("local", "execute", "wrong"));
    Assert.Contains("password authentication failed", fault.Message);
  }

  [Fact]
  public void ServiceProxyExecutesAsynchronously()
  {
    var proxy = new Execute.WebReference1.ExecuteStoredProcService { Url = ProgramTests.Endpoint };
    var results = proxy.Endexecute(proxy.Beginexecute("local", "execute", "execute", "", "select 2 as two", null, null));
    Assert.Contains("<two>2</two>", results[0].XML);
  }

  [Fact]
  public void LibraryProxyWorksOnAServerByHostAndPort()
  {
    var proxy = new ExecuteStoredProcService { Url = ProgramTests.Endpoint };
    // Three statements give three results in order: the create, the insert's count of 2 at index
    // 1, and the select's rows at index 2.
    var results = proxy.execute("127.0.0.1", 5432, "execute", "execute", "", "create temp table t (id int); insert into t values (1), (2); select count(*) as n from t");
    Assert.Equal(3, results.Length);
    Assert.Equal(2, results[1].updateCount);
    Assert.Contains("<n>2</n>", results[2].XML);
    proxy.login("127.0.0.1", 5432, "execute", "execute");
    proxy.logoutSession();
  }

  [Fact]
  public void LibraryProxyFindsTheServerInTheDirectory()
  {
    var proxy = new ExecuteStoredProcService { Url = ProgramTests.Endpoint };
    proxy.loginLDAP("localhost", 389, "local", "execute", "execute");
    var results = proxy.executeLDAP("localhost", 389, "local", "execute", "execute", "", "select 3 as three");
    Assert.Contains("<three>3</three>", results[0].XML);
    var fault = Assert.Throws<SoapException>(() => proxy.executeLDAP("localhost", 389, "nowhere", "execute", "execute", "", "select 3"));
    Assert.Contains("No service named nowhere", fault.Message);
  }
}
