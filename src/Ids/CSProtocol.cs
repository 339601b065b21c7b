namespace CSProtocol
{
    /// <summary>
    /// Common notification ids read as CSProtocol.COM_NOTIFY_TYPE.*.
    /// </summary>
    public enum COM_NOTIFY_TYPE
    {
        COM_NOTIFY_TYPE_RECOMMAND_ICON = 30200,
    }
}
