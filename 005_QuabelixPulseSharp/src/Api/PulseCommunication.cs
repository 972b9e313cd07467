using System;
using System.Linq;
using System.Text;
using Quabelix.PulseSharp.Api.Domain;
using Quabelix.PulseSharp.Api.Domain.Constants;
using Quabelix.PulseSharp.Internal.Extensions;

namespace Quabelix.PulseSharp.Api
{
    /// <summary>
    /// A Communication Pipe for fetching web identity
    /// </summary>
    public static class PulseCommunication
    {
        /// <summary>
        /// Open Inter-process communication channel.<br/>
        /// This function does not wait for communication participant to connect to the pipe, to ensure the call does not block.<br/>
        /// </summary>
        /// <returns>ActionResult  with Handle</returns>
        public static ActionResult<nint> Open()
        {
            // The pipe name here must match the one used by WriteLine, or written lines never
            // reach this reader; 16384 is passed as the buffer size.
            var nativeHandle = PulseSharp.NativeMethods.PulseIPC.pulse_ipc_new(PulseDefaults.SsoPipe, 16384u);
            // The native call returns no error code, so success is always reported; a zero handle
            // is not detected here.
            return new ActionResult<nint>(PulseSharp.NativeEnums.PulseErrorType.PULSE_SUCCESS, nativeHandle);
        }
        /// <summary>
        /// Close Inter-process communication channel, after it has been opened with Open().
        /// </summary>
        /// <param name="handle">A handle created with Open</param>
        /// <returns>ActionResult</returns>
        public static ActionResult Abort(nint handle)
        {
            // Only cancels a pending read; the handle stays allocated until Close is called.
            var nativeCode = PulseSharp.NativeMethods.PulseIPC.pulse_ipc_cancel_read(handle);
            return new ActionResult(nativeCode);
        }

        /// <summary>
        /// Shut down and release resources for opened Inter-process communication channel, after it has been opened with Open().
        /// </summary>
        /// <param name="handle">A handle created with Open</param>
        public static void Close(nint handle)
        {
            PulseSharp.NativeMethods.PulseIPC.pulse_ipc_free(handle);
        }

        /// <summary>
        /// Read a single line from the communication pipe, a line must end with a line feed character ('\n').<br/>
        /// This function is blocking until a new line has been read.<br/>
        /// </summary>
        /// <param name="handle">A handle created with Open</param>
        /// <returns>ActionResult with read line, excluding line feed character</returns>
        public static ActionResult<string> ReadLine(nint handle)
        {
            // Stays null unless the read succeeds, so callers must check the result code before
            // using the line.
            string line = null;

            // Blocks the calling thread; the two numeric arguments are passed to the native call
            // as its timing limits in milliseconds.
            var code = PulseSharp.NativeMethods.PulseIPC.pulse_ipc_read_line(
                handle,
                out nint nativeLine,
                nint.Zero,
                1000u,
                60000u);

            if (code == PulseSharp.NativeEnums.PulseErrorType.PULSE_SUCCESS)
            {
                // Decoded as ASCII, so any non-ASCII bytes in the line do not round-trip.
                line = nativeLine.ToString(Encoding.ASCII);
            }

            return new ActionResult<string>(code, line);
        }

        /// <summary>
        /// Write a single line to the communication pipe, a line must end with a line feed character ('\n').<br/>
        /// </summary>
        /// <param name="line">A line string to transmit</param>
        /// <returns>ActionResult</returns>
        public static ActionResult WriteLine(string line)
        {
            // Writes by pipe name rather than handle, so it needs no Open call in this process.
            var code = PulseSharp.NativeMethods.PulseIPC.pulse_ipc_write_line(PulseDefaults.SsoPipe, line);
            return new ActionResult(code);
        }
    }
}
