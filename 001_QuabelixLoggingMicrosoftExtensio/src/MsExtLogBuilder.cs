/*
 * Gathers a level, an optional exception, a message template with arguments, and ordered extra
 * properties. On Write it runs the template through a throwaway MsExtFormatterLogger to get the
 * named template values, merges the explicit properties over them, and logs the result as an
 * MsExtLogLineState. Each instance serves one fluent chain that ends in Write.
 */
using Microsoft.Extensions.Logging;

using System;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Quabelix.Logging.MicrosoftExtensions;

sealed internal class MsExtLogBuilder : ILoggingOperation
{
    readonly Microsoft.Extensions.Logging.ILogger    logger;
    readonly LogLevel                                logLevel;
    Exception                                        exception;
    string                                           message         = null!;
    object[]                                         messageParams   = null!;
    /// <summary>
    /// Records the order in which keys were first added. Write walks the properties through this
    /// list, not through the dictionary.
    /// </summary>
    List<object>                                     PropertyKeys    { get; } = new();
    Dictionary<object, object>                       PropertyMap     { get; } = new();

    public MsExtLogBuilder(Microsoft.Extensions.Logging.ILogger logger, LogLevel logLevel)
    {
        this.logger   = logger;
        this.logLevel = logLevel;
    }

    public object this[object key]
    {
        get => this.PropertyMap[key];
        set
        {
            // Assigning an existing key replaces its value and keeps its original position.
            if (!this.PropertyMap.ContainsKey(key))
            {
                this.PropertyKeys.Add(key);
            }

            this.PropertyMap[key] = value;
        }
    }

    public ILoggingOperation Add(object propertyName, object propertyValue)
    {
        // Dictionary.Add throws on a duplicate key before the key list is touched, so both
        // collections stay in step.
        this.PropertyMap.Add(propertyName, propertyValue);
        this.PropertyKeys.Add(propertyName);
        return this;
    }

    public ILoggingOperation Set(object propertyName, object propertyValue)
    {
        if (this.PropertyMap.ContainsKey(propertyName))
        {
            // Unlike the indexer, Set moves a re-assigned property to the end of the order.
            this.PropertyKeys.Remove(propertyName);
        }

        this.PropertyMap[propertyName] = propertyValue;
        this.PropertyKeys.Add(propertyName);
        return this;
    }

    public ILoggingOperation Exception(Exception exception)
    {
        this.exception = exception;
        return this;
    }

    public ILoggingOperation Message(string message, params object[] parameters)
    {
        this.message       = message;
        this.messageParams = parameters;
        return this;
    }

    public ILoggingOperation LoggerName(string loggerName)
    {
        throw new NotSupportedException();
    }

    public void Write(
        [CallerMemberName] string? callerMemberName = null,
        [CallerFilePath]   string? callerFilePath   = null,
        [CallerLineNumber] int     callerLineNumber = 0)
    {
        // When the level is disabled, no template parsing or allocation happens.
        if (!this.logger.IsEnabled(this.logLevel))
        {
            return;
        }

        // Step 1: collect explicit/formatter generated log properties

        var formatterLogger = new MsExtFormatterLogger();
        formatterLogger.Log(logLevel, (EventId)default, exception, message, messageParams);

        int expectedExplicitKeysCount = formatterLogger.GetFormattedLogValues.Count();
        var explicitPropertyNames     = new List<string>();
        // The formatted values end with the {OriginalFormat} template entry, which Take drops. For
        // "User {Id}" with 42 the values are Id=42 and {OriginalFormat}, leaving just Id.
        var propertyNames = formatterLogger.GetFormattedLogValues.Select(x => x.Key)
                                                                 .Take(expectedExplicitKeysCount - 1)
                                                                 .ToList();

        // If a name appears more than once in the template, the first value wins.
        var propertyValues = formatterLogger.GetFormattedLogValues.GroupBy(x => x.Key)
                                                                  .ToDictionary(g => g.Key, g => g.First().Value);

        foreach (var (propertyKey, propertyValue) in this.PropertyKeys.Select(x => (x, PropertyMap[x])))
        {
            string propertyName = propertyKey.ToString()!;
            // An explicit property named like a template hole moves that name to the end and
            // replaces its structured value. The rendered message still shows the template
            // argument, because the formatter uses the captured original state.
            if (propertyValues.ContainsKey(propertyName))
            {
                // override existing
                propertyNames.Remove(propertyName);
            }

            propertyNames.Add(propertyName);
            explicitPropertyNames.Add(propertyName);
            propertyValues[propertyName] = propertyValue;
        }

        // Puts the template entry back as the last item, giving for example Id, Region,
        // {OriginalFormat}.
        propertyNames.Add(formatterLogger.GetFormattedLogValues.Last().Key);

        // Step 2: encode the message and properties into a formattable state and log it

        var logState = new MsExtLogLineState(formatterLogger, explicitPropertyNames, propertyNames, propertyValues);
        logger.Log(logLevel, (EventId)default, logState, exception, MessageFormatter);
    }

    static readonly Func<MsExtLogLineState, Exception?, string> MessageFormatter = (state, _) => state.ToString();
}
