/*
 * Console entry point that loads settings, reads the command-line arguments and runs one command
 * picked by a numeric ID through an RSDActions instance. ReadParams runs before ParseArgs. When
 * ParseArgs returns false, no command runs and the process ends normally. A command returning
 * false exits with code 1, and any exception ends the same way after it is reported.
 */
using System;
using FirebirdSql.Data.FirebirdClient;
using System.Xml.Serialization;

namespace scmInvoker
{
    class Program
    {
        private static Boolean InvokeCommand()
        {
            Boolean result = false;
            RSDActions action = new RSDActions();

            // An unknown ID throws instead of returning false, so it reaches Main's catch block
            // and still ends with exit code 1.
            switch (ProgramSettings.CommandID)
            {
                case 90201:
                    result = action.InvokeSendPurchaseOrder();
                    break;
                case 90202:
                    result = action.InvokeGetPurchaseOrderStatus();
                    break;
                case 90203:
                    result = action.InvokeGetProductDatabase(); 
                    break;
                case 90204:
                    result = action.InvokeImportProductDatabase(); 
                    break;
                default:
                    throw (new Exception("Command not recognized!"));
            }
            
            return result;
        }

        static void Main(string[] args)
        {
            try
            {
                ProgramSettings.ReadParams();

                if (ProgramSettings.ParseArgs(args))
                {
                    if (!InvokeCommand())
                    {
                        Environment.Exit(1);
                    }
                }
            }
            catch (System.Exception e)
            {
                // In silent mode nothing is printed and no keypress is awaited, so unattended runs
                // see only the exit code.
                if (!ProgramSettings.SilentMode)
                {
                    Console.WriteLine(e.Message);

                    if (e.InnerException != null)
                        Console.WriteLine(e.InnerException.Message);
                    Console.WriteLine(e.Source);
                    Console.WriteLine(e.StackTrace.ToString());
                    Console.WriteLine("Wciśnij ENTER aby kontynuować...");
                    Console.ReadLine();
                }

                Environment.Exit(1);
            }
        }
    }
}
