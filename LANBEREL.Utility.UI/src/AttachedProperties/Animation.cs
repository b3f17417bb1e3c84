namespace LANBEREL.WPF.AttachedProperties
{
    /// <summary>
    /// Whether the program's animations are switched off (user setting, read at startup). Styles
    /// read it through {x:Static} and skip their storyboards when it is set.
    /// </summary>
    public static class Animation
    {
        public static bool DisableAnimation { get; private set; }

        public static void SetDisableAnimationSetting(bool disable)
        {
            DisableAnimation = disable;
        }
    }
}
