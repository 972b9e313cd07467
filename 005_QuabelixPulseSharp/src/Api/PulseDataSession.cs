using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Quabelix.PulseSharp.Api.Domain;
using Quabelix.PulseSharp.Api.Domain.Enums;
using Quabelix.PulseSharp.Internal;
using Quabelix.PulseSharp.Internal.Exceptions;
using Quabelix.PulseSharp.Internal.Extensions;

namespace Quabelix.PulseSharp.Api
{
    /// <summary>
    /// Video handling session
    /// </summary>
    public class PulseDataSession : IDisposable
    {
        /// <summary>
        /// Shared native client; it is disposed together with this session.
        /// </summary>
        private readonly PulseClient client;
        /// <summary>
        /// Bit flags of the sessions now open; the worker reads them on its own thread while
        /// ConnectTo and DisconnectFrom change them.
        /// </summary>
        private DataSessionType sessionTypes;
        private readonly BackgroundWorker videoWorker;

        /// <summary>
        /// Events raised when the media session is connected, including Video <see cref="Internal.VideoFrameArrivedEventArgs"/> for self view is available.<br/> 
        /// These frames are images from your own video..
        /// </summary>
        /// <seealso cref="Internal.VideoFrameArrivedEventArgs"/>
        public event Internal.AsyncEventHandler<Internal.VideoFrameArrivedEventArgs>? SelfVideoFrameArrived;
        /// <summary>
        /// Events raised when the media session is connected, including Video <see cref="Internal.VideoFrameArrivedEventArgs"/> for main content is available.<br/> 
        /// These frames are typically what is shown to other participants, when you are sharing.
        /// </summary>
        /// <seealso cref="Internal.VideoFrameArrivedEventArgs"/>
        public event Internal.AsyncEventHandler<Internal.VideoFrameArrivedEventArgs>? MainVideoFrameArrived;
        /// <summary>
        /// Events raised when the media session is connected, including Video <see cref="Internal.VideoFrameArrivedEventArgs"/> for presentation content is available.<br/> 
        /// Presentation Frames are typically either images of a camera (What is in front of the camera, for example a paper with drawing or something) or a screen share.
        /// </summary>
        /// <seealso cref="Internal.VideoFrameArrivedEventArgs"/>
        public event Internal.AsyncEventHandler<Internal.VideoFrameArrivedEventArgs>? PresoVideoFrameArrived;

        #region Constructors

        /// <remarks>
        /// For internal use only
        /// </remarks>
        public PulseDataSession(PulseClient client)
        {
            this.client = client;
            // Cancellation support is required because StopAsync calls CancelAsync.
            this.videoWorker = new() { WorkerSupportsCancellation = true };
            this.videoWorker.DoWork += new DoWorkEventHandler(this.VideoWorker_DoWork);
        }

        /// <summary>
        /// Destroys the <see cref="PulseDataSession"/> instance.
        /// </summary>
        ~PulseDataSession() => Dispose(false);

        #endregion

        #region PulseDataSession methods

