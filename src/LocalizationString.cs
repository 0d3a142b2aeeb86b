/// <summary>
/// Pairs a placement key with its text value; CreateItem sets both.
/// </summary>
public class LocalizationString
{
    public string placement;
    public string value;

    public void CreateItem(string xmlPlacement, string xmlValue)
    {
        placement = xmlPlacement;
        value = xmlValue;
    }
}
