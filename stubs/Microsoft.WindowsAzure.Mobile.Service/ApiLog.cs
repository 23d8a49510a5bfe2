// Stand-in for the mobile-backend runtime, which no registry serves.
using System;

namespace Microsoft.WindowsAzure.Mobile.Service
{
    public class ApiLog
    {
        // Writes to the server's log.
        public void Error(string message, Exception exception, string category)
        {
            Console.Error.WriteLine("Error {0}: {1} {2}", category, message, exception);
        }
    }
}
