// Stand-in for the maker's logging abstractions (Quabelix.Logging), which no registry serves.
// Written from the callers in this repository: only the members they use.
using System.Runtime.CompilerServices;

namespace Quabelix.Logging;

/// <summary>Creates named loggers.</summary>
public interface ILoggerFactory
{
    ILogger Create(string name);
}

/// <summary>A named logger with every way of writing a line.</summary>
public interface ILogger : ILoggerCore, ILoggerExtra, ILoggerFluent, ILoggerConditional
{
    string Name { get; }

    ILoggerFactory Factory { get; }
}

/// <summary>Writes a line with an exception and a message template.</summary>
public interface ILoggerCore
{
    void Trace(Exception exception, string message, params object[] parameters);
    void Debug(Exception exception, string message, params object[] parameters);
    void Info(Exception exception, string message, params object[] parameters);
    void Warn(Exception exception, string message, params object[] parameters);
    void Error(Exception exception, string message, params object[] parameters);
    void Fatal(Exception exception, string message, params object[] parameters);
}

/// <summary>Shorter forms: a message template alone, or an exception alone.</summary>
public interface ILoggerExtra
{
    void Trace(string message, params object[] parameters);
    void Trace(Exception exception);
    void Debug(string message, params object[] parameters);
    void Debug(Exception exception);
    void Info(string message, params object[] parameters);
    void Info(Exception exception);
    void Warn(string message, params object[] parameters);
    void Warn(Exception exception);
    void Error(string message, params object[] parameters);
    void Error(Exception exception);
    void Fatal(string message, params object[] parameters);
    void Fatal(Exception exception);
}

/// <summary>Starts a log operation of a level, to be completed and written by the caller.</summary>
public interface ILoggerFluent
{
    ILoggingOperation Trace();
    ILoggingOperation Debug();
    ILoggingOperation Info();
    ILoggingOperation Warn();
    ILoggingOperation Error();
    ILoggingOperation Fatal();
}

/// <summary>Builds and writes a log operation only when its level is enabled.</summary>
public interface ILoggerConditional
{
    void Trace(Func<ILoggingOperation, ILoggingOperation> loggingCallback);
    void Debug(Func<ILoggingOperation, ILoggingOperation> loggingCallback);
    void Info(Func<ILoggingOperation, ILoggingOperation> loggingCallback);
    void Warn(Func<ILoggingOperation, ILoggingOperation> loggingCallback);
    void Error(Func<ILoggingOperation, ILoggingOperation> loggingCallback);
    void Fatal(Func<ILoggingOperation, ILoggingOperation> loggingCallback);
}

/// <summary>One log entry under construction: properties, exception and message, then Write.</summary>
public interface ILoggingOperation
{
    object this[object key] { get; set; }

    ILoggingOperation Add(object propertyName, object propertyValue);

    ILoggingOperation Set(object propertyName, object propertyValue);

    ILoggingOperation Exception(Exception exception);

    ILoggingOperation Message(string message, params object[] parameters);

    ILoggingOperation LoggerName(string loggerName);

    void Write(
        [CallerMemberName] string? callerMemberName = null,
        [CallerFilePath]   string? callerFilePath   = null,
        [CallerLineNumber] int     callerLineNumber = 0);
}
