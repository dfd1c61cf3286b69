namespace Assets.CustomAssets.Scripts.View.Ui.BuildArea
{
    /// <summary>
    /// The resource a field yields, as the int <c>ResourceField.ResourceType</c> of the field table
    /// (the values <c>World/ResourceMenu</c> compares it with: 0 all three, 3 the first, 2 the second).
    /// </summary>
    public static class ResourceTypeEnumMsg
    {
        public const int Gold = 0;
        public const int Rock = 1;
        public const int Wood = 2;
        public const int Food = 3;
    }
}
