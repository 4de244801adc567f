/*
 * Holds process-wide settings in static fields that the rest of the program reads through
 * properties. ParseArgs fills most fields from a fixed-position command line, and ReadParams fills
 * the web service address, database port and instance number from the application settings.
 * Neither method calls the other, so each field keeps its default (null, zero or false) until its
 * own method has run.
 */
using System;
using System.Windows.Forms;
using scmInvoker.Properties;
using FirebirdSql.Data.FirebirdClient;

namespace scmInvoker
{
    public static class ProgramSettings
    {
        private static int commandID;
        /// <summary>
        /// Stays false unless the second argument is exactly "silent"; the comparison is
        /// case-sensitive.
        /// </summary>
        private static bool silentMode = false;
        private static string serverLogin;
        private static string serverPassword;
        private static string webserviceURL;
        private static int instanceID;
        private static string dbUser;
        private static string dbPassword;
        private static string dbDataSource;
        private static string dbName;
        private static int dbPort;
        private static int id;
        private static int rsdVersion;

        private static string xmlFileName;

        public static string XmlFileName
        {
            get { return ProgramSettings.xmlFileName; }
            set { ProgramSettings.xmlFileName = value; }
        }
	

        public static int CommandID
        {
            get { return ProgramSettings.commandID; }
        }

        public static string ServerLogin
        {
            get { return ProgramSettings.serverLogin; }
        }

        public static string ServerPassword
        {
            get { return ProgramSettings.serverPassword; }
        }

        public static string WebserviceURL
        {
            get { return ProgramSettings.webserviceURL; }
        }

        public static int InstanceID
        {
            get { return ProgramSettings.instanceID; }
        }

        public static string DbUser
        {
            get { return ProgramSettings.dbUser; }
        }

        public static string DbPassword
        {
            get { return ProgramSettings.dbPassword; }
        }

        public static string DbDataSource
        {
            get { return ProgramSettings.dbDataSource; }
        }

        public static string DbName
        {
            get { return ProgramSettings.dbName; }
        }

        public static int RSDVersion
        {
            get { return ProgramSettings.rsdVersion; }
        }

        public static bool SilentMode
        {
            get { return ProgramSettings.silentMode; }
        }

        public static int DbPort
        {
            get { return ProgramSettings.dbPort; }
        }

        public static int Id
        {
            get { return ProgramSettings.id; }
            set { ProgramSettings.id = value; }
        }	

        /// <summary>
        /// Expects at least ten arguments. With fewer, it writes an error to the console, returns
        /// false and changes no field. A non-numeric value at position 0, 2 or 9 makes
        /// Convert.ToInt32 throw, and any fields assigned before that point keep their new values.
        /// </summary>
        public static bool ParseArgs(string[] args)
        {
            if (args.Length < ProgramSettings.ParamsCount())
            {
                Console.WriteLine("Error in command line");
                return false;
            }

            ProgramSettings.rsdVersion = Convert.ToInt32(args[0]);
            ProgramSettings.silentMode = args[1] == "silent";
            ProgramSettings.commandID = Convert.ToInt32(args[2]);

            ProgramSettings.dbName = args[3];
            ProgramSettings.dbDataSource = args[4];
            ProgramSettings.dbUser = args[5];
            ProgramSettings.dbPassword = args[6];

            ProgramSettings.serverLogin = args[7];
            ProgramSettings.serverPassword = args[8];
            ProgramSettings.id = Convert.ToInt32(args[9]);
            // Only an eleventh argument is read; any beyond it are ignored. With exactly ten
            // arguments, xmlFileName keeps whatever value it already had.
            if (args.Length > ProgramSettings.ParamsCount())
            {
                xmlFileName = args[10];
            }
            return true;
        }

        /// <summary>
        /// The same number is both the minimum argument count and the index of the optional
        /// file-name argument, so both uses change together.
        /// </summary>
        public static int ParamsCount()
        {
            return 10;
        }

        /// <summary>
        /// Fills the three fields that ParseArgs never sets; the port is taken only from these
        /// settings.
        /// </summary>
        public static void ReadParams()
        {
            ProgramSettings.webserviceURL = Settings.Default.WSUrl;
            ProgramSettings.dbPort = Settings.Default.FbPort;
            ProgramSettings.instanceID = Settings.Default.InstanceID;
        }
    }
}
