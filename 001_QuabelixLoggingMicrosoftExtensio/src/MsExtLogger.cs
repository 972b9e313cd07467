/*
 * Adapts a Microsoft.Extensions.Logging logger to this library's logger interfaces. The
 * no-argument level methods create a fresh MsExtLogBuilder on every call, so fluent chains share
 * no state. The exception-plus-message overloads run a full chain through those builders, and the
 * message-only and exception-only overloads pass through LoggerExtraHelper. The callback overloads
 * hand LoggerConditionalHelper a predicate that asks the wrapped logger whether the level is
 * enabled. Info maps to Information, Warn to Warning and Fatal to Critical; the other levels keep
 * their names.
 */
using Microsoft.Extensions.Logging;

using System;

namespace Quabelix.Logging.MicrosoftExtensions;

public class MsExtLogger : ILogger, ILoggerCore, ILoggerExtra, ILoggerFluent, ILoggerConditional
{
    readonly Microsoft.Extensions.Logging.ILogger logger;
    readonly LoggerExtraHelper                    loggerExtraHelper;
    readonly LoggerConditionalHelper              loggerCondHelper;

    /// <summary>
    /// The name is kept as passed, not read back from the wrapped logger. The factory is stored so
    /// callers can reach it through Factory.
    /// </summary>
    public MsExtLogger(MsExtLoggerFactory loggerFactory, Microsoft.Extensions.Logging.ILogger logger, string loggerName)
    {
        this.Factory      = loggerFactory;
        this.logger       = logger;
        this.Name         = loggerName;
        this.loggerExtraHelper = new(this);
        // Gives the helper a finishing action that calls Write on the operation it receives.
        this.loggerCondHelper  = new(this, logOp => logOp.Write());
    }

    public string          Name    { get; }
    public ILoggerFactory  Factory { get; }

    public void Trace(Exception exception, string message, params object[] parameters)
    {
        // The level check happens inside the builder's Write, not here.
        this.Trace().Exception(exception).Message(message, parameters).Write();
    }

    public void Debug(Exception exception, string message, params object[] parameters)
    {
        this.Debug().Exception(exception).Message(message, parameters).Write();
    }

    public void Info(Exception exception, string message, params object[] parameters)
    {
        this.Info().Exception(exception).Message(message, parameters).Write();
    }

    public void Warn(Exception exception, string message, params object[] parameters)
    {
        this.Warn().Exception(exception).Message(message, parameters).Write();
    }

    public void Error(Exception exception, string message, params object[] parameters)
    {
        this.Error().Exception(exception).Message(message, parameters).Write();
    }

    public void Fatal(Exception exception, string message, params object[] parameters)
    {
        this.Fatal().Exception(exception).Message(message, parameters).Write();
    }

    public void Trace(string message, params object[] parameters)
    {
        this.loggerExtraHelper.Trace(message, parameters);
    }

    public void Trace(Exception exception)
    {
        this.loggerExtraHelper.Trace(exception);
    }

    public void Debug(string message, params object[] parameters)
    {
        this.loggerExtraHelper.Debug(message, parameters);
    }

    public void Debug(Exception exception)
    {
        this.loggerExtraHelper.Debug(exception);
    }

    public void Info(string message, params object[] parameters)
    {
        this.loggerExtraHelper.Info(message, parameters);
    }

    public void Info(Exception exception)
    {
        this.loggerExtraHelper.Info(exception);
    }

    public void Warn(string message, params object[] parameters)
    {
        this.loggerExtraHelper.Warn(message, parameters);
    }

    public void Warn(Exception exception)
    {
        this.loggerExtraHelper.Warn(exception);
    }

    public void Error(string message, params object[] parameters)
    {
        this.loggerExtraHelper.Error(message, parameters);
    }

    public void Error(Exception exception)
    {
        this.loggerExtraHelper.Error(exception);
    }

    public void Fatal(string message, params object[] parameters)
    {
        this.loggerExtraHelper.Fatal(message, parameters);
    }

    public void Fatal(Exception exception)
    {
        this.loggerExtraHelper.Fatal(exception);
    }

    public ILoggingOperation Trace()
    {
        // Each call returns a new builder bound to the wrapped logger; nothing is checked or
        // written until Write.
        return new MsExtLogBuilder(this.logger, LogLevel.Trace);
    }

    public ILoggingOperation Debug()
    {
        return new MsExtLogBuilder(this.logger, LogLevel.Debug);
    }

    public ILoggingOperation Info()
    {
        return new MsExtLogBuilder(this.logger, LogLevel.Information);
    }

    public ILoggingOperation Warn()
    {
        return new MsExtLogBuilder(this.logger, LogLevel.Warning);
    }

    public ILoggingOperation Error()
    {
        return new MsExtLogBuilder(this.logger, LogLevel.Error);
    }

    public ILoggingOperation Fatal()
    {
        // Microsoft.Extensions.Logging has no Fatal level, so Fatal is sent as Critical.
        return new MsExtLogBuilder(this.logger, LogLevel.Critical);
    }

    public void Trace(Func<ILoggingOperation, ILoggingOperation> loggingCallback)
    {
        // The lambda defers the enabled check, so the wrapped logger is queried only when the
        // helper invokes it. The builder's Write checks the level again.
        this.loggerCondHelper.Trace(() => this.logger.IsEnabled(LogLevel.Trace), loggingCallback);
    }

    public void Debug(Func<ILoggingOperation, ILoggingOperation> loggingCallback)
    {
        this.loggerCondHelper.Debug(() => this.logger.IsEnabled(LogLevel.Debug), loggingCallback);
    }

    public void Info(Func<ILoggingOperation, ILoggingOperation> loggingCallback)
    {
        this.loggerCondHelper.Info(() => this.logger.IsEnabled(LogLevel.Information), loggingCallback);
    }

    public void Warn(Func<ILoggingOperation, ILoggingOperation> loggingCallback)
    {
        this.loggerCondHelper.Warn(() => this.logger.IsEnabled(LogLevel.Warning), loggingCallback);
    }

    public void Error(Func<ILoggingOperation, ILoggingOperation> loggingCallback)
    {
        this.loggerCondHelper.Error(() => this.logger.IsEnabled(LogLevel.Error), loggingCallback);
    }

    public void Fatal(Func<ILoggingOperation, ILoggingOperation> loggingCallback)
    {
        // Checks Critical, the same level the Fatal builder writes at.
        this.loggerCondHelper.Fatal(() => this.logger.IsEnabled(LogLevel.Critical), loggingCallback);
    }
}
