/// <summary>
/// An empty singleton script with no behaviour of its own.
/// </summary>
public class ZNotificationMgr : ZSingleton<ZNotificationMgr>
{
}
