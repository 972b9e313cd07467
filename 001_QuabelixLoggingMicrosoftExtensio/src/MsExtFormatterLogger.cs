using Microsoft.Extensions.Logging;

using System;
using System.Collections;
using System.Collections.Generic;

namespace Quabelix.Logging.MicrosoftExtensions;

/// <summary>
/// Allows to execute the format and e.g. post-process the log line.
/// Not thread safe.
/// </summary>
public class MsExtFormatterLogger : Microsoft.Extensions.Logging.ILogger
{
    object                                    logState;
    Exception                                 logException;
    Func<object?, Exception?, string?>?       logFormatter;
    /// <summary>
    /// Gets the formatted log values representing named log parameters excluding the original
    /// {OriginalFormat} template container.
    /// </summary>
    public IEnumerable<KeyValuePair<string, object?>> GetFormattedLogValues => (IEnumerable<KeyValuePair<string, object?>>)logState;
    
    /// <inheritdoc />
    public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception? exception, Func<TState, Exception?, string> formatter)
    {
        // The standard Log extension methods pass a template state that enumerates its named
        // values; anything else cannot feed the property collection in MsExtLogBuilder.Write.
        if (state is not IEnumerable<KeyValuePair<string, object?>>)
        {
            throw new InvalidOperationException("BUG: got non-enumerable state");
        }
        
        // Formatting is deferred: state, exception and formatter are only stored here and run
        // later by ToString.
        this.logState     = state;
        this.logException = exception;
        // Wraps the generic formatter so it can be kept in a non-generic field; the cast back to
        // TState holds because logState is the same object.
        this.logFormatter = (s, ex) => formatter((TState)s!, ex);
    }

    /// <inheritdoc />
    public bool IsEnabled(LogLevel logLevel)
    {
        // This object is only a capture target for the formatting extension call, so level checks
        // and scopes are never expected here.
        throw new NotSupportedException();
    }

    /// <inheritdoc />
    public IDisposable? BeginScope<TState>(TState state)
        where TState : notnull
    {
        throw new NotSupportedException();
    }

    /// <inheritdoc />
    public override string ToString()
    {
        // Throws if Log has not been called first, since the formatter is still null.
        return this.logFormatter!(this.logState, this.logException)!;
    }
}
