/*
 * Starts a new call ring sound playing and returns it to the caller.
 */
using WinClient.Core.Contracts;
using WinClient.Core.Contracts.Services;
using WinClient.Presentation.Utilities.Media;

namespace WinClient.Presentation.Services;


public class AudioService : IAudioService
{
	public ICallSound RingCall()
	{
		var ringing = new CallSound();

		ringing.Play();

		return ringing;
	}
}
