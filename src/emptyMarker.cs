/// <summary>
/// Holds no state or behaviour, and its constructor does nothing.
/// </summary>
internal class emptyMarker
{
    public emptyMarker()
    {
    }
}
