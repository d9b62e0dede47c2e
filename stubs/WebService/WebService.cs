// Stand-in for the database web service that the proxies in src/ call, which can't be had here: a
// SOAP server on loopback that hands the SQL and the logins to PostgreSQL. It ignores sqlxOptions.
namespace WebService
{
  using System;
  using System.Collections.Generic;
  using System.Data;
  using System.IO;
  using System.Linq;
  using System.Net;
  using System.Text;
  using System.Threading;
  using System.Xml;
  using Npgsql;

  class DataReturn
  {
    public string XML;
    public int updateCount;
    public string DTD;
    public string schema;
  }

  class WebService
  {
    const string Soap = "http://schemas.xmlsoap.org/soap/envelope/";
    const string SoapEncoding = "http://schemas.xmlsoap.org/soap/encoding/";
    const string Xsi = "http://www.w3.org/2001/XMLSchema-instance";
    // The namespace of the SoapType attribute on the proxies' DataReturn.
    const string DataReturnNamespace = "http://producer.ws.ase.sybase.com";

    static void Main(string[] args)
    {
      string port = args.Length > 0 ? args[0] : "8181";
      HttpListener listener = new HttpListener();
      listener.Prefixes.Add("http://127.0.0.1:" + port + "/services/ase/");
      listener.Start();
      Console.WriteLine("Stand-in web service on http://127.0.0.1:" + port + "/services/ase");
      while(true) {
        HttpListenerContext context = listener.GetContext();
        ThreadPool.QueueUserWorkItem(_ => {
          try { Answer(context); } catch(Exception e) { Console.WriteLine(e.Message); }
        });
      }
    }

