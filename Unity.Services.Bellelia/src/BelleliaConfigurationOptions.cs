namespace Unity.Services.Bellelia
{
/// <summary>
/// Options a game sets up before it initializes the voice chat; the native configuration they
/// carry stays internal.
/// </summary>
public sealed class BelleliaConfigurationOptions {
  internal BelleliaConfig InternalBelleliaConfig { get; } = new BelleliaConfig();
}
}
