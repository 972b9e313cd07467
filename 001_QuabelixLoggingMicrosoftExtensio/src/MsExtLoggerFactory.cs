/*
 * Wraps a Microsoft.Extensions.Logging factory. Each named logger it creates is returned as an
 * MsExtLogger linked back to this factory.
 */
using Microsoft.Extensions.Logging;

namespace Quabelix.Logging.MicrosoftExtensions;

public class MsExtLoggerFactory : ILoggerFactory
{
    readonly Microsoft.Extensions.Logging.ILoggerFactory loggerFactory;

    public MsExtLoggerFactory(Microsoft.Extensions.Logging.ILoggerFactory loggerFactory)
    {
        this.loggerFactory = loggerFactory;
    }

    public ILogger Create(string name)
    {
        return new MsExtLogger(this, this.loggerFactory.CreateLogger(name), name);
    }
}
