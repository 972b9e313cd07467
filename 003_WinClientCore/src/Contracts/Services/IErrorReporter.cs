/*
 * Asynchronous sink for reporting an Exception.
 */
using System;

namespace WinClient.Core.Contracts.Services;

public interface IErrorReporter
{
    Task ReportExceptionAsync(Exception exception);
}