        /// <summary>
        /// Releases all resources used by the current instance of <see cref="PulseDataSession"/>.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Connects to one or more kinds of data sessions and exchange video media with the conference
        /// </summary>
        /// <param name="sessionType">The type of session to connect to</param>
        /// <returns>An <see cref="ActionResult"/> describing result of the operation.</returns>
        public ActionResult ConnectTo(DataSessionType sessionType)
        {
            // Only the code of the last native call is kept, so an earlier failure can be hidden
            // by a later success.
            var code = PulseSharp.NativeEnums.PulseErrorType.PULSE_SUCCESS;
                        
            // Types already open are removed first so the same native session is never created
            // twice.
            sessionType = sessionType.RemoveFlag(sessionTypes);
            if (sessionType.HasFlag(DataSessionType.Self))
            {
                // Frames are requested as raw BGRA video.
                code = client.CreateDataSession(PulseSharp.NativeEnums.PulseMediaContent.PULSE_MEDIA_CONTENT_SELFVIEW, PulseSharp.NativeEnums.PulseMediaDirection.PULSE_MEDIA_INPUT, "video/x-raw, format=BGRA");
                if (code != PulseSharp.NativeEnums.PulseErrorType.PULSE_SUCCESS) sessionType = sessionType.RemoveFlag(DataSessionType.Self);
            }
            if (sessionType.HasFlag(DataSessionType.Main))
            {
                code = client.CreateDataSession(PulseSharp.NativeEnums.PulseMediaContent.PULSE_MEDIA_CONTENT_MAIN, PulseSharp.NativeEnums.PulseMediaDirection.PULSE_MEDIA_INPUT, "video/x-raw, format=BGRA");
                if (code != PulseSharp.NativeEnums.PulseErrorType.PULSE_SUCCESS) sessionType = sessionType.RemoveFlag(DataSessionType.Main);
            }
            if (sessionType.HasFlag(DataSessionType.Presentation))
            {
                code = client.CreateDataSession(PulseSharp.NativeEnums.PulseMediaContent.PULSE_MEDIA_CONTENT_PRESENTATION, PulseSharp.NativeEnums.PulseMediaDirection.PULSE_MEDIA_INPUT, "video/x-raw, format=BGRA");
                if (code != PulseSharp.NativeEnums.PulseErrorType.PULSE_SUCCESS) sessionType = sessionType.RemoveFlag(DataSessionType.Presentation);
            }
            if (sessionType.HasFlag(DataSessionType.Sharing))
            {
                code = client.SwitchParticipantFloor(true);
                if (code != PulseSharp.NativeEnums.PulseErrorType.PULSE_SUCCESS) sessionType = sessionType.RemoveFlag(DataSessionType.Sharing);
            }
            // Only the types whose native call succeeded are recorded as open, so a failed one can
            // be connected again.
            sessionTypes = sessionTypes.AddFlag(sessionType);
            return new ActionResult(code);
        }

        /// <summary>
        /// Disconnects from one ore more kinds of data sessions
        /// </summary>
        /// <param name="sessionType">The type of session to disconnect from</param>
        /// <returns>An <see cref="ActionResult"/> describing result of the operation.</returns>
        public ActionResult DisconnectFrom(DataSessionType sessionType)
        {
            // As in ConnectTo, only the code of the last native call is returned.
            var code = PulseSharp.NativeEnums.PulseErrorType.PULSE_SUCCESS;

            // Only types that are actually open are torn down; the rest are ignored.
            sessionType = sessionType.RetainFlag(sessionTypes);
            // The flags are cleared before the native sessions are destroyed, so the worker stops
            // reading them first.
            sessionTypes = sessionTypes.RemoveFlag(sessionType);
            if (sessionType.HasFlag(DataSessionType.Self))
            {
                code = client.DestroyDataSession(PulseSharp.NativeEnums.PulseMediaContent.PULSE_MEDIA_CONTENT_SELFVIEW, PulseSharp.NativeEnums.PulseMediaDirection.PULSE_MEDIA_INPUT);
            }
            if (sessionType.HasFlag(DataSessionType.Main))
            {
                code = client.DestroyDataSession(PulseSharp.NativeEnums.PulseMediaContent.PULSE_MEDIA_CONTENT_MAIN, PulseSharp.NativeEnums.PulseMediaDirection.PULSE_MEDIA_INPUT);
            }
            if (sessionType.HasFlag(DataSessionType.Presentation))
            {
                code = client.DestroyDataSession(PulseSharp.NativeEnums.PulseMediaContent.PULSE_MEDIA_CONTENT_PRESENTATION, PulseSharp.NativeEnums.PulseMediaDirection.PULSE_MEDIA_INPUT);
            }
            if (sessionType.HasFlag(DataSessionType.Sharing))
            {
                code = client.SwitchParticipantFloor(false);
            }
            return new ActionResult(code);
        }

