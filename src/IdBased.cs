/// <summary>
/// Base of a config table row: the Id by which LocalTable finds the row.
/// </summary>
public class IdBased
{
    public int Id;
}
