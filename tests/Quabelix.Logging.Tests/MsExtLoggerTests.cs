using Microsoft.Extensions.Logging;
using Quabelix.Logging.MicrosoftExtensions;
using MsLogLevel = Microsoft.Extensions.Logging.LogLevel;

namespace Quabelix.Logging.Tests;

public class MsExtLoggerTests
{
    sealed record Entry(MsLogLevel Level, string Text, Exception? Exception, IReadOnlyList<KeyValuePair<string, object?>> State);

    /// <summary>Collects what the adapter hands to the Microsoft logger.</summary>
    sealed class CollectingProvider : ILoggerProvider, Microsoft.Extensions.Logging.ILogger
    {
        public List<Entry> Entries { get; } = new();
        public Microsoft.Extensions.Logging.ILogger CreateLogger(string categoryName) => this;
        public IDisposable? BeginScope<TState>(TState state) where TState : notnull => null;
        public bool IsEnabled(MsLogLevel logLevel) => true;
        public void Log<TState>(MsLogLevel logLevel, EventId eventId, TState state, Exception? exception, Func<TState, Exception?, string> formatter)
            => Entries.Add(new(logLevel, formatter(state, exception), exception, ((IEnumerable<KeyValuePair<string, object?>>)state!).ToList()));
        public void Dispose() { }
    }

    static (ILogger, CollectingProvider) Create(MsLogLevel minimum = MsLogLevel.Trace)
    {
        var provider = new CollectingProvider();
        var factory = LoggerFactory.Create(b => b.AddProvider(provider).SetMinimumLevel(minimum));
        return (new MsExtLoggerFactory(factory).Create("Tests"), provider);
    }

    [Fact]
    public void Levels_map_onto_the_standard_levels()
    {
        var (logger, provider) = Create();

        logger.Trace("t"); logger.Debug("d"); logger.Info("i"); logger.Warn("w"); logger.Error("e"); logger.Fatal("f");

        Assert.Equal(new[] { MsLogLevel.Trace, MsLogLevel.Debug, MsLogLevel.Information, MsLogLevel.Warning, MsLogLevel.Error, MsLogLevel.Critical },
                     provider.Entries.Select(e => e.Level));
        Assert.Equal("Tests", logger.Name);
    }

    [Fact]
    public void Template_values_extra_properties_and_exception_reach_the_wrapped_logger()
    {
        var (logger, provider) = Create();
        var exception = new InvalidOperationException("boom");

        logger.Warn().Add("user", "bob").Set("name", "override").Exception(exception).Message("Hi {name} {n}", "al", 3).Write();

        var entry = Assert.Single(provider.Entries);
        Assert.Same(exception, entry.Exception);
        Assert.Equal("Message=\"Hi al 3\" user=\"bob\" name=\"override\"", entry.Text);
        Assert.Equal(new[] { "n", "user", "name", "{OriginalFormat}" }, entry.State.Select(p => p.Key));
        Assert.Equal("override", entry.State.Single(p => p.Key == "name").Value);

        // A property set through the indexer is written too, and a repeated placeholder is no fault.
        var operation = logger.Info();
        operation["room"] = "42";
        operation.Message("{n} of {n}", 1, 2).Write();
        Assert.Equal("Message=\"1 of 2\" room=\"42\"", provider.Entries[1].Text);
    }

    [Fact]
    public void Exception_alone_is_written_with_its_message()
    {
        var (logger, provider) = Create();

        logger.Error(new ArgumentException("bad \"value\""));

        var entry = Assert.Single(provider.Entries);
        Assert.IsType<ArgumentException>(entry.Exception);
        Assert.Equal("Message=\"bad \\\"value\\\"\"", entry.Text);
    }

    [Fact]
    public void Conditional_logging_runs_its_callback_only_when_the_level_is_enabled()
    {
        var (logger, provider) = Create(MsLogLevel.Information);
        int calls = 0;

        logger.Debug(op => { calls++; return op.Message("hidden"); });
        logger.Info(op => { calls++; return op.Message("shown {x}", 1); });

        Assert.Equal(1, calls);
        Assert.Equal("Message=\"shown 1\"", Assert.Single(provider.Entries).Text);
    }
}
