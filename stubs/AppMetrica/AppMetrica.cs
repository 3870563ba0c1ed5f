/*
 * Stand-in for the analytics SDK (not the SDK): ReportEvent writes "event: NAME" on standard
 * output instead of sending it anywhere.
 */
using System;

public class AppMetrica
{
    public static AppMetrica Instance { get; } = new AppMetrica();

    public void ReportEvent(string message)
    {
        Console.WriteLine("event: " + message);
    }
}

/// <summary>
/// Named by src/YandexAppMetrica.cs; the stand-in needs no members.
/// </summary>
public class YandexAppMetricaConfig
{
}