        /// <summary>
        /// Begin spawning <see cref="SelfVideoFrameArrived"/>, <see cref="MainVideoFrameArrived"/> and/or <see cref="PresoVideoFrameArrived"/> events.
        /// </summary>
        public void Start()
        {
            // Calling Start again while the worker is already running does nothing; running it
            // twice would throw.
            if (!this.videoWorker.IsBusy)
                this.videoWorker.RunWorkerAsync();
        }
                
        /// <summary>
        /// Stops spawning <see cref="SelfVideoFrameArrived"/>, <see cref="MainVideoFrameArrived"/> and/or <see cref="PresoVideoFrameArrived"/> events.
        /// </summary>
        public async Task StopAsync()
        {
            // Only a request to cancel; the worker exits at the next check of its loop.
            this.videoWorker.CancelAsync();

            // Polls every 100 ms until the worker loop ends, so one frame pass and its handlers
            // can delay the return.
            do
            {
                await Task.Delay(100).ConfigureAwait(false);
            }
            while (this.videoWorker.IsBusy);
        }

        /// <summary>
        /// Sends a video frame on the mixer.
        /// </summary>
        /// <param name="videoFrame">The frame data for the video frame to send, this class is disposed of by this method after being processed.</param>
        /// <returns>An <see cref="ActionResult"/> describing result of the operation.</returns>
        public ActionResult SendVideoFrame(VideoFrame videoFrame)
        {
            // Frames are always sent as presentation content, whatever sessions are open.
            var code = client.WriteFrame(videoFrame, PulseSharp.NativeEnums.PulseMediaContent.PULSE_MEDIA_CONTENT_PRESENTATION);
            return new ActionResult(code);
        }

        /// <summary>
        /// Returns a handle for sending video frames.
        /// </summary>
        /// <param name="sessionType">The type of content the video session should be associated with</param>
        /// <param name="width">The capture width</param>
        /// <param name="height">The capture height</param>
        /// <param name="color">The color to use for unwritten address</param>
        /// <returns>An <see cref="ActionResult{T}"/> with a handle to use for video operations.</returns>
        /// <remarks>For "talk-only" mixers, <see cref="DataSessionType.Self"/> is the only supported <see cref="DataSessionType"/> type.</remarks>
        /// <exception cref="DataSessionTypeNotSupportedException">Thrown if an unsupported <see cref="DataSessionType"/> is specified.</exception>
        public ActionResult<nint> CreateVideoHandle(DataSessionType sessionType, int width, int height, ulong color)
        {
            // Only the three single media flags are accepted; combined flags or Sharing throw.
            var content = sessionType switch
            {
                DataSessionType.Self => PulseSharp.NativeEnums.PulseMediaContent.PULSE_MEDIA_CONTENT_SELFVIEW,
                DataSessionType.Main => PulseSharp.NativeEnums.PulseMediaContent.PULSE_MEDIA_CONTENT_MAIN,
                DataSessionType.Presentation => PulseSharp.NativeEnums.PulseMediaContent.PULSE_MEDIA_CONTENT_PRESENTATION,
                _ => throw new DataSessionTypeNotSupportedException(sessionType),
            };

            var handle = client.CreateVideoHandle(content, width, height, color);
            // Success is always reported; the handle itself is not checked for zero.
            return new ActionResult<nint>(PulseSharp.NativeEnums.PulseErrorType.PULSE_SUCCESS, handle);
        }

        /// <summary>
        /// Resize the capture video handle size.
        /// </summary>
        /// <param name="handle">The capture handle to resize</param>
        /// <param name="width">The capture width</param>
        /// <param name="height">The capture height</param>
        /// <returns>An <see cref="ActionResult"/> describing result of the operation.</returns>
        public ActionResult ResizeVideoHandle(nint handle, int width, int height) =>
            new ActionResult(client.ResizeVideoHandle(handle, width, height));

