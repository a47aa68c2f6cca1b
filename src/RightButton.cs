/// <summary>
/// The same hold button as LeftButton, set apart only by its type.
/// </summary>
public class RightButton : LeftButton
{
}
