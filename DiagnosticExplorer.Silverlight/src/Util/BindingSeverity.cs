namespace DiagnosticExplorer.Silverlight.Util
{
    /// <summary>
    /// The numeric levels a logged message carries in DiagnosticMsg.Level; All (0) matches every
    /// message. Medium and High are the thresholds of the colour bands, as in SinkFilter: below
    /// 60000 is low, from 60000 medium and from 70000 high.
    /// </summary>
    public enum BindingSeverity
    {
        All = 0,
        Trace = 20000,
        Debug = 30000,
        Info = 40000,
        Notice = 50000,
        Warn = 60000,
        Error = 70000,
        Severe = 80000,
        Critical = 90000,
        Fatal = 110000,
        Emergency = 120000,
        Medium = 60000,
        High = 70000
    }
}
