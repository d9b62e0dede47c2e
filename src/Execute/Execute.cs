/*
 * Runs one SQL query through the ASE SOAP service and prints the results. Main checks for exactly
 * eight command-line arguments and echoes them with the password masked. It then points the
 * WebReference1 proxy at the given endpoint and makes one blocking execute call. Finally it prints
 * the DTD, schema and XML of each returned DataReturn, as the output mode selects.
 */
namespace Execute
{
  using System;
  using global::Execute.WebReference1;
  class Execute
  {
    [STAThread]
    static void Main(string[] args) 
    {
      Console.WriteLine ("ExecuteSelect Initiating Execution \n");

      // Any count other than eight prints the usage and exits with code 0, so a wrong call is not
      // reported as a failure through the exit code.
      if (args.Length != 8) 
      {
        Console.WriteLine ("Gotta have 8 args: ");
        Console.WriteLine ("Arg1: SOAP Endpoint eg. http://dbhost.example:8181/services/ase");
        Console.WriteLine ("Arg2: ASE Service Name ");
        Console.WriteLine ("Arg3: ASE Username");
        Console.WriteLine ("Arg4: ASE Password");
        Console.WriteLine ("Arg5: SQLX Options");
        Console.WriteLine ("Arg6: Dataoutput (one of all, data, schema, or dtd)");
        Console.WriteLine ("Arg7: Number of times to execute");
        Console.WriteLine ("Arg8: Sql Query");
        Environment.Exit (0);
      }
      string SOAP_Endpoint = args[0];
      string ASE_Service = args[1];
      string ASE_Username = args[2];
      string ASE_Password = args[3];
      string SQLX_Options = args[4];
      string Dataoutput = args[5];
      // int.Parse throws a FormatException here if the seventh argument is not an integer, which
      // ends the run before any request is sent.
      int Iterations = int.Parse(args[6]);
      string Sql_Query = args[7];

      Console.WriteLine ("Echoing Arguments: ");
      Console.WriteLine ("SOAP Endpoint:   " + SOAP_Endpoint);
      Console.WriteLine ("ASE Service:   " + ASE_Service);
      Console.WriteLine ("ASE Username:    " + ASE_Username);
      Console.WriteLine ("ASE Password:    [*************]");
      Console.WriteLine ("Sql Query:       [" + Sql_Query + "]");
      Console.WriteLine ("SQLX Options:    [" + SQLX_Options + "]");
      Console.WriteLine ("Setting number of iterations to 1");
      Console.WriteLine ("Dataoutput:      " + Dataoutput);

      DataReturn[] data_return;
      WebReference1.ExecuteStoredProcService executeStoredProcService = new WebReference1.ExecuteStoredProcService();
      // The endpoint from the first argument replaces the default Url set by the proxy
      // constructor; it must be set before execute, which posts to whatever Url holds at that
      // moment.
      executeStoredProcService.Url = SOAP_Endpoint;
      data_return=executeStoredProcService.execute(ASE_Service, ASE_Username, ASE_Password, SQLX_Options, Sql_Query);
      // A null array prints a message; an empty array prints nothing between the start and end
      // lines.
      if(data_return != null) {
        for(int i = 0; i < data_return.Length; i++) {
          // CompareTo is case-sensitive, so "All" or "DATA" match none of the modes and each
          // element prints nothing. With "all", each element prints its DTD, then its schema, then
          // its data.
          if(Dataoutput.CompareTo("all") == 0 || Dataoutput.CompareTo("dtd") == 0) {
            Console.WriteLine("DTD: ");
            Console.WriteLine(data_return[i].DTD);
          }
          if(Dataoutput.CompareTo("all") == 0 || Dataoutput.CompareTo("schema") == 0) {
            Console.WriteLine("Schema: ");
            Console.WriteLine(data_return[i].schema);
          }
          if(Dataoutput.CompareTo("all") == 0 || Dataoutput.CompareTo("data") == 0) {
            Console.WriteLine("Data:");
            Console.WriteLine(data_return[i].XML);
          }
        }
      } else 
        Console.Write("Got null data from executeSelect");

     Console.WriteLine ("ExecuteSelect Terminating Execution \n");

    }
  }
}