        /// <summary>
        /// Release video handles created by <see cref="CreateVideoHandle(DataSessionType, int, int, ulong)"/>.
        /// </summary>
        /// <param name="sessionType">The session type</param>
        /// <param name="handle">The handle to release</param>
        /// <returns>An <see cref="ActionResult"/> describing result of the operation.</returns>
        /// <exception cref="DataSessionTypeNotSupportedException">Thrown if an unsupported <see cref="DataSessionType"/> is specified.</exception>
        public ActionResult ReleaseVideoHandle(DataSessionType sessionType, nint handle)
        {
            // The same mapping as in CreateVideoHandle, so the handle is released against the
            // content it was created for.
            var content = sessionType switch
            {
                DataSessionType.Self => PulseSharp.NativeEnums.PulseMediaContent.PULSE_MEDIA_CONTENT_SELFVIEW,
                DataSessionType.Main => PulseSharp.NativeEnums.PulseMediaContent.PULSE_MEDIA_CONTENT_MAIN,
                DataSessionType.Presentation => PulseSharp.NativeEnums.PulseMediaContent.PULSE_MEDIA_CONTENT_PRESENTATION,
                _ => throw new DataSessionTypeNotSupportedException(sessionType),
            };

            return new ActionResult(client.ReleaseVideoHandle(content, handle));
        }

        /// <summary>
        /// Releases all resources used by the current instance of <see cref="PulseDataSession"/>.
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The handler is removed before the worker is disposed so no new pass can start on
                // a disposed client.
                this.videoWorker.DoWork -= new DoWorkEventHandler(this.VideoWorker_DoWork);
                // A running loop is asked to stop, and the client is freed only once the loop,
                // which holds the worker's lock, has ended.
                this.videoWorker.CancelAsync();
                lock (this.videoWorker)
                {
                    client.Dispose();
                }
                this.videoWorker.Dispose();
            }
        }

        #endregion

        #region Private handling

        /// <summary>
        /// Runs on a background thread and loops until cancellation is requested, reading one frame
        /// for each open session type per pass.
        /// </summary>
        private void VideoWorker_DoWork(object? sender, DoWorkEventArgs e)
        {
            // The pattern also ends the loop if the sender is not a BackgroundWorker. The loop holds
            // the worker's lock, so Dispose waits for it to end before it frees the client.
            lock (this.videoWorker)
            while (sender is BackgroundWorker { CancellationPending: false })
            {
                // The flags are read again on every pass, so ConnectTo and DisconnectFrom take
                // effect while the loop runs.
                if (this.sessionTypes.HasFlag(DataSessionType.Self))
                {
                    var frame = this.client.ReadFrame(PulseSharp.NativeEnums.PulseMediaContent.PULSE_MEDIA_CONTENT_SELFVIEW);
                    // A null frame means nothing was read this pass, so no event is raised.
                    if (frame != null)
                        this.SelfVideoFrameArrived?.Invoke(new Internal.VideoFrameArrivedEventArgs(frame)).Wait();
                }

                if (this.sessionTypes.HasFlag(DataSessionType.Main))
                {
                    var frame = this.client.ReadFrame(PulseSharp.NativeEnums.PulseMediaContent.PULSE_MEDIA_CONTENT_MAIN);
                    if (frame != null)
                        this.MainVideoFrameArrived?.Invoke(new Internal.VideoFrameArrivedEventArgs(frame)).Wait();
                }

                // Waiting on each handler with Wait blocks this loop, so a slow subscriber delays
                // the other streams and StopAsync.
                if (this.sessionTypes.HasFlag(DataSessionType.Presentation))
                {
                    var frame = this.client.ReadFrame(PulseSharp.NativeEnums.PulseMediaContent.PULSE_MEDIA_CONTENT_PRESENTATION);
                    if (frame != null)
                        this.PresoVideoFrameArrived?.Invoke(new Internal.VideoFrameArrivedEventArgs(frame)).Wait();
                }
            }
        }

        #endregion
    }
}
