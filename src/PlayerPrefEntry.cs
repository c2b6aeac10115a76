/// <summary>
/// Record that pairs an attribute name with a field's name, current value and type, all set by the
/// constructor and otherwise plain data.
/// </summary>
internal struct PlayerPrefEntry
{
    public string attributeName;
    public string fieldName;
    public object fieldValue;
    public System.Type fieldType;
    
    public PlayerPrefEntry(string attributeName, string fieldName, object fieldValue, System.Type fieldType)
    {
        this.attributeName = attributeName;
        this.fieldName = fieldName;
        this.fieldValue = fieldValue;
        this.fieldType = fieldType;
    }
}
