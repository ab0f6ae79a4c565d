namespace MyRichText
{
    /// <summary>
    /// The kind of a RichItem, which RichText switches on when it lays items out.
    /// </summary>
    public enum RichItemType
    {
        RICH_ITEM_NONE,
        RICH_ITEM_TEXT,
        RICH_ITEM_NEWLINE,
        RICH_ITEM_IMAGE,
        RICH_ITEM_DYNAMICIMAGE,
        RICH_ITEM_CUSTOM,
    }
}
