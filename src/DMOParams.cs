/// <summary>
/// One analytics event parameter: a name and its value.
/// </summary>
public class DMOParams
{
    public string Name;
    public string Value;

    public DMOParams( string name, string value )
    {
        Name = name;
        Value = value;
    }
}
