/// <summary>
/// Names two config file kinds: web config 0, app config 1.
/// </summary>
public enum ConfigFileType
{
    WebConfig = 0,
    AppConfig = 1,
}
