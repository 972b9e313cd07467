namespace WinClient.Core.Extensions;
public static class NumberExtensions
{
    public static double NextValue(this Random random, double minimum, double maximum)
    {
        if (minimum >= maximum)
        {
            throw new ArgumentOutOfRangeException(nameof(maximum));
        }

        // The result lies in [minimum, maximum): NextDouble never returns 1.0, so maximum is never
        // returned.
        return (random.NextDouble() * (maximum - minimum)) + minimum;
    }

    /// <summary>
    /// Rounds the value to nearest multiple of <paramref name="multiplier"/>.
    /// </summary>
    /// <param name="number">The value to be rounded.</param>
    /// <param name="multiplier">The multiplier.</param>
    /// <returns>Value rounded to nearest multiple of <paramref name="multiplier"/>.</returns>
    public static int RoundToNearestMultipleOf(this int number, int multiplier)
        => (int)Math.Round((double)number / multiplier) * multiplier;
}
