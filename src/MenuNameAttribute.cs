/// <summary>
/// Marks an int field as an index into MenuManager.menus.
/// </summary>
[System.AttributeUsage(System.AttributeTargets.Field)]
public class MenuNameAttribute : System.Attribute
{
}
