/*
 * Writes each logged message to the console on its own line; the category and priority arguments
 * are accepted but never used.
 */
using System;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.PubSubEvents;

namespace Infrastructure
{
    public class BareBonesLoggerAdapter : ILoggerFacade
    {
        #region ILoggerFacade Members

        public void Log(string message, Category category, Priority priority)
        {
            Console.WriteLine(message);
        }
        #endregion
    }
}
