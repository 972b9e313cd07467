using Quabelix.PulseSharp.NativeEnums;
using Quabelix.PulseSharp.Internal.Extensions;

namespace Quabelix.PulseSharp.Api.Domain;

/// <summary>
/// Wraps a native error code. Success means no error message was produced, which happens only for
/// PULSE_SUCCESS.
/// </summary>
public class ActionResult
{
    public ActionResult(PulseErrorType errorType)
    {
        Error = errorType;
        // The message is computed once here so that the bool conversion and ToString never look up
        // the error again.
        ErrorMessage = ExtractMessage(errorType);
    }

    /// <summary>
    /// Gets the error.
    /// </summary>
    /// <value>
    /// The error.
    /// </value>
    public PulseErrorType Error { get; }

    /// <summary>
    /// Gets the error message.
    /// </summary>
    /// <value>
    /// The error message.
    /// </value>
    public string? ErrorMessage { get; }

    /// <summary>
    /// Performs an implicit conversion from <see cref="ActionResult"/> to <see cref="bool"/>.
    /// </summary>
    /// <param name="result">The result.</param>
    /// <returns>
    /// The result of the conversion.
    /// </returns>
    public static implicit operator bool(ActionResult result) => result.ErrorMessage is null;

    /// <summary>
    /// Returns a <see cref="System.String" /> that represents this instance.
    /// </summary>
    /// <returns>
    /// A <see cref="System.String" /> that represents this instance.
    /// </returns>
    public override string ToString()
    {
        // On success there is no message, so the default type name is returned instead.
        return ErrorMessage ?? base.ToString()!;
    }

    /// <summary>
    /// Returns whether or not the instance returned without errors.
    /// </summary>
    /// <returns></returns>
    public bool ToBoolean()
    {
        // This uses the implicit bool conversion above.
        return this;
    }

    /// <summary>
    /// Extracts a message from the specified error type.
    /// </summary>
    /// <param name="errorType">Type of the error.</param>
    /// <returns></returns>
    private string? ExtractMessage(PulseErrorType errorType)
    {
        if (errorType != PulseErrorType.PULSE_SUCCESS)
        {
            return errorType.ToErrorString();
        }

        return null;
    }
}

/// <summary>
/// An action result including a result of type <typeparamref name="T"/>.
/// </summary>
/// <typeparam name="T"></typeparam>
/// <seealso cref="ActionResult" />
public class ActionResult<T> : ActionResult
{
    /// <summary>
    /// The result is stored even when there is an error, so it may be empty or null on failure.
    /// </summary>
    public ActionResult(PulseErrorType errorType, T result) : base(errorType)
    {
        Result = result;
    }

    /// <summary>
    /// Gets the result.
    /// </summary>
    /// <value>
    /// The result.
    /// </value>
    public T Result { get; }
}
