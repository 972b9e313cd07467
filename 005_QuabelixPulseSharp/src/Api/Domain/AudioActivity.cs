/*
 * Turns a native voice-activity flag and a decibel byte into a boolean and a level in which -127
 * dB maps to 0 and 0 dB maps to 1.
 */
namespace Quabelix.PulseSharp.Api.Domain
{
    public class AudioActivity
    {
        private const float MinDb = -127f;
        private const float MaxDb = 0f;
        public AudioActivity(int voiceActivity, byte decibels)
        {
            float db;
            // Byte 27 becomes -27 dB, so the level is 100/127 ≈ 0.79; byte 0 is treated as -127
            // dB, level 0.
            if (decibels != 0)
                db = decibels * -1f;
            else
                db = MinDb;

            this.Level = InverseLerp(MinDb, MaxDb, db);
            this.Activity = voiceActivity != 0;
        }

        public float Level { get; }
        public bool Activity { get; }

        private float Lerp(float min, float max, float t)
        {
            return (1 - t) * min + max * t;
        }
        private float InverseLerp(float min, float max, float value)
        {
            return (value - min) / (max - min);
        }
    }
}
