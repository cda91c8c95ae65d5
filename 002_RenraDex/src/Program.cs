/*
 * Runs a console activation tool for Privobex products. Main takes a product name from the running
 * executable's own file name and checks that PrivobexSoftwareActivate.dll carries a chain-valid
 * Privobex signature. It then builds one SoftwareActivate object and sends the command-line
 * arguments to its activation, query, delete or agreement calls. The argument count picks the
 * route first: four arguments activate with a serial and one more value, three activate with a
 * serial, two select a switch such as /q, /t, /po, /sla or /eula, and one or five-plus run a plain
 * activation. Each route makes its call first and only then reads the results from the same
 * object's properties, so that order must be kept. The key file .\GK.key in the working directory
 * carries state between runs, and a file named ServerDebug turns on server trace output.
 */
using System;
using System.Diagnostics;
using PrivobexSoftwareLib;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;

namespace RenraDex
{
    /// <summary>
    /// Holds only the entry point, the product-name field and the signature check; the class itself
    /// is never instantiated, so all state lives in the static field and in Main's locals.
    /// </summary>
    class Program
    {
        /// <summary>
        /// Product name derived from the executable's file name in Main; it stays empty on the
        /// no-argument path and is passed to every SoftwareActivate constructor, so renaming the
        /// executable changes which product is activated or queried.
        /// </summary>
        private static string PrivobexAppName  = "";
        /// <summary>
        /// Chooses exactly one route per run from the argument count and then the switch in
        /// args[0]; results go to the console, and only the usage and error paths set an exit code
        /// (-1), every other path ends normally.
        /// </summary>
        static void Main(string[] args)
        {
            // Only SystemException and its subclasses are caught; the handler prints the
            // exception, repeats the usage text and exits with -1, so an unexpected failure
            // anywhere in Main looks like a usage error plus a stack trace.
            try
            {
                // With no arguments nothing is activated and the DLL signature is not checked;
                // only the usage text is printed.
                if (args.Length == 0)
                {
                    Console.WriteLine("The below is checking Software with SN Key");
                    Console.WriteLine("You can change EXE file name become Privobex Software EXE File");
                    Console.WriteLine("---------------------------------------------------");
                    Console.WriteLine("");
                    // Each usage example shows the executable renamed to a product name, followed
                    // by a switch pair and a serial number; the product name comes from the file
                    // name, not from an argument.
                    Console.WriteLine("PrivobexKeyWedge.exe /q /k RG1XXV0038");
                    Console.WriteLine("PrivobexDrivingSafetyUtility.exe /q /k RG1XXV0038");
                    Console.WriteLine("SolnoLix.exe /q /k RG1XXV0038");
                    // Environment.Exit ends the process here, so control never reaches the else
                    // branch from the empty-argument case.
                    Environment.Exit(-1);
                }
                else
                {
                    // FriendlyName is the running assembly's name, for example SolnoLix.exe, which
                    // becomes SolnoLix; Replace is case-sensitive and removes every occurrence of
                    // the lowercase text .exe, so SOLNOLIX.EXE would be kept unchanged.
                    PrivobexAppName = AppDomain.CurrentDomain.FriendlyName.Replace(".exe","");
                    // The DLL path is relative to the current working directory, not to the
                    // executable's folder; if the check returns false, no SoftwareActivate object
                    // is created and only an error line is printed.
                    if (VerifyPrivobexDigitalSign("PrivobexSoftwareActivate.dll"))
                    {
                        // Holds the most recent status code; each route overwrites it with the
                        // result of the call it just made before choosing what to print.
                        int iCheckStatus = 0;
                        // Declared without a value because each argument-count route builds it
                        // with a different constructor overload.
                        SoftwareActivate ProductActivate;
                        


                        // Four arguments: args[2] and args[3] go to the four-parameter
                        // constructor, and args[0] and args[1] are never read on this route, so
                        // for example X Y SN1 VAL activates with SN1 and VAL whatever X and Y are.
                        if (args.Length == 4)
                        {
                            // Any existing key file is removed first, so the activation below
                            // starts without a previously stored key; the path is relative to the
                            // working directory, like the DLL path.
                            if (File.Exists(@".\GK.key"))
                                File.Delete(@".\GK.key");
                            ProductActivate = new SoftwareActivate(PrivobexAppName, ".\\GK.key", args[2], args[3]);
                            // The return value is overwritten on the next line; on this route the
                            // status that drives the messages below is iSubscriptionStatus, which
                            // is read only after ActivatePrivobexSoftware has run.
                            iCheckStatus = ProductActivate.ActivatePrivobexSoftware();
                            iCheckStatus = ProductActivate.iSubscriptionStatus;


                            // Status 0 prints the full key report plus the server response; -25,
                            // 30, 31 and 20 each get one explanatory line; any other value prints
                            // the key report without the server response.
                            if (iCheckStatus == 0)
                            {
                               
                               
                                // The confirmation echoes the serial from args[2] as typed, not a
                                // value read back from the object.
                                Console.WriteLine("The SN: " + args[2] + " Device registered successfully.");
                                Console.WriteLine("---------------------------------");
                                Console.WriteLine("Software Name : " + ProductActivate.PrivobexSoftWareName);
                                Console.WriteLine("---------------------------------");
                                Console.WriteLine("Activate Status : " + iCheckStatus.ToString());
                                Console.WriteLine("---------------------------------");
                                Console.WriteLine("Gkey Basic Infomration");
                                Console.WriteLine("---------------------------------");
                                // Both the expiry date and the device-available date are printed
                                // on this route, while the two-argument reports print only
                                // GKey_AvaiableDate under the Expired Date label.
                                Console.WriteLine("Software Activate Date : " + ProductActivate.GKey_ActivateDate);
                                Console.WriteLine("Software Expired Date : " + ProductActivate.GKey_ExpiredDate);
                                Console.WriteLine("Device Avaiable Date : " + ProductActivate.GKey_AvaiableDate);
                                Console.WriteLine("License Type : " + ProductActivate.PrivobexLicenseType);
                                Console.WriteLine("GKey Path : " + ProductActivate.GKeyPath);
                                Console.WriteLine("AdditionalOfficialKey : " + ProductActivate.AdditionalOfficialKey);
                                Console.WriteLine("AdditionalTrialKey : " + ProductActivate.AdditionalTrialKey);
                                Console.WriteLine("SLA : " + ProductActivate.SLA);
                                Console.WriteLine("EULA : " + ProductActivate.EULA);
                                Console.WriteLine("---------------------------------");
                                Console.WriteLine("Order Number Infomration");
                                Console.WriteLine("---------------------------------");
                                // OrderNumber holds entries separated by semicolons, and each
                                // entry gets its own line, so A1;B2 prints as A1 and then B2.
                                Console.WriteLine(ProductActivate.OrderNumber.Replace(";", Environment.NewLine));
                                Console.WriteLine("---------------------------------");
                                Console.WriteLine("GKey Raw Data");
                                Console.WriteLine("---------------------------------");
                                // The raw key text is printed after the parsed fields, so both the
                                // formatted values and the stored text appear in one report.
                                Console.WriteLine(ProductActivate.GKeyInfo);
                                Console.WriteLine("---------------------------------");
                                Console.WriteLine("Server Reponse");
                                Console.WriteLine("---------------------------------");
                                // Of the four-argument outcomes, only success prints the server
                                // description after the key data.
                                Console.WriteLine(ProductActivate.PrivobexServerDesc);
                                

                            }
                            else if (iCheckStatus == -25)
                            {
                                // This code reports status -25 as a missing registration key file;
                                // the status number is printed with the message.
                                Console.WriteLine(ProductActivate.PrivobexSoftWareName + " activate status : " + iCheckStatus.ToString());
                                Console.WriteLine("Privobex registration key file not found.");
                            }
                            else if(iCheckStatus == 30)
                            {
                                // Codes 30, 31 and 20 differ only in their message text; each line
                                // starts with the product name and the numeric status.
                                Console.WriteLine(ProductActivate.PrivobexSoftWareName + " activate status : " + iCheckStatus.ToString());
                                Console.WriteLine("SLA has not been signed yet");
                            }
                            else if (iCheckStatus == 31)
                            {
                                Console.WriteLine(ProductActivate.PrivobexSoftWareName + " activate status : " + iCheckStatus.ToString());
                                Console.WriteLine("The device is temporarily unable to be registered.");
                            }
                            else if (iCheckStatus == 20)
                            {
                                Console.WriteLine(ProductActivate.PrivobexSoftWareName + " activate status : " + iCheckStatus.ToString());
                                Console.WriteLine("The number of devices to be registered exceeds the purchased devices.");
                            }

                            else
                            {
                                // Statuses not listed above get the same report as success but
                                // without the server response, so a code this program does not
                                // name is still shown with its number and the key fields.
                                Console.WriteLine("---------------------------------");
                                Console.WriteLine("Software Name : " + ProductActivate.PrivobexSoftWareName);
                                Console.WriteLine("---------------------------------");
                                Console.WriteLine("Activate Status : " + iCheckStatus.ToString());
                                Console.WriteLine("---------------------------------");
                                Console.WriteLine("Gkey Basic Infomration");
                                Console.WriteLine("---------------------------------");
                                Console.WriteLine("Software Activate Date : " + ProductActivate.GKey_ActivateDate);
                                Console.WriteLine("Software Expired Date : " + ProductActivate.GKey_ExpiredDate);
                                Console.WriteLine("Device Avaiable Date : " + ProductActivate.GKey_AvaiableDate);
                                Console.WriteLine("License Type : " + ProductActivate.PrivobexLicenseType);
                                Console.WriteLine("GKey Path : " + ProductActivate.GKeyPath);
                                Console.WriteLine("AdditionalOfficialKey : " + ProductActivate.AdditionalOfficialKey);
                                Console.WriteLine("AdditionalTrialKey : " + ProductActivate.AdditionalTrialKey);
                                Console.WriteLine("SLA : " + ProductActivate.SLA);
                                Console.WriteLine("EULA : " + ProductActivate.EULA);
                                Console.WriteLine("---------------------------------");
                                Console.WriteLine("Order Number Infomration");
                                Console.WriteLine("---------------------------------");
                                Console.WriteLine(ProductActivate.OrderNumber.Replace(";", Environment.NewLine));
                                Console.WriteLine("---------------------------------");
                                Console.WriteLine("GKey Raw Data");
                                Console.WriteLine("---------------------------------");
                                Console.WriteLine(ProductActivate.GKeyInfo);

                            }

                            // Returning here keeps the three-argument and switch routes below from
                            // also running.
                            return ;

                        }


                        // Three arguments: only args[2] is used, as the serial for the
                        // three-parameter constructor; args[0] and args[1] are not read on this
                        // route.
                        if (args.Length == 3)
                        {
                            if (File.Exists(@".\GK.key"))
                                File.Delete(@".\GK.key");
                            ProductActivate = new SoftwareActivate(PrivobexAppName, ".\\GK.key", args[2]);
                            // Activation comes first, and the stored key is queried only if
                            // activation returns 0; a nonzero result prints the activation and
                            // server descriptions and skips the query.
                            iCheckStatus = ProductActivate.ActivatePrivobexSoftware();
                            if (iCheckStatus == 0)
                            {

                                // The query's status replaces the activation status, so the
                                // Activate Status line shows the query result.
                                iCheckStatus = ProductActivate.QueryGKeyInfo();
                                // A -25 from the query prints the library's activate description
                                // instead of the report.
                                if (iCheckStatus == -25)
                                {
                                    Console.WriteLine(ProductActivate.PrivobexSoftWareName + " activate status : " + iCheckStatus.ToString());
                                    Console.WriteLine(ProductActivate.PrivobexActivateDesc);
                                }
                                else
                                {
                                    Console.WriteLine("---------------------------------");
                                    Console.WriteLine("Software Name : " + ProductActivate.PrivobexSoftWareName);
                                    Console.WriteLine("---------------------------------");
                                    Console.WriteLine("Activate Status : " + iCheckStatus.ToString());
                                    Console.WriteLine("---------------------------------");
                                    Console.WriteLine("Gkey Basic Infomration");
                                    Console.WriteLine("---------------------------------");
                                    Console.WriteLine("Software Activate Date : " + ProductActivate.GKey_ActivateDate);
                                    Console.WriteLine("Software Expired Date : " + ProductActivate.GKey_ExpiredDate);
                                    Console.WriteLine("Device Avaiable Date : " + ProductActivate.GKey_AvaiableDate);
                                    Console.WriteLine("License Type : " + ProductActivate.PrivobexLicenseType);
                                    Console.WriteLine("GKey Path : " + ProductActivate.GKeyPath);
                                    Console.WriteLine("AdditionalOfficialKey : " + ProductActivate.AdditionalOfficialKey);
                                    Console.WriteLine("AdditionalTrialKey : " + ProductActivate.AdditionalTrialKey);
                                    Console.WriteLine("SLA : " + ProductActivate.SLA);
                                    Console.WriteLine("EULA : " + ProductActivate.EULA);
                                    Console.WriteLine("---------------------------------");
                                    Console.WriteLine("Order Number Infomration");
                                    Console.WriteLine("---------------------------------");
                                    Console.WriteLine(ProductActivate.OrderNumber.Replace(";", Environment.NewLine));
                                    Console.WriteLine("---------------------------------");
                                    Console.WriteLine("GKey Raw Data");
                                    Console.WriteLine("---------------------------------");
                                    Console.WriteLine(ProductActivate.GKeyInfo);
                                    return;
                                }

                            }
                            else
                            {
                                // Descriptions use -> between steps, and each step is printed on
                                // its own line, so A->B->C becomes three lines.
                                Console.WriteLine(ProductActivate.PrivobexActivateDesc.Replace(@"->", Environment.NewLine));
                                Console.WriteLine(ProductActivate.PrivobexServerDesc.Replace(@"->", Environment.NewLine));
                            }
                            // Because this returns, the two-argument switch below never receives
                            // three arguments.
                            return;
                        }

                        // Two-argument and fallback routes use the constructor that takes only the
                        // product name and key path, without a serial.
                        ProductActivate = new SoftwareActivate(PrivobexAppName, ".\\GK.key");

                        // Since the three-argument case has already returned, only two-argument
                        // calls reach this switch. args[0] is the switch, matched
                        // case-insensitively, and args[1] is its value or sub-switch. An unlisted
                        // switch, or a listed one whose sub-switch does not match, breaks out and
                        // the program ends without printing anything.
                        if (args.Length == 2 || args.Length == 3)
                        {
                            switch (args[0].ToLower())
                            {
                                case "/t":
                                    {
                                        // /t: args[1] is passed as a string trial-day value before
                                        // activation; the status and both descriptions are printed
                                        // whatever the outcome.
                                        ProductActivate.PrivobexTrialDays = args[1];
                                        iCheckStatus = ProductActivate.ActivatePrivobexSoftware();
                                        Console.WriteLine(ProductActivate.PrivobexSoftWareName + " activate status : " + iCheckStatus.ToString());
                                        Console.WriteLine(ProductActivate.PrivobexActivateDesc);
                                        Console.WriteLine(ProductActivate.PrivobexServerDesc);

                                    }
                                    break;
                                case "/a":
                                    {
                                        // /a: args[1] is stored as the software key before
                                        // activation runs; this case prints nothing afterward.
                                        ProductActivate.PrivobexSoftwareKey = args[1];
                                        iCheckStatus = ProductActivate.ActivatePrivobexSoftware();


                                    }
                                    break;




                                case "/c":
                                    {

                                        // /c accepts /key or /k in any letter case; any other
                                        // second argument breaks out without output.
                                        if (args[1].ToLower().Equals("/key") || args[1].ToLower().Equals("/k"))
                                        {
                                            // This query variant takes no serial, and its report
                                            // adds the certification serial and the activate key,
                                            // which the other reports do not print.
                                            iCheckStatus = ProductActivate.QueryGKeyInfoWithOutSN();

                                            if (iCheckStatus == -25)
                                            {
                                                // -25 is treated as the failure case here too; every
                                                // other status, including nonzero ones, falls
                                                // through to the field listing.
                                                Console.WriteLine(ProductActivate.PrivobexSoftWareName + " activate status : " + iCheckStatus.ToString());
                                                Console.WriteLine(ProductActivate.PrivobexActivateDesc);
                                            }
                                            else
                                            {
                                                Console.WriteLine(ProductActivate.PrivobexSoftWareName + " activate status : " + iCheckStatus.ToString());
                                                Console.WriteLine("---------------------------------");
                                                Console.WriteLine("Certification SN : " + ProductActivate.sSNCertification);
                                                Console.WriteLine("Privobex Activate Key : " + ProductActivate.GKey_ActiveKey);
                                                Console.WriteLine("Activate Date : " + ProductActivate.GKey_ActivateDate);
                                                // The Expired Date label here shows
                                                // GKey_AvaiableDate; GKey_ExpiredDate is not printed
                                                // on this route.
                                                Console.WriteLine("Expired Date : " + ProductActivate.GKey_AvaiableDate);
                                                Console.WriteLine("License Type : " + ProductActivate.PrivobexLicenseType);
                                                Console.WriteLine("GKey Path : " + ProductActivate.GKeyPath);
                                                Console.WriteLine("AdditionalOfficialKey :" + ProductActivate.AdditionalOfficialKey);
                                                Console.WriteLine("AdditionalTrialKey :" + ProductActivate.AdditionalTrialKey);
                                                Console.WriteLine("SLA :" + ProductActivate.SLA);
                                                // GKeyInfo is printed on the same line as its label,
                                                // unlike the other reports, which give the raw key
                                                // its own section.
                                                Console.WriteLine("GKeyInfo :" + ProductActivate.GKeyInfo);
                                                return;
                                            }
                                        }
                                    }
                                    break;
                                case "/q":
                                    {
                                        // /q /u or /update: the stored key is deleted, activation
                                        // runs again, and the new key is queried and printed; if
                                        // DeleteGKey returns false, nothing else runs and the
                                        // method returns without output.
                                        if (args[1].ToLower().Equals("/update") || args[1].ToLower().Equals("/u"))
                                        {
                                           
                                            if (ProductActivate.DeleteGKey() == true)
                                            {
                                                iCheckStatus = ProductActivate.ActivatePrivobexSoftware();

                                                // A file named ServerDebug in the working directory
                                                // turns on the trace: the console is cleared, then
                                                // the server description is printed with one -> step
                                                // per line, ahead of the normal result.
                                                if (File.Exists("ServerDebug"))
                                                {
                                                    Console.Clear();
                                                    Console.WriteLine("---------------------------------");
                                                    Console.WriteLine("Debug Path");
                                                    Console.WriteLine("---------------------------------");
                                                    Console.WriteLine(ProductActivate.PrivobexServerDesc.Replace(@"->", Environment.NewLine));
                                                    Console.WriteLine();
                                                    Console.WriteLine();
                                                }

                                                // Only an activation status of 0 leads to the key
                                                // query; any other status prints the status and the
                                                // activate description.
                                                if (iCheckStatus == 0)
                                                {

                                                    // The query result replaces the activation status,
                                                    // so the report's Activate Status line reflects
                                                    // QueryGKeyInfo.
                                                    iCheckStatus = ProductActivate.QueryGKeyInfo();
                                                    if (iCheckStatus == -25)
                                                    {
                                                        Console.WriteLine(ProductActivate.PrivobexSoftWareName + " activate status : " + iCheckStatus.ToString());
                                                        Console.WriteLine(ProductActivate.PrivobexActivateDesc);
                                                    }
                                                    else
                                                    {
                                                        Console.WriteLine("---------------------------------");
                                                        Console.WriteLine("Software Name : " + ProductActivate.PrivobexSoftWareName);
                                                        Console.WriteLine("---------------------------------");
                                                        Console.WriteLine("Activate Status : " + iCheckStatus.ToString());
                                                        Console.WriteLine("---------------------------------");
                                                        Console.WriteLine("Gkey Basic Infomration");
                                                        Console.WriteLine("---------------------------------");
                                                        Console.WriteLine("Activate Date : " + ProductActivate.GKey_ActivateDate);
                                                        Console.WriteLine("Expired Date : " + ProductActivate.GKey_AvaiableDate);
                                                        Console.WriteLine("License Type : " + ProductActivate.PrivobexLicenseType);
                                                        Console.WriteLine("GKey Path : " + ProductActivate.GKeyPath);
                                                        Console.WriteLine("AdditionalOfficialKey : " + ProductActivate.AdditionalOfficialKey);
                                                        Console.WriteLine("AdditionalTrialKey : " + ProductActivate.AdditionalTrialKey);
                                                        Console.WriteLine("SLA : " + ProductActivate.SLA);
                                                        Console.WriteLine("EULA : " + ProductActivate.EULA);
                                                        Console.WriteLine("---------------------------------");
                                                        Console.WriteLine("Order Number Infomration");
                                                        Console.WriteLine("---------------------------------");
                                                        Console.WriteLine(ProductActivate.OrderNumber.Replace(";", Environment.NewLine));
                                                        Console.WriteLine("---------------------------------");
                                                        Console.WriteLine("GKey Raw Data");
                                                        Console.WriteLine("---------------------------------");
                                                        Console.WriteLine(ProductActivate.GKeyInfo);
                                                        return;
                                                    }
                                                }
                                                else
                                                {
                                                    Console.WriteLine("---------------------------------");
                                                    Console.WriteLine("Activate Status : " + iCheckStatus.ToString());
                                                    Console.WriteLine("---------------------------------");
                                                    Console.WriteLine(ProductActivate.PrivobexActivateDesc);
                                                    // With ServerDebug present, a failed update prints
                                                    // the server trace twice: once after the console
                                                    // clear above and again here, after the description.
                                                    if (File.Exists("ServerDebug"))
                                                        Console.WriteLine(ProductActivate.PrivobexServerDesc.Replace(@"->", Environment.NewLine));
                                                }

                                            }
                                            // Returning here stops the /k check below from running
                                            // when the sub-switch was /u or /update.
                                            return;
                                        }
                                       
                                        // /q /k or /key reads the stored key without deleting it
                                        // or activating first, so the result depends entirely on
                                        // whatever is currently at .\GK.key.
                                        if (args[1].ToLower().Equals("/key") || args[1].ToLower().Equals("/k"))
                                        {

                                          

                                            iCheckStatus = ProductActivate.QueryGKeyInfo();

                                            // -25 is the only status handled as failure; all other
                                            // values print the full report.
                                            if (iCheckStatus == -25)
                                            {
                                                Console.WriteLine(ProductActivate.PrivobexSoftWareName + " activate status : " + iCheckStatus.ToString());
                                                Console.WriteLine(ProductActivate.PrivobexActivateDesc);
                                            }
                                            else
                                            {
                                                Console.WriteLine("---------------------------------");
                                                Console.WriteLine("Software Name : " + ProductActivate.PrivobexSoftWareName);
                                                Console.WriteLine("---------------------------------");
                                                Console.WriteLine("Activate Status : " + iCheckStatus.ToString());
                                                Console.WriteLine("---------------------------------");
                                                Console.WriteLine("Gkey Basic Infomration");
                                                Console.WriteLine("---------------------------------");
                                                Console.WriteLine("Activate Date : " + ProductActivate.GKey_ActivateDate);
                                                Console.WriteLine("Expired Date : " + ProductActivate.GKey_AvaiableDate);
                                                Console.WriteLine("License Type : " + ProductActivate.PrivobexLicenseType);
                                                Console.WriteLine("GKey Path : " + ProductActivate.GKeyPath);
                                                Console.WriteLine("AdditionalOfficialKey : " + ProductActivate.AdditionalOfficialKey);
                                                Console.WriteLine("AdditionalTrialKey : " + ProductActivate.AdditionalTrialKey);
                                                Console.WriteLine("SLA : " + ProductActivate.SLA);
                                                Console.WriteLine("EULA : " + ProductActivate.EULA);
                                                Console.WriteLine("---------------------------------");
                                                Console.WriteLine("Order Number Infomration");
                                                Console.WriteLine("---------------------------------");
                                                Console.WriteLine(ProductActivate.OrderNumber.Replace(";", Environment.NewLine));
                                                Console.WriteLine("---------------------------------");
                                                Console.WriteLine("GKey Raw Data");
                                                Console.WriteLine("---------------------------------");
                                                Console.WriteLine(ProductActivate.GKeyInfo);
                                                return;


                                            }
                                        }
                                    }
                                    break;
                                case "/d":
                                    {



                                        // /d /k or /key only deletes the key file and reports the
                                        // outcome; no activation or query follows.
                                        if (args[1].ToLower().Equals("/key") || args[1].ToLower().Equals("/k"))
                                        {

                                            if (ProductActivate.DeleteGKey() == true)
                                            {
                                                // The message shows GKeyPath from the object, which
                                                // may differ in form from the .\GK.key string passed
                                                // to the constructor.
                                                Console.WriteLine("Delete Key at " + ProductActivate.GKeyPath + " Successully!");
                                            }
                                            else
                                            {
                                                Console.WriteLine("Delete Key Fail!");
                                            }
                                            return;
                                        }
                                    }
                                    break;

                                case "/sla":
                                    {
                                        // /sla /y: the key is deleted and activation runs through
                                        // the SLA variant; any second argument other than /y
                                        // breaks out without output.
                                        if (args[1].ToLower().Equals("/y"))
                                        {
                                            if (ProductActivate.DeleteGKey() == true)
                                            {
                                                iCheckStatus = ProductActivate.ActivatePrivobexSoftware_withSLA();
                                                // Nonzero prints both descriptions. Zero prints the
                                                // report directly, with no follow-up QueryGKeyInfo
                                                // as /q /u and /po have, so the fields come from the
                                                // SLA activation call itself.
                                                if (iCheckStatus != 0)
                                                {
                                                    Console.WriteLine(ProductActivate.PrivobexActivateDesc);
                                                    Console.WriteLine(ProductActivate.PrivobexServerDesc);
                                                }
                                                else
                                                {
                                                    Console.WriteLine("---------------------------------");
                                                    Console.WriteLine("Software Name : " + ProductActivate.PrivobexSoftWareName);
                                                    Console.WriteLine("---------------------------------");
                                                    Console.WriteLine("Activate Status : " + iCheckStatus.ToString());
                                                    Console.WriteLine("---------------------------------");
                                                    Console.WriteLine("Gkey Basic Infomration");
                                                    Console.WriteLine("---------------------------------");
                                                    Console.WriteLine("Activate Date : " + ProductActivate.GKey_ActivateDate);
                                                    Console.WriteLine("Expired Date : " + ProductActivate.GKey_AvaiableDate);
                                                    Console.WriteLine("License Type : " + ProductActivate.PrivobexLicenseType);
                                                    Console.WriteLine("GKey Path : " + ProductActivate.GKeyPath);
                                                    Console.WriteLine("AdditionalOfficialKey : " + ProductActivate.AdditionalOfficialKey);
                                                    Console.WriteLine("AdditionalTrialKey : " + ProductActivate.AdditionalTrialKey);
                                                    Console.WriteLine("SLA : " + ProductActivate.SLA);
                                                    Console.WriteLine("EULA : " + ProductActivate.EULA);
                                                    Console.WriteLine("---------------------------------");
                                                    Console.WriteLine("Order Number Infomration");
                                                    Console.WriteLine("---------------------------------");
                                                    Console.WriteLine(ProductActivate.OrderNumber.Replace(";", Environment.NewLine));
                                                    Console.WriteLine("---------------------------------");
                                                    Console.WriteLine("GKey Raw Data");
                                                    Console.WriteLine("---------------------------------");
                                                    Console.WriteLine(ProductActivate.GKeyInfo);
                                                }

                                                

                                            }

                                            return;
                                        }
                                    }
                                    break;
                                case "/po":
                                    {
                                        // ToLower on an empty string still gives an empty string,
                                        // so this skips only a literally empty argument such as
                                        // ""; any other text is accepted as an order number.
                                        if (!args[1].ToLower().Equals(""))
                                        {
                                            // The order number is upper-cased and stored before
                                            // the key is deleted and the PO activation runs, so
                                            // po-12 is sent as PO-12; on failure of DeleteGKey the
                                            // method returns without output.
                                            ProductActivate.OrderNumber = args[1].ToUpper();
                                            if (ProductActivate.DeleteGKey() == true)
                                            {
                                                // The PO variant runs after the order number is set,
                                                // so that value is already on the object when the
                                                // call is made.
                                                iCheckStatus = ProductActivate.ActivatePrivobexSoftware_withPO();

                                                if (File.Exists("ServerDebug"))
                                                {
                                                    Console.Clear();
                                                    Console.WriteLine("---------------------------------");
                                                    Console.WriteLine("Debug Path");
                                                    Console.WriteLine("---------------------------------");
                                                    Console.WriteLine(ProductActivate.PrivobexServerDesc.Replace(@"->", Environment.NewLine));
                                                    Console.WriteLine();
                                                    Console.WriteLine();
                                                }

                                                // Both 0 and 25 count as success on this route and
                                                // lead to the key query; no other route accepts 25.
                                                if (iCheckStatus == 0 || iCheckStatus == 25)
                                                {

                                                    // The query status replaces the PO activation
                                                    // status, so a 25 from activation is shown as
                                                    // whatever the query returns.
                                                    iCheckStatus = ProductActivate.QueryGKeyInfo();


                                                    if (iCheckStatus == -25)
                                                    {
                                                        Console.WriteLine(ProductActivate.PrivobexSoftWareName + " activate status : " + iCheckStatus.ToString());
                                                        Console.WriteLine(ProductActivate.PrivobexActivateDesc);

                                                    }
                                                    else
                                                    {
                                                        Console.WriteLine("---------------------------------");
                                                        Console.WriteLine("Software Name : " + ProductActivate.PrivobexSoftWareName);
                                                        Console.WriteLine("---------------------------------");
                                                        Console.WriteLine("Activate Status : " + iCheckStatus.ToString());
                                                        Console.WriteLine("---------------------------------");
                                                        Console.WriteLine("Gkey Basic Infomration");
                                                        Console.WriteLine("---------------------------------");
                                                        Console.WriteLine("Activate Date : " + ProductActivate.GKey_ActivateDate);
                                                        Console.WriteLine("Expired Date : " + ProductActivate.GKey_AvaiableDate);
                                                        Console.WriteLine("License Type : " + ProductActivate.PrivobexLicenseType);
                                                        Console.WriteLine("GKey Path : " + ProductActivate.GKeyPath);
                                                        Console.WriteLine("AdditionalOfficialKey : " + ProductActivate.AdditionalOfficialKey);
                                                        Console.WriteLine("AdditionalTrialKey : " + ProductActivate.AdditionalTrialKey);
                                                        Console.WriteLine("SLA : " + ProductActivate.SLA);
                                                        Console.WriteLine("EULA : " + ProductActivate.EULA);
                                                        Console.WriteLine("---------------------------------");
                                                        Console.WriteLine("Order Number Infomration");
                                                        Console.WriteLine("---------------------------------");
                                                        Console.WriteLine(ProductActivate.OrderNumber.Replace(";", Environment.NewLine));
                                                        Console.WriteLine("---------------------------------");
                                                        Console.WriteLine("GKey Raw Data");
                                                        Console.WriteLine("---------------------------------");
                                                        Console.WriteLine(ProductActivate.GKeyInfo);
                                                        return;


                                                    }

                                                }
                                                else
                                                {

                                                    // On failure only the activate description is shown;
                                                    // the ServerDebug trace follows it without clearing
                                                    // the console, after the copy already printed above.
                                                    Console.WriteLine(ProductActivate.PrivobexActivateDesc);
                                                    if (File.Exists("ServerDebug"))
                                                    {
                                                        Console.WriteLine("---------------------------------");
                                                        Console.WriteLine("Debug Path");
                                                        Console.WriteLine("---------------------------------");
                                                        Console.WriteLine(ProductActivate.PrivobexServerDesc.Replace(@"->", Environment.NewLine));
                                                        Console.WriteLine();
                                                        Console.WriteLine();
                                                    }

                                                }
                                            }
                                            return;
                                        }
                                    }
                                    break;
                                case "/eula":
                                    {
                                        // /eula /y follows the same steps as /sla /y but calls the
                                        // EULA variant, and with ServerDebug present it clears the
                                        // console and prints the trace before the result.
                                        if (args[1].ToLower().Equals("/y"))
                                        {

                                            if (ProductActivate.DeleteGKey() == true)
                                            {
                                                iCheckStatus = ProductActivate.ActivatePrivobexSoftware_withEULA();

                                                if (File.Exists("ServerDebug"))
                                                {
                                                    Console.Clear();
                                                    Console.WriteLine("---------------------------------");
                                                    Console.WriteLine("Debug Path");
                                                    Console.WriteLine("---------------------------------");
                                                    Console.WriteLine(ProductActivate.PrivobexServerDesc.Replace(@"->", Environment.NewLine));
                                                    Console.WriteLine();
                                                    Console.WriteLine();
                                                }


                                                // Nonzero prints both descriptions, so with
                                                // ServerDebug present the server description appears
                                                // both as the stepwise trace and as a single unsplit
                                                // line.
                                                if (iCheckStatus != 0)
                                                {
                                                    Console.WriteLine(ProductActivate.PrivobexActivateDesc);
                                                    Console.WriteLine(ProductActivate.PrivobexServerDesc);
                                                }
                                                else
                                                {
                                                    // As on the /sla route, success prints the report
                                                    // straight from the EULA activation, with no
                                                    // follow-up query.
                                                    Console.WriteLine("---------------------------------");
                                                    Console.WriteLine("Software Name : " + ProductActivate.PrivobexSoftWareName);
                                                    Console.WriteLine("---------------------------------");
                                                    Console.WriteLine("Activate Status : " + iCheckStatus.ToString());
                                                    Console.WriteLine("---------------------------------");
                                                    Console.WriteLine("Gkey Basic Infomration");
                                                    Console.WriteLine("---------------------------------");
                                                    Console.WriteLine("Activate Date : " + ProductActivate.GKey_ActivateDate);
                                                    Console.WriteLine("Expired Date : " + ProductActivate.GKey_AvaiableDate);
                                                    Console.WriteLine("License Type : " + ProductActivate.PrivobexLicenseType);
                                                    Console.WriteLine("GKey Path : " + ProductActivate.GKeyPath);
                                                    Console.WriteLine("AdditionalOfficialKey : " + ProductActivate.AdditionalOfficialKey);
                                                    Console.WriteLine("AdditionalTrialKey : " + ProductActivate.AdditionalTrialKey);
                                                    Console.WriteLine("SLA : " + ProductActivate.SLA);
                                                    Console.WriteLine("EULA : " + ProductActivate.EULA);
                                                    Console.WriteLine("---------------------------------");
                                                    Console.WriteLine("Order Number Infomration");
                                                    Console.WriteLine("---------------------------------");
                                                    Console.WriteLine(ProductActivate.OrderNumber.Replace(";", Environment.NewLine));
                                                    Console.WriteLine("---------------------------------");
                                                    Console.WriteLine("GKey Raw Data");
                                                    Console.WriteLine("---------------------------------");
                                                    Console.WriteLine(ProductActivate.GKeyInfo);

                                                }

                                               
                                            }

                                            return;
                                        }
                                    }
                                    break;
                            }



                        }
                        else
                        {

                            // Reached with one argument or with five or more, since 0 exits, 2
                            // goes into the switch, and 3 and 4 return earlier; it runs a plain
                            // activation without a serial and prints the summary whatever the
                            // status.
                            iCheckStatus = ProductActivate.ActivatePrivobexSoftware();
                            if (File.Exists("ServerDebug"))
                            {

                                Console.Clear();
                                Console.WriteLine("---------------------------------");
                                Console.WriteLine("Debug Path");
                                Console.WriteLine("---------------------------------");
                                Console.WriteLine(ProductActivate.PrivobexServerDesc.Replace(@"->", Environment.NewLine));
                                Console.WriteLine();
                                Console.WriteLine();
                            }
                            // Every summary line is prefixed with the product name; OrderNumber is
                            // printed as stored, without splitting on semicolons as the full
                            // reports do.
                            Console.WriteLine(ProductActivate.PrivobexSoftWareName + " activate status : " + iCheckStatus.ToString());
                            Console.WriteLine(ProductActivate.PrivobexSoftWareName + " SLA : " + ProductActivate.SLA);
                            Console.WriteLine(ProductActivate.PrivobexSoftWareName + " EULA : " + ProductActivate.EULA);
                            Console.WriteLine(ProductActivate.PrivobexSoftWareName + " Expired Date : " + ProductActivate.GKey_AvaiableDate);
                            Console.WriteLine(ProductActivate.PrivobexSoftWareName + " OrderNumber : " + ProductActivate.OrderNumber);

                        }



                        
 


                    }
                    else
                    {
                        // No activation is attempted when the DLL signature check fails; the
                        // process still ends with a normal exit code.
                        Console.WriteLine("Privobex Digital Sign has problem!");
                    }



                }
            }
            catch (SystemException e)
            {
                // CryptographicException from the signature check is already handled inside
                // VerifyPrivobexDigitalSign, so errors reaching here come from elsewhere in Main,
                // such as File.Delete or the SoftwareActivate calls, and only if they derive from
                // SystemException.
                Console.WriteLine("------- Error -------------------------------------");
                Console.WriteLine(e.ToString());
                Console.WriteLine("---------------------------------------------------");
                Console.WriteLine("");
                Console.WriteLine("The below is checking Software with SN Key");
                Console.WriteLine("You can rename EXE file name become Privobex Software EXE File");
                Console.WriteLine("---------------------------------------------------");
                Console.WriteLine("");
                Console.WriteLine("PrivobexKeyWedge.exe /q /k RG1XXV0038");
                Console.WriteLine("PrivobexDrivingSafetyUtility.exe /q /k RG1XXV0038");
                // This copy of the usage text adds the update form /q /u, which the no-argument
                // message does not show.
                Console.WriteLine("PrivobexECO /q /u");
                Console.WriteLine("SolnoLix.exe /q /k RG1XXV0038");
                Environment.Exit(-1);



            }
           
        }


