namespace ZentaNor
{
    /// <summary>
    /// What a posting tab does at its next step.
    /// </summary>
    public enum PostingProcess
    {
        Continue,
        Close,
        Pause,
        Stop
    }
}
