/// <summary>
/// The help canvas's object name, which ViewMgr.HideView looks up among its children.
/// </summary>
public class ObjectName
{
    public const string _canvas_Help = "Canvas_Help";
}
