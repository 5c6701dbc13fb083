namespace M7017MC16_Utility_20200814
{
    /// <summary>
    /// Project state that the forms hold and hand on to each other.
    /// </summary>
    public class project
    {
    }
}
