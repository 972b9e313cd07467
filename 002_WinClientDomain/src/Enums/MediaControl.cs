/*
 * Names the media controls: background blur, camera, microphone and speaker.
 */
namespace WinClient.Domain.Enums;

public enum MediaControl
{
    BackgroundBlur,

    Camera,

    Microphone,

    Speaker,
}
