/// <summary>
/// Signature for handlers that receive an updated configuration object.
/// </summary>
public delegate void ConfigUpdateHandler(YandexAppMetricaConfig config);
