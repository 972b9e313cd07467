// Stand-in for the maker's logging abstractions (Quabelix.Logging), which no registry serves.
// The helpers implement the short and conditional logging forms over a logger's fluent operations.
namespace Quabelix.Logging;

/// <summary>Implements <see cref="ILoggerExtra"/> by driving the logger's fluent operations.</summary>
public sealed class LoggerExtraHelper
{
    readonly ILoggerFluent logger;

    public LoggerExtraHelper(ILoggerFluent logger)
    {
        this.logger = logger;
    }

    public void Trace(string message, params object[] parameters) => Write(logger.Trace(), message, parameters);
    public void Debug(string message, params object[] parameters) => Write(logger.Debug(), message, parameters);
    public void Info(string message, params object[] parameters)  => Write(logger.Info(), message, parameters);
    public void Warn(string message, params object[] parameters)  => Write(logger.Warn(), message, parameters);
    public void Error(string message, params object[] parameters) => Write(logger.Error(), message, parameters);
    public void Fatal(string message, params object[] parameters) => Write(logger.Fatal(), message, parameters);

    public void Trace(Exception exception) => Write(logger.Trace(), exception);
    public void Debug(Exception exception) => Write(logger.Debug(), exception);
    public void Info(Exception exception)  => Write(logger.Info(), exception);
    public void Warn(Exception exception)  => Write(logger.Warn(), exception);
    public void Error(Exception exception) => Write(logger.Error(), exception);
    public void Fatal(Exception exception) => Write(logger.Fatal(), exception);

    static void Write(ILoggingOperation operation, string message, object[] parameters)
    {
        operation.Message(message, parameters).Write();
    }

    static void Write(ILoggingOperation operation, Exception exception)
    {
        // An exception alone is logged with its own message as the line's text.
        operation.Exception(exception).Message(exception.Message).Write();
    }
}

/// <summary>Implements <see cref="ILoggerConditional"/>: the callback runs only when the level is enabled.</summary>
public sealed class LoggerConditionalHelper
{
    readonly ILoggerFluent             logger;
    readonly Action<ILoggingOperation> finish;

    public LoggerConditionalHelper(ILoggerFluent logger, Action<ILoggingOperation> finish)
    {
        this.logger = logger;
        this.finish = finish;
    }

    public void Trace(Func<bool> isEnabled, Func<ILoggingOperation, ILoggingOperation> loggingCallback) => Run(isEnabled, logger.Trace, loggingCallback);
    public void Debug(Func<bool> isEnabled, Func<ILoggingOperation, ILoggingOperation> loggingCallback) => Run(isEnabled, logger.Debug, loggingCallback);
    public void Info(Func<bool> isEnabled, Func<ILoggingOperation, ILoggingOperation> loggingCallback)  => Run(isEnabled, logger.Info, loggingCallback);
    public void Warn(Func<bool> isEnabled, Func<ILoggingOperation, ILoggingOperation> loggingCallback)  => Run(isEnabled, logger.Warn, loggingCallback);
    public void Error(Func<bool> isEnabled, Func<ILoggingOperation, ILoggingOperation> loggingCallback) => Run(isEnabled, logger.Error, loggingCallback);
    public void Fatal(Func<bool> isEnabled, Func<ILoggingOperation, ILoggingOperation> loggingCallback) => Run(isEnabled, logger.Fatal, loggingCallback);

    void Run(Func<bool> isEnabled, Func<ILoggingOperation> start, Func<ILoggingOperation, ILoggingOperation> loggingCallback)
    {
        if (!isEnabled())
        {
            return;
        }

        this.finish(loggingCallback(start()));
    }
}