        /// <summary>
        /// Returns true only when the file's Authenticode signer certificate builds a chain and its
        /// subject contains CN=Privobex; any CryptographicException raised while reading or
        /// checking it, such as for an unsigned file, gives false.
        /// </summary>
        private static bool VerifyPrivobexDigitalSign(string FileName)
        {
            try
            {
                // CreateFromSignedFile takes the signer certificate from the file's embedded
                // Authenticode signature; the chain and subject checks below run on that
                // certificate.
                X509Certificate x= X509Certificate.CreateFromSignedFile(FileName);

                // The certificate is wrapped in X509Certificate2 because X509Chain.Build takes
                // that type; both objects are disposed when the using block ends, before the
                // subject check reads the original x.
                using (X509Certificate2 signer = new X509Certificate2(x))
                using (X509Chain chain = new X509Chain())
                {
                    // IgnoreNotTimeValid lets a signer certificate pass even when it is expired or
                    // not yet valid, so a DLL signed earlier still verifies; other chain errors,
                    // such as an untrusted root, still make Build return false.
                    chain.ChainPolicy.VerificationFlags = X509VerificationFlags.IgnoreNotTimeValid;
                    if (!chain.Build(signer))
                        return false;
                }
                
                // The subject is tested as a plain substring, so CN=Privobex anywhere in it
                // passes; a subject such as CN=Privobex Tools also matches.
                if(x.Subject.IndexOf("CN=Privobex") >-1)
                    return true;
                else
                    return false;
            }
            catch (System.Security.Cryptography.CryptographicException )
            {
                // Only CryptographicException is turned into false here; other exception types
                // propagate to Main's catch, which handles them if they derive from
                // SystemException.
                return false;
            }

        }

    }
}
