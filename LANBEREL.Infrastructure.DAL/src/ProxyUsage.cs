/// <summary>
/// Режим использования прокси-сервера
/// </summary>
public enum ProxyUsage
{
    /// <summary>
    /// NoProxy connects directly, UseDefault takes the system proxy settings, UseCustom takes proxy
    /// settings the user entered.
    /// </summary>
    NoProxy,
    UseDefault,
    UseCustom,
}
