// Stand-in for Tencent Bugly's LogSeverity.
public enum LogSeverity
{
    LogAssert
}
