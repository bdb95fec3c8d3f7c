namespace LanleRia.DAL
{
    /// <summary>
    /// Outcome of a data layer query, handed back through the callers' ref status. Callers start
    /// a status at 0, which is neither value.
    /// </summary>
    public enum SPLogStatus
    {
        SP_Success = 1,
        SP_Failed = 2
    }
}