    // Reads the operation and its parameters by name and answers in the RPC/encoded form, or with a
    // fault that carries the error's message.
    static void Answer(HttpListenerContext context)
    {
      Action<XmlWriter> body;
      try {
        XmlDocument request = new XmlDocument();
        request.Load(context.Request.InputStream);
        XmlElement call = request.GetElementsByTagName("Body", Soap)[0].ChildNodes.OfType<XmlElement>().First();
        Dictionary<string, string> parameters = call.ChildNodes.OfType<XmlElement>().ToDictionary(p => p.LocalName, p => p.InnerText);
        DataReturn[] results = null;
        if(call.LocalName.StartsWith("execute"))
          results = Execute(Connect(parameters), parameters["sql"]);
        else if(call.LocalName.StartsWith("login"))
          Connect(parameters).Dispose();
        else if(!call.LocalName.StartsWith("logout"))
          throw new Exception("No operation " + call.LocalName);
        body = writer => {
          writer.WriteStartElement("m", call.LocalName + "Response", call.NamespaceURI);
          if(results != null) {
            writer.WriteStartElement(call.LocalName + "Return");
            writer.WriteAttributeString("type", Xsi, "soapenc:Array");
            writer.WriteAttributeString("arrayType", SoapEncoding, "d:DataReturn[" + results.Length + "]");
            foreach(DataReturn result in results) {
              writer.WriteStartElement("item");
              writer.WriteAttributeString("type", Xsi, "d:DataReturn");
              writer.WriteElementString("XML", result.XML);
              writer.WriteElementString("updateCount", result.updateCount.ToString());
              writer.WriteElementString("DTD", result.DTD);
              writer.WriteElementString("schema", result.schema);
              writer.WriteEndElement();
            }
          }
        };
        context.Response.StatusCode = 200;
      } catch(Exception e) {
        body = writer => {
          writer.WriteStartElement("soap", "Fault", Soap);
          writer.WriteElementString("faultcode", "soap:Server");
          writer.WriteElementString("faultstring", e.Message);
          // A fault without detail tells that the headers, not the body, failed.
          writer.WriteElementString("detail", "");
        };
        context.Response.StatusCode = 500;
      }
      context.Response.ContentType = "text/xml; charset=utf-8";
      using(XmlWriter writer = XmlWriter.Create(context.Response.OutputStream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) })) {
        writer.WriteStartElement("soap", "Envelope", Soap);
        writer.WriteAttributeString("xmlns", "soapenc", null, SoapEncoding);
        writer.WriteAttributeString("xmlns", "xsi", null, Xsi);
        writer.WriteAttributeString("xmlns", "d", null, DataReturnNamespace);
        writer.WriteStartElement("soap", "Body", Soap);
        writer.WriteAttributeString("soap", "encodingStyle", Soap, SoapEncoding);
        body(writer);
      }
      context.Response.Close();
    }

    // A service, or a server found by name in the directory, is a line of the settings file
    // "services"; otherwise the call names the server's host and port, and the database is the
    // user's own.
    static NpgsqlConnection Connect(Dictionary<string, string> parameters)
    {
      NpgsqlConnectionStringBuilder builder = new NpgsqlConnectionStringBuilder { Username = parameters["userName"], Password = parameters["password"] };
      string name;
      if(parameters.TryGetValue("service", out name) || parameters.TryGetValue("ldapServerName", out name)) {
        string[] service = File.ReadLines("services").Where(line => !line.StartsWith("#")).Select(line => line.Split(' ', StringSplitOptions.RemoveEmptyEntries)).FirstOrDefault(fields => fields[0] == name);
        if(service == null)
          throw new Exception("No service named " + name);
        builder.Host = service[1];
        builder.Port = int.Parse(service[2]);
        builder.Database = service[3];
      } else {
        builder.Host = parameters["aseServerName"];
        builder.Port = int.Parse(parameters["asePortNumber"]);
      }
      NpgsqlConnection connection = new NpgsqlConnection(builder.ConnectionString);
      connection.Open();
      return connection;
    }

    // One DataReturn a statement: the rows of one that returns rows, as an XML document with its
    // schema and DTD, or the count of rows that one that changes rows changed.
    static DataReturn[] Execute(NpgsqlConnection connection, string sql)
    {
#pragma warning disable CS0618 // Statements, the one list of a command's statements with their counts
      using(connection)
      using(NpgsqlCommand command = new NpgsqlCommand(sql, connection))
      using(NpgsqlDataReader reader = command.ExecuteReader()) {
        Dictionary<int, DataReturn> rows = new Dictionary<int, DataReturn>();
        do {
          // The reader stands on the first statement that Npgsql has not yet given a type.
          int statement = reader.Statements.Count(s => s.StatementType != Npgsql.StatementType.Unknown);
          DataTable table = new DataSet("resultset").Tables.Add("row");
          for(int i = 0; i < reader.FieldCount; i++)
            table.Columns.Add(reader.GetName(i), reader.GetFieldType(i));
          object[] values = new object[reader.FieldCount];
          while(reader.Read()) {
            reader.GetValues(values);
            table.Rows.Add(values);
          }
          StringWriter xml = new StringWriter(), schema = new StringWriter();
          table.WriteXml(xml);
          table.WriteXmlSchema(schema);
          rows[statement] = new DataReturn { XML = xml.ToString(), schema = schema.ToString(), DTD = Dtd(table) };
        } while(reader.NextResult());
        return reader.Statements.Select((s, i) => rows.ContainsKey(i) ? rows[i] : new DataReturn { updateCount = s.RecordsAffected }).ToArray();
      }
#pragma warning restore CS0618
    }

    // The DTD of the document that WriteXml writes, which leaves out the null columns.
    static string Dtd(DataTable table)
    {
      string[] columns = table.Columns.Cast<DataColumn>().Select(c => XmlConvert.EncodeLocalName(c.ColumnName)).ToArray();
      StringBuilder dtd = new StringBuilder("<!ELEMENT resultset (row*)>\n");
      dtd.Append("<!ELEMENT row (" + string.Join(", ", columns.Select(c => c + "?")) + ")>\n");
      foreach(string column in columns)
        dtd.Append("<!ELEMENT " + column + " (#PCDATA)>\n");
      return dtd.ToString();
    }
  }
}
