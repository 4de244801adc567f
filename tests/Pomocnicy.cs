using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;
using FirebirdSql.Data.Isql;
using Xunit;

// ProgramSettings is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace scmInvoker.Tests
{
    /// <summary>
    /// A new Firebird database made from db/schema.sql and db/example.sql, dropped at the end.
    /// </summary>
    public sealed class Baza : IDisposable
    {
        /// <summary>
        /// Walks up from the test binaries' folder to the first folder that holds db/schema.sql, so
        /// the tests must run from somewhere below that folder.
        /// </summary>
        public static readonly string Katalog = Znajdz(AppDomain.CurrentDomain.BaseDirectory);
        /// <summary>
        /// Takes the first line of the local Firebird 3.0 password file that starts with
        /// ISC_PASSWORD=, keeps the text after it and strips the quotes around it.
        /// </summary>
        public static readonly string Haslo = File.ReadAllLines("/etc/firebird/3.0/SYSDBA.password")
            .First(l => l.StartsWith("ISC_PASSWORD=")).Substring("ISC_PASSWORD=".Length).Trim('"');

        /// <summary>
        /// A new GUID per instance gives each test its own database file in the temp folder.
        /// </summary>
        public readonly string Plik = Path.Combine(Path.GetTempPath(), "scmInvoker-" + Guid.NewGuid().ToString("N") + ".fdb");
        readonly string polaczenie;

        public Baza()
        {
            // Pooling is off so that no idle pooled connection keeps the file open when Dispose
            // drops the database.
            polaczenie = new FbConnectionStringBuilder { DataSource = "localhost", Database = Plik, UserID = "SYSDBA", Password = Haslo, Charset = "WIN1250", Pooling = false }.ConnectionString;
            FbConnection.CreateDatabase(polaczenie);
            using (FbConnection connection = new FbConnection(polaczenie))
            {
                connection.Open();
                // The two scripts run in this order on one open connection, each parsed into
                // statements by FbScript and executed as one batch.
                foreach (string plik in new[] { "schema.sql", "example.sql" })
                {
                    FbScript script = new FbScript(File.ReadAllText(Path.Combine(Katalog, "db", plik)));
                    script.Parse();
                    FbBatchExecution batch = new FbBatchExecution(connection);
                    batch.AppendSqlStatements(script);
                    batch.Execute();
                }
            }
        }

        static string Znajdz(string katalog)
        {
            // Recurses one folder up at a time. TrimEnd('/') matters for a path with a trailing
            // slash: GetDirectoryName of /a/b/bin/ gives /a/b/bin again, while /a/b/bin gives
            // /a/b.
            return File.Exists(Path.Combine(katalog, "db", "schema.sql")) ? katalog : Znajdz(Path.GetDirectoryName(katalog.TrimEnd('/')));
        }

        /// <summary>Fills ProgramSettings as Program does, from a command line for this database.</summary>
        public void Argumenty(int komenda, string login = "test", string xml = null)
        {
            ProgramSettings.ReadParams();
            Assert.True(ProgramSettings.ParseArgs(new[] { "1", "silent", komenda.ToString(), Plik, "localhost", "SYSDBA", Haslo, login, "test", "1", xml }));
        }

        public object Wartosc(string sql)
        {
            using (FbConnection connection = new FbConnection(polaczenie))
            {
                connection.Open();
                // Each call opens its own connection and returns the first column of the first
                // row, or null when the query yields no rows.
                return new FbCommand(sql, connection).ExecuteScalar();
            }
        }

        public void Wykonaj(string sql)
        {
            using (FbConnection connection = new FbConnection(polaczenie))
            {
                connection.Open();
                new FbCommand(sql, connection).ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            // Pools are cleared first because DropDatabase needs the file free of other
            // connections.
            FbConnection.ClearAllPools();
            FbConnection.DropDatabase(polaczenie);
        }
    }

    /// <summary>
    /// The stand-in for the supplier's service (stubs/), started at the URL of the WSUrl setting
    /// with login and password "test" and its own orders file.
    /// </summary>
    public sealed class Zastepca : IDisposable
    {
        public readonly string Zamowienia = Path.GetTempFileName();
        readonly Process proces;

        public Zastepca()
        {
            File.Delete(Zamowienia);
            ProgramSettings.ReadParams();
            string url = new Uri(ProgramSettings.WebserviceURL).GetLeftPart(UriPartial.Authority) + "/";
            proces = Process.Start(new ProcessStartInfo("mono", string.Join(" ", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "rsd_ifc.exe") + "\"",
                url, "test", "test", "\"" + Path.Combine(Baza.Katalog, "stubs", "catalogue.xml") + "\"", "\"" + Zamowienia + "\""))
                { UseShellExecute = false, RedirectStandardOutput = true });
            proces.StandardOutput.ReadLine();
        }

        public void Dispose()
        {
            proces.Kill();
            proces.WaitForExit();
            File.Delete(Zamowienia);
        }
    }
}
