/*
 * Plays a packaged ring sound in a loop. The constructor binds the player to one media source and
 * to a MediaEnded handler that starts playback again, so after Play the ring repeats until the
 * object is disposed. Disposing unhooks the handler and releases the player and the source.
 */
using System;
using Windows.Media.Core;
using Windows.Media.Playback;
using WinClient.Core.Contracts;

namespace WinClient.Presentation.Utilities.Media
{
    public class CallSound : ICallSound, IDisposable
    {
        const string Sound = "ms-appx:///WinClient.Presentation/Assets/Sounds/Ring10.wav";
        MediaPlayer mediaPlayer = new MediaPlayer();
        MediaSource mediaSource = MediaSource.CreateFromUri(new Uri(Sound));

        public CallSound()
        {
            mediaPlayer.Source = mediaSource;
            mediaPlayer.MediaEnded += MediaPlayer_MediaEnded;
        }

        ~CallSound()
        {
            Dispose(false);
        }

        public void Play()
        {
            mediaPlayer.Play();
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the explicit Dispose path releases the player and the source; the finalizer passes
        /// false and touches neither.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                mediaPlayer.MediaEnded -= MediaPlayer_MediaEnded;
                mediaPlayer.Source = null;
                mediaPlayer.Dispose();
                mediaSource.Dispose();
            }
        }

        private void MediaPlayer_MediaEnded(MediaPlayer sender, object args)
        {
            mediaPlayer.Play();
        }
    }
}
