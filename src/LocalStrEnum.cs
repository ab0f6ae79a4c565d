/// <summary>
/// Keys of the localized strings that LocalStr.GetStr looks up; the string table has no entries yet.
/// </summary>
public enum LocalStrEnum
{
}
