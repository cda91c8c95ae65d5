// Stand-in for the Privobex licence server, which can't be reached from here.
// It refuses every request, whatever the request carries: no GK key is ever issued.
using System.Collections.Generic;

namespace PrivobexSoftwareLib
{
    internal static class LicenseServer
    {
        /// <summary>The code of a refused request; none of the codes that RenraDex reads (0, 25, -25, 20, 30, 31).</summary>
        internal const int Refused = -1;

        /// <summary>Takes a request whose route so far is given, adds the server's steps to it and answers.</summary>
        internal static int Send(List<string> Route, out string Reply)
        {
            Route.Add("Privobex licence server");
            Route.Add("refused");
            Reply = "The Privobex licence server refused the request.";
            return Refused;
        }
    }
}
