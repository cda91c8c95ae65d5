/*
 * Console entry point that checks or changes the licence state of the Privobex product named by
 * this executable's own file name, through the SoftwareActivate class of PrivobexSoftwareLib. Main
 * refuses to run without arguments, then checks that PrivobexSoftwareActivate.dll carries a
 * signature that VerifyPrivobexDigitalSign accepts, and only then builds a SoftwareActivate bound
 * to the key file .\GK.key. Exactly three arguments trigger a fresh activation with args[2] handed
 * to the constructor; two arguments are read as an option and a value, such as /q /k, /po with an
 * order number, or /sla /y; any other count runs a plain activation. Most paths that reactivate
 * first delete the stored key, then print the fields the instance exposes, with extra server trace
 * text when a file named ServerDebug exists in the working directory. A SystemException anywhere
 * in Main prints usage text and exits with code -1.
 */
using PrivobexSoftwareLib;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace RenraDex
{
    class Program
    {
        /// <summary>
        /// Set once in Main from the executable's file name before any SoftwareActivate is built,
        /// and passed as the first constructor argument in every branch, so the file name decides
        /// which product is activated or queried.
        /// </summary>
        static string PrivobexAppName = string.Empty;
        static string GKeyPath = @"C:\ProgramData\Privobex\PrivobexKeyWedge\GK.key";

        /// <summary>
        /// The exit code is -1 only for a run without arguments or a caught SystemException; every
        /// other path returns normally with 0, so callers see the licence outcome only in the
        /// printed text, not in the exit code.
        /// </summary>
        static void Main(string[] args)
        {
            try
            {
                // With no arguments only the usage text is shown; neither the signature check nor
                // any licence call runs.
                if (args.Length == 0)
                {
                    Console.WriteLine("The below is checking Software with SN Key");
                    // The sample lines show two product executables using the same switches:
                    // renaming the executable changes PrivobexAppName and so the product being
                    // checked.
                    Console.WriteLine("You can change EXE file name become Privobex Software EXE File");
                    Console.WriteLine("---------------------------------------------------");
                    Console.WriteLine("");
                    Console.WriteLine("PrivobexKeyWedge.exe /q /k RG1XXV0038");
                    Console.WriteLine("PrivobexDrivingSafetyUtility.exe /q /k RG1XXV0038");

                    // Environment.Exit ends the process immediately with -1, which lets a calling
                    // script tell a usage run apart from a normal run that returns 0.
                    Environment.Exit(-1);

                }
                else
                {
                    #region Verify Privobex Software
                    // FriendlyName is the executable's file name, and Replace removes every exact,
                    // case-sensitive occurrence of ".exe"; for example PrivobexKeyWedge.exe gives
                    // PrivobexKeyWedge, while a name ending in .EXE keeps its extension and is
                    // passed on unchanged.
                    PrivobexAppName = AppDomain.CurrentDomain.FriendlyName.Replace(".exe", "");

                    // The licensing DLL is checked before any SoftwareActivate is created; its
                    // relative name is resolved against the current working directory, not the
                    // executable's folder, so the tool is expected to be started from the folder
                    // that holds the DLL.
                    if (VerifyPrivobexDigitalSign("PrivobexSoftwareActivate.dll") == true)
                    {
                        // Holds the status code returned by the library; every branch that tests
                        // it treats 0 as success, and a query result of -25 switches to the short
                        // status output instead of the full report.
                        int ReturnIndex;
                        // With exactly three arguments the first two are not read at all; only
                        // args[2] reaches the constructor, so for the sample "/q /k RG1XXV0038"
                        // just the last value is used.
                        if (args.Length == 3)
                        {
                            #region Activate
                            // The third constructor argument is the value from the command line;
                            // the key file path .\GK.key is relative to the working directory, as
                            // in the constructor call of the other branch.
                            SoftwareActivate Activate = new SoftwareActivate(PrivobexAppName, ".\\GK.key", args[2]);

                            // The stored key is deleted first so the activation below writes a new
                            // one; if DeleteGKey returns false, no activation runs and nothing is
                            // printed for this run.
                            if (Activate.DeleteGKey())
                            {
                                // The activation code picks the output: 0 leads to a follow-up
                                // query and the full report, any other value prints the library's
                                // activation and server descriptions.
                                ReturnIndex = Activate.ActivatePrivobexSoftware();

                                switch (ReturnIndex)
                                {
                                    case 0:
                                        // QueryGKeyInfo overwrites ReturnIndex, so the "Activate
                                        // Status" printed below is the query's code and not the
                                        // activation's.
                                        ReturnIndex = Activate.QueryGKeyInfo();
                                        // The console is cleared so the report starts on an empty
                                        // screen after any output produced during activation.
                                        Console.Clear();
                                        // A query result of -25 gets only the status line and the
                                        // activation description instead of the full key report.
                                        if (ReturnIndex == -25)
                                        {
                                            Console.WriteLine(Activate.PrivobexSoftWareName + " activate status : " + ReturnIndex);
                                            Console.WriteLine(Activate.PrivobexActivateDesc);
                                        }
                                        else
                                        {
                                            // This full report layout is repeated in the /q /u, /q
                                            // /k, /sla /y, /po and /eula /y branches, so a change
                                            // to the fields shown has to be made in every copy.
                                            Console.WriteLine("---------------------------------");
                                            Console.WriteLine("Software Name : " + Activate.PrivobexSoftWareName);
                                            Console.WriteLine("---------------------------------");
                                            Console.WriteLine("Activate Status : " + ReturnIndex);
                                            Console.WriteLine("---------------------------------");
                                            Console.WriteLine("Gkey Basic Infomration");
                                            Console.WriteLine("---------------------------------");
                                            Console.WriteLine("Activate Date : " + Activate.GKey_ActivateDate);
                                            Console.WriteLine("Expired Date : " + Activate.GKey_AvaiableDate);
                                            Console.WriteLine("License Type : " + Activate.PrivobexLicenseType);
                                            Console.WriteLine("GKey Path : " + Activate.GKeyPath);
                                            Console.WriteLine("AdditionalOfficialKey : " + Activate.AdditionalOfficialKey);
                                            Console.WriteLine("AdditionalTrialKey : " + Activate.AdditionalTrialKey);
                                            Console.WriteLine("SLA : " + Activate.SLA);
                                            Console.WriteLine("EULA : " + Activate.EULA);
                                            Console.WriteLine("---------------------------------");
                                            Console.WriteLine("Order Number Infomration");
                                            Console.WriteLine("---------------------------------");
                                            // OrderNumber holds order numbers separated by
                                            // semicolons; each is put on its own line, so "A;B"
                                            // prints as two lines.
                                            Console.WriteLine(Activate.OrderNumber.Replace(";", Environment.NewLine));
                                            Console.WriteLine("---------------------------------");
                                            Console.WriteLine("GKey Raw Data");
                                            Console.WriteLine("---------------------------------");
                                            // The raw key data is printed last, after the parsed
                                            // fields above.
                                            Console.WriteLine(Activate.GKeyInfo);
                                        }
                                        break;

                                    default:
                                        // On a nonzero activation code both descriptions are
                                        // printed as they are, with no ServerDebug check and no
                                        // clearing of the console.
                                        Console.WriteLine(Activate.PrivobexActivateDesc);
                                        Console.WriteLine(Activate.PrivobexServerDesc);
                                        break;
                                }
                            }
                            #endregion

                        }
                        else
                        {
                            // Every other argument count builds SoftwareActivate without the third
                            // parameter; three arguments already took the earlier branch, so this
                            // switch sees one, two, or more than three arguments.
                            SoftwareActivate Activate = new SoftwareActivate(PrivobexAppName, ".\\GK.key");
                            switch (args.Length)
                            {
                                // case 2 has no statements of its own and shares the option
                                // handling below; from here on only args[0] and args[1] are read.
                                case 2:
                                #region Customization & Checking Key
                                case 3:
                                    // The option in args[0] is lower-cased, so /Q and /q both
                                    // match; an option not listed here matches no case and the run
                                    // ends without output.
                                    switch (args[0].ToLower())
                                    {
                                        #region Software Activate - TrialDays
                                        // /t stores args[1] as the trial day count, as a string,
                                        // before activating; unlike the other reactivating options
                                        // it does not delete the stored key first.
                                        case "/t":
                                            //Parameter 2 is Trial Available Days
                                            Activate.PrivobexTrialDays = args[1];
                                            #region Activate Code
                                            // The activation runs with the trial value set on the
                                            // same instance just above.
                                            ReturnIndex = Activate.ActivatePrivobexSoftware();

                                            // Status code and both descriptions are printed
                                            // whatever the result, with no follow-up query and no
                                            // ServerDebug trace.
                                            Console.WriteLine(Activate.PrivobexSoftWareName + " activate status : " + ReturnIndex);
                                            Console.WriteLine(Activate.PrivobexActivateDesc);
                                            Console.WriteLine(Activate.PrivobexServerDesc);
                                            #endregion
                                            break;
                                        #endregion

                                        #region Software Activate
                                        //Parameter 1: /a
                                        //Parameter 2: SN
                                        case "/a":
                                            // /a stores args[1] as the software key on the
                                            // instance before ActivatePrivobexSoftware runs on
                                            // that same object; the stored key is not deleted
                                            // first.
                                            Activate.PrivobexSoftwareKey = args[1];
                                            // For this option the activation code is kept in
                                            // ReturnIndex only and not written to the console.
                                            ReturnIndex = Activate.ActivatePrivobexSoftware();

                                            break;
                                        #endregion

                                        // /c acts only when args[1] is /key or /k, in any letter
                                        // case; any other second argument leaves this case without
                                        // output.
                                        case "/c":
                                            //Parameter 1: /c
                                            //Parameter 2: /key
                                            if (args[1].ToLower().Equals("/key") || args[1].ToLower().Equals("/k"))
                                            {
                                                #region Create URL Key
                                                // Query variant whose results are read from the
                                                // fields printed below, including sSNCertification
                                                // and GKey_ActiveKey, which no other branch prints;
                                                // -25 again leads to the short output.
                                                ReturnIndex = Activate.QueryGKeyInfoWithOutSN();

                                                if (ReturnIndex == -25)
                                                {
                                                    Console.WriteLine(Activate.PrivobexSoftWareName + " activate status : " + ReturnIndex);
                                                    Console.WriteLine(Activate.PrivobexActivateDesc);
                                                }
                                                else
                                                {
                                                    // Unlike the other full reports, the status shares a
                                                    // line with the software name and the EULA and order
                                                    // number lines are left out.
                                                    Console.WriteLine(Activate.PrivobexSoftWareName + " activate status : " + ReturnIndex);
                                                    Console.WriteLine("---------------------------------");
                                                    Console.WriteLine("Certification SN : " + Activate.sSNCertification);
                                                    Console.WriteLine("Privobex Activate Key : " + Activate.GKey_ActiveKey);
                                                    Console.WriteLine("Activate Date : " + Activate.GKey_ActivateDate);
                                                    Console.WriteLine("Expired Date : " + Activate.GKey_AvaiableDate);
                                                    Console.WriteLine("License Type : " + Activate.PrivobexLicenseType);
                                                    Console.WriteLine("GKey Path : " + Activate.GKeyPath);
                                                    Console.WriteLine("AdditionalOfficialKey :" + Activate.AdditionalOfficialKey);
                                                    Console.WriteLine("AdditionalTrialKey :" + Activate.AdditionalTrialKey);
                                                    Console.WriteLine("SLA :" + Activate.SLA);
                                                    Console.WriteLine("GKeyInfo :" + Activate.GKeyInfo);
                                                }
                                                #endregion
                                            }
                                            break;

                                        // /q has two sub-options checked in turn: /update or /u
                                        // deletes, reactivates and reports, while /key or /k only
                                        // reads the stored key.
                                        case "/q":
                                            if (args[1].ToLower().Equals("/update") || args[1].ToLower().Equals("/u"))
                                            {
                                                #region Update Gkey when Checking Gkey

                                                // Deleting first makes the activation below write a
                                                // fresh key; when DeleteGKey returns false nothing
                                                // is printed and the break below ends the case.
                                                if (Activate.DeleteGKey())
                                                {
                                                    ReturnIndex = Activate.ActivatePrivobexSoftware();

                                                    // A file named ServerDebug in the working directory
                                                    // turns on trace output: the console is cleared and
                                                    // the server description is printed with each "->"
                                                    // turned into a line break, so "a->b" shows as two
                                                    // lines.
                                                    if (File.Exists("ServerDebug") == true)
                                                    {
                                                        Console.Clear();
                                                        Console.WriteLine("---------------------------------");
                                                        Console.WriteLine("Debug Path");
                                                        Console.WriteLine("---------------------------------");
                                                        Console.WriteLine(Activate.PrivobexServerDesc.Replace("->", Environment.NewLine));
                                                        Console.WriteLine();
                                                        Console.WriteLine();


                                                    }

                                                    // The trace is printed before the result, so with
                                                    // ServerDebug present the report appears below it on
                                                    // the cleared screen.
                                                    if (ReturnIndex == 0)
                                                    {
                                                        // The query replaces the activation code in
                                                        // ReturnIndex, so the status shown in the report is
                                                        // the query's.
                                                        ReturnIndex = Activate.QueryGKeyInfo();
                                                        if (ReturnIndex == -25)
                                                        {
                                                            Console.WriteLine(Activate.PrivobexSoftWareName + " activate status : " + ReturnIndex);
                                                            Console.WriteLine(Activate.PrivobexActivateDesc);
                                                        }
                                                        else
                                                        {
                                                            Console.WriteLine("---------------------------------");
                                                            Console.WriteLine("Software Name : " + Activate.PrivobexSoftWareName);
                                                            Console.WriteLine("---------------------------------");
                                                            Console.WriteLine("Activate Status : " + ReturnIndex);
                                                            Console.WriteLine("---------------------------------");
                                                            Console.WriteLine("Gkey Basic Infomration");
                                                            Console.WriteLine("---------------------------------");
                                                            Console.WriteLine("Activate Date : " + Activate.GKey_ActivateDate);
                                                            Console.WriteLine("Expired Date : " + Activate.GKey_AvaiableDate);
                                                            Console.WriteLine("License Type : " + Activate.PrivobexLicenseType);
                                                            Console.WriteLine("GKey Path : " + Activate.GKeyPath);
                                                            Console.WriteLine("AdditionalOfficialKey : " + Activate.AdditionalOfficialKey);
                                                            Console.WriteLine("AdditionalTrialKey : " + Activate.AdditionalTrialKey);
                                                            Console.WriteLine("SLA : " + Activate.SLA);
                                                            Console.WriteLine("EULA : " + Activate.EULA);
                                                            Console.WriteLine("---------------------------------");
                                                            Console.WriteLine("Order Number Infomration");
                                                            Console.WriteLine("---------------------------------");
                                                            // Semicolon-separated order numbers are split onto
                                                            // separate lines, as in the other reports.
                                                            Console.WriteLine(Activate.OrderNumber.Replace(";", Environment.NewLine));
                                                            Console.WriteLine("---------------------------------");
                                                            Console.WriteLine("GKey Raw Data");
                                                            Console.WriteLine("---------------------------------");
                                                            Console.WriteLine(Activate.GKeyInfo);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // On failure the printed status is the activation
                                                        // code itself, followed by the library's description
                                                        // of it.
                                                        Console.WriteLine("---------------------------------");
                                                        Console.WriteLine("Activate Status : " + ReturnIndex);
                                                        Console.WriteLine("---------------------------------");
                                                        Console.WriteLine(Activate.PrivobexActivateDesc);
                                                        // With ServerDebug present the trace appears twice:
                                                        // once after the clear above and again here below
                                                        // the description.
                                                        if (File.Exists("ServerDebug") == true)
                                                        {
                                                            Console.WriteLine(Activate.PrivobexServerDesc.Replace("->", Environment.NewLine));
                                                        }
                                                    }
                                                }
                                                #endregion
                                                // This break leaves the /q case, so a /u run never
                                                // goes on to the /key check below.
                                                break;
                                            }
                                            // Query only: the stored key file is read without
                                            // being deleted or reactivated.
                                            if (args[1].ToLower().Equals("/key") || args[1].ToLower().Equals("/k"))
                                            {
                                                ReturnIndex = Activate.QueryGKeyInfo();

                                                if (ReturnIndex == -25)
                                                {
                                                    Console.WriteLine(Activate.PrivobexSoftWareName + " activate status : " + ReturnIndex);
                                                    Console.WriteLine(Activate.PrivobexActivateDesc);
                                                }
                                                else
                                                {
                                                    // Same full report as after activation, but here the
                                                    // status is the query result for the key already on
                                                    // disk.
                                                    Console.WriteLine("---------------------------------");
                                                    Console.WriteLine("Software Name : " + Activate.PrivobexSoftWareName);
                                                    Console.WriteLine("---------------------------------");
                                                    Console.WriteLine("Activate Status : " + ReturnIndex);
                                                    Console.WriteLine("---------------------------------");
                                                    Console.WriteLine("Gkey Basic Infomration");
                                                    Console.WriteLine("---------------------------------");
                                                    Console.WriteLine("Activate Date : " + Activate.GKey_ActivateDate);
                                                    Console.WriteLine("Expired Date : " + Activate.GKey_AvaiableDate);
                                                    Console.WriteLine("License Type : " + Activate.PrivobexLicenseType);
                                                    Console.WriteLine("GKey Path : " + Activate.GKeyPath);
                                                    Console.WriteLine("AdditionalOfficialKey : " + Activate.AdditionalOfficialKey);
                                                    Console.WriteLine("AdditionalTrialKey : " + Activate.AdditionalTrialKey);
                                                    Console.WriteLine("SLA : " + Activate.SLA);
                                                    Console.WriteLine("EULA : " + Activate.EULA);
                                                    Console.WriteLine("---------------------------------");
                                                    Console.WriteLine("Order Number Infomration");
                                                    Console.WriteLine("---------------------------------");
                                                    Console.WriteLine(Activate.OrderNumber.Replace(";", Environment.NewLine));
                                                    Console.WriteLine("---------------------------------");
                                                    Console.WriteLine("GKey Raw Data");
                                                    Console.WriteLine("---------------------------------");
                                                    Console.WriteLine(Activate.GKeyInfo);
                                                }
                                            }
                                            break;

                                        // /d with /key or /k deletes the stored key and reports
                                        // the GKeyPath the instance holds; any other second
                                        // argument does nothing.
                                        case "/d":
                                            if (args[1].ToLower().Equals("/key") || args[1].ToLower().Equals("/k"))
                                            {
                                                if (Activate.DeleteGKey())
                                                {
                                                    Console.WriteLine("Delete Key at " + Activate.GKeyPath + " Successully!");
                                                }
                                                else
                                                {
                                                    Console.WriteLine("Delete Key Fail!");
                                                }
                                            }
                                            break;

                                        // /sla acts only when args[1] is /y in any letter case;
                                        // the key is deleted and the SLA activation call runs in
                                        // its place.
                                        case "/sla":
                                            if (args[1].ToLower().Equals("/y"))
                                            {
                                                if (Activate.DeleteGKey())
                                                {
                                                    ReturnIndex = Activate.ActivatePrivobexSoftware_withSLA();

                                                    // Nonzero prints both descriptions; on 0 the report
                                                    // is printed straight from the instance with no
                                                    // QueryGKeyInfo call, unlike /q /u and /po.
                                                    if (ReturnIndex != 0)
                                                    {
                                                        Console.WriteLine(Activate.PrivobexActivateDesc);
                                                        Console.WriteLine(Activate.PrivobexServerDesc);
                                                    }
                                                    else
                                                    {
                                                        // The status shown here is the SLA activation's
                                                        // code, always 0 on this path.
                                                        Console.WriteLine("---------------------------------");
                                                        Console.WriteLine("Software Name : " + Activate.PrivobexSoftWareName);
                                                        Console.WriteLine("---------------------------------");
                                                        Console.WriteLine("Activate Status : " + ReturnIndex);
                                                        Console.WriteLine("---------------------------------");
                                                        Console.WriteLine("Gkey Basic Infomration");
                                                        Console.WriteLine("---------------------------------");
                                                        Console.WriteLine("Activate Date : " + Activate.GKey_ActivateDate);
                                                        Console.WriteLine("Expired Date : " + Activate.GKey_AvaiableDate);
                                                        Console.WriteLine("License Type : " + Activate.PrivobexLicenseType);
                                                        Console.WriteLine("GKey Path : " + Activate.GKeyPath);
                                                        Console.WriteLine("AdditionalOfficialKey : " + Activate.AdditionalOfficialKey);
                                                        Console.WriteLine("AdditionalTrialKey : " + Activate.AdditionalTrialKey);
                                                        Console.WriteLine("SLA : " + Activate.SLA);
                                                        Console.WriteLine("EULA : " + Activate.EULA);
                                                        Console.WriteLine("---------------------------------");
                                                        Console.WriteLine("Order Number Infomration");
                                                        Console.WriteLine("---------------------------------");
                                                        Console.WriteLine(Activate.OrderNumber.Replace(";", Environment.NewLine));
                                                        Console.WriteLine("---------------------------------");
                                                        Console.WriteLine("GKey Raw Data");
                                                        Console.WriteLine("---------------------------------");
                                                        Console.WriteLine(Activate.GKeyInfo);
                                                    }
                                                }
                                            }
                                            break;


                                        #region Software Activarte - PO
                                        //Parameter 1: /po
                                        //Parameter 2: PONumber
                                        case "/po":

                                            // The order number in args[1] must be non-empty after
                                            // lower-casing; otherwise the case ends with no
                                            // delete, activation or output.
                                            if (!args[1].ToLower().Equals(""))
                                            {
                                                // Upper-cased before activation, so po-1234 is
                                                // stored as PO-1234; it replaces any OrderNumber
                                                // value the instance held.
                                                Activate.OrderNumber = args[1].ToUpper();

                                                #region Activate Software
                                                if (Activate.DeleteGKey())
                                                {
                                                    // The PO activation call runs on the instance that
                                                    // now carries the order number set above, after the
                                                    // stored key has been deleted.
                                                    ReturnIndex = Activate.ActivatePrivobexSoftware_withPO();

                                                    // Same ServerDebug trace as in /q /u: clear,
                                                    // heading, then the server description split at each
                                                    // "->".
                                                    if (File.Exists("ServerDebug") == true)
                                                    {
                                                        Console.Clear();
                                                        Console.WriteLine("---------------------------------");
                                                        Console.WriteLine("Debug Path");
                                                        Console.WriteLine("---------------------------------");
                                                        Console.WriteLine(Activate.PrivobexServerDesc.Replace("->", Environment.NewLine));
                                                        Console.WriteLine();
                                                        Console.WriteLine();
                                                    }
                                                    // Both 0 and 25 are taken as success here, the only
                                                    // branch that accepts 25; any other code prints the
                                                    // activation description instead.
                                                    if (ReturnIndex == 0 || ReturnIndex == 25)
                                                    {
                                                        ReturnIndex = Activate.QueryGKeyInfo();
                                                        if (ReturnIndex == -25)
                                                        {
                                                            Console.WriteLine(Activate.PrivobexSoftWareName + " activate status : " + ReturnIndex);
                                                            Console.WriteLine(Activate.PrivobexActivateDesc);
                                                        }
                                                        else
                                                        {
                                                            // The status printed is the query's code; the 0 or
                                                            // 25 from the PO activation is not shown.
                                                            Console.WriteLine("---------------------------------");
                                                            Console.WriteLine("Software Name : " + Activate.PrivobexSoftWareName);
                                                            Console.WriteLine("---------------------------------");
                                                            Console.WriteLine("Activate Status : " + ReturnIndex);
                                                            Console.WriteLine("---------------------------------");
                                                            Console.WriteLine("Gkey Basic Infomration");
                                                            Console.WriteLine("---------------------------------");
                                                            Console.WriteLine("Activate Date : " + Activate.GKey_ActivateDate);
                                                            Console.WriteLine("Expired Date : " + Activate.GKey_AvaiableDate);
                                                            Console.WriteLine("License Type : " + Activate.PrivobexLicenseType);
                                                            Console.WriteLine("GKey Path : " + Activate.GKeyPath);
                                                            Console.WriteLine("AdditionalOfficialKey : " + Activate.AdditionalOfficialKey);
                                                            Console.WriteLine("AdditionalTrialKey : " + Activate.AdditionalTrialKey);
                                                            Console.WriteLine("SLA : " + Activate.SLA);
                                                            Console.WriteLine("EULA : " + Activate.EULA);
                                                            Console.WriteLine("---------------------------------");
                                                            Console.WriteLine("Order Number Infomration");
                                                            Console.WriteLine("---------------------------------");
                                                            Console.WriteLine(Activate.OrderNumber.Replace(";", Environment.NewLine));
                                                            Console.WriteLine("---------------------------------");
                                                            Console.WriteLine("GKey Raw Data");
                                                            Console.WriteLine("---------------------------------");
                                                            Console.WriteLine(Activate.GKeyInfo);
                                                        }
                                                    }
                                                    else
                                                    {

                                                        // On failure only the description is printed; the
                                                        // trace is added under its own heading when
                                                        // ServerDebug exists, without clearing the console.
                                                        Console.WriteLine(Activate.PrivobexActivateDesc);
                                                        if (File.Exists("ServerDebug") == true)
                                                        {
                                                            Console.WriteLine("---------------------------------");
                                                            Console.WriteLine("Debug Path");
                                                            Console.WriteLine("---------------------------------");
                                                            Console.WriteLine(Activate.PrivobexServerDesc.Replace("->", Environment.NewLine));
                                                            Console.WriteLine();
                                                            Console.WriteLine();


                                                        }
                                                    }
                                                }
                                                #endregion
                                            }
                                            break;
                                        #endregion
                                        // /eula acts only when args[1] is /y in any letter case
                                        // and follows the /sla path with the EULA activation call,
                                        // plus the ServerDebug trace.
                                        case "/eula":
                                            //Parameter 1: /eula
                                            //Parameter 2: /y
                                            if (args[1].ToLower().Equals("/y"))
                                            {
                                                // As in /sla, the stored key is deleted before the
                                                // EULA activation; when DeleteGKey returns false
                                                // nothing is printed.
                                                if (Activate.DeleteGKey())
                                                {
                                                    ReturnIndex = Activate.ActivatePrivobexSoftware_withEULA();

                                                    // The trace is printed before the result check, so
                                                    // it shows on both success and failure.
                                                    if (File.Exists("ServerDebug") == true)
                                                    {
                                                        Console.Clear();
                                                        Console.WriteLine("---------------------------------");
                                                        Console.WriteLine("Debug Path");
                                                        Console.WriteLine("---------------------------------");
                                                        Console.WriteLine(Activate.PrivobexServerDesc.Replace("->", Environment.NewLine));
                                                        Console.WriteLine();
                                                        Console.WriteLine();
                                                    }

                                                    // Nonzero prints both descriptions, so with
                                                    // ServerDebug present the server description appears
                                                    // once split at "->" and once unsplit here.
                                                    if (ReturnIndex != 0)
                                                    {
                                                        Console.WriteLine(Activate.PrivobexActivateDesc);
                                                        Console.WriteLine(Activate.PrivobexServerDesc);
                                                    }
                                                    else
                                                    {
                                                        // Printed from the instance without a fresh query,
                                                        // as in /sla.
                                                        Console.WriteLine("---------------------------------");
                                                        Console.WriteLine("Software Name : " + Activate.PrivobexSoftWareName);
                                                        Console.WriteLine("---------------------------------");
                                                        Console.WriteLine("Activate Status : " + ReturnIndex);
                                                        Console.WriteLine("---------------------------------");
                                                        Console.WriteLine("Gkey Basic Infomration");
                                                        Console.WriteLine("---------------------------------");
                                                        Console.WriteLine("Activate Date : " + Activate.GKey_ActivateDate);
                                                        Console.WriteLine("Expired Date : " + Activate.GKey_AvaiableDate);
                                                        Console.WriteLine("License Type : " + Activate.PrivobexLicenseType);
                                                        Console.WriteLine("GKey Path : " + Activate.GKeyPath);
                                                        Console.WriteLine("AdditionalOfficialKey : " + Activate.AdditionalOfficialKey);
                                                        Console.WriteLine("AdditionalTrialKey : " + Activate.AdditionalTrialKey);
                                                        Console.WriteLine("SLA : " + Activate.SLA);
                                                        Console.WriteLine("EULA : " + Activate.EULA);
                                                        Console.WriteLine("---------------------------------");
                                                        Console.WriteLine("Order Number Infomration");
                                                        Console.WriteLine("---------------------------------");
                                                        Console.WriteLine(Activate.OrderNumber.Replace(";", Environment.NewLine));
                                                        Console.WriteLine("---------------------------------");
                                                        Console.WriteLine("GKey Raw Data");
                                                        Console.WriteLine("---------------------------------");
                                                        Console.WriteLine(Activate.GKeyInfo);
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                    // Leaves the outer switch after the option switch, so
                                    // two-argument runs never reach the default activation.
                                    break;
                                #endregion

                                // Reached with one argument or more than three: activation runs
                                // without deleting the stored key and without reading any
                                // argument, then a short summary is printed.
                                default:
                                    #region Activarte Software
                                    ReturnIndex = Activate.ActivatePrivobexSoftware();

                                    // Same ServerDebug trace as in the other activation paths,
                                    // shown before the summary.
                                    if (File.Exists("ServerDebug") == true)
                                    {
                                        Console.Clear();
                                        Console.WriteLine("---------------------------------");
                                        Console.WriteLine("Debug Path");
                                        Console.WriteLine("---------------------------------");
                                        Console.WriteLine(Activate.PrivobexServerDesc.Replace("->", Environment.NewLine));
                                        Console.WriteLine();
                                        Console.WriteLine();
                                    }

                                    // Each summary line is prefixed with the software name;
                                    // OrderNumber is printed as one line here, with its semicolons
                                    // left in place.
                                    Console.WriteLine(Activate.PrivobexSoftWareName + " activate status : " + ReturnIndex);
                                    Console.WriteLine(Activate.PrivobexSoftWareName + " SLA : " + Activate.SLA);
                                    Console.WriteLine(Activate.PrivobexSoftWareName + " EULA : " + Activate.EULA);
                                    Console.WriteLine(Activate.PrivobexSoftWareName + " Expired Date : " + Activate.GKey_AvaiableDate);
                                    Console.WriteLine(Activate.PrivobexSoftWareName + " OrderNumber : " + Activate.OrderNumber);
                                    #endregion Activarte Software
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // A rejected signature prints one line and Main returns normally, so the
                        // exit code is 0 even though no licence call ran.
                        Console.WriteLine("Privobex Digital Sign has problem!");
                    }
                    #endregion Verify Privobex Software
                }

            }
            catch (SystemException)
            {
                // Any SystemException raised in the try block ends here; the usage text is printed
                // again with one more sample line, and the process exits with -1.
                Console.WriteLine("The below is checking Software with SN Key");
                Console.WriteLine("You can rename EXE file name become Privobex Software EXE File");
                Console.WriteLine("---------------------------------------------------");
                Console.WriteLine("");
                Console.WriteLine("PrivobexKeyWedge.exe /q /k RG1XXV0038");
                Console.WriteLine("PrivobexDrivingSafetyUtility.exe /q /k RG1XXV0038");
                Console.WriteLine("PrivobexECO /q /u");

                // Same exit code as the no-argument case, so a caller cannot tell the two apart by
                // code alone.
                Environment.Exit(-1);
            }
        }

        /// <summary>
        /// Checks that the file is signed with a Privobex certificate
        /// </summary>
        /// <param name="FileName">Signed file to check</param>
        /// <returns>true when the signer's certificate chains to a trusted root for code signing and its subject contains CN=Privobex</returns>
        static bool VerifyPrivobexDigitalSign(string FileName)
        {
            // Declared before the try and assigned inside it from the signed file; the checks
            // below use the X509Certificate2 made from it.
            X509Certificate x509 = null;
            try
            {
                // CreateFromSignedFile reads the signer certificate embedded in the file's
                // Authenticode signature; an unsigned file raises CryptographicException, which
                // the catch below turns into false.
                x509 = X509Certificate.CreateFromSignedFile(FileName);
                // The X509Certificate2 wrapper gives access to Subject and is what the chain is
                // built for; both it and the chain are disposed when the block ends.
                using (X509Certificate2 signer = new X509Certificate2(x509))
                using (X509Chain chain = new X509Chain())
                {
                    // Requires the chain to be valid for the code-signing extended key usage, so a
                    // certificate not issued for code signing makes Build return false.
                    chain.ChainPolicy.ApplicationPolicy.Add(new Oid("1.3.6.1.5.5.7.3.3"));
                    // Certificates outside their validity period and unknown revocation status at
                    // every level are tolerated, so an expired signing certificate or a machine
                    // without revocation access still passes; other chain errors still fail Build.
                    chain.ChainPolicy.VerificationFlags =
                        X509VerificationFlags.IgnoreNotTimeValid |
                        X509VerificationFlags.IgnoreEndRevocationUnknown |
                        X509VerificationFlags.IgnoreCertificateAuthorityRevocationUnknown |
                        X509VerificationFlags.IgnoreCtlSignerRevocationUnknown |
                        X509VerificationFlags.IgnoreRootRevocationUnknown;
                    // Build must succeed, which means the chain ends at a root trusted on this
                    // machine under the policy set above; otherwise the check stops here with
                    // false.
                    if (!chain.Build(signer)) return false;
                    // The subject is matched as a case-sensitive substring, so any subject
                    // containing CN=Privobex passes, while a subject that only contains
                    // CN=privobex does not.
                    if (signer.Subject.IndexOf("CN=Privobex") > -1) return true;
                }
                // A valid chain whose subject lacks the expected common name still returns false.
                return false;
            }
            catch (CryptographicException)
            {
                // A signature that can't be read or parsed returns false, so Main prints the
                // signature message instead of running any licence call.
                return false;
            }
        }
    }
}
