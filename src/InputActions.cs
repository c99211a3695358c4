namespace ComicReader
{
    /// <summary>
    /// What a key, tap or sensor press can be bound to; Preferences lists them in this order.
    /// </summary>
    public enum InputActions
    {
        Nothing,
        Fullscreen,
        PreviousComic,
        NextComic,
        PreviousPage,
        NextPage,
        ScrollDown,
        ScrollUp,
        ScrollLeft,
        ScrollRight,
        ZoomIn,
        ZoomOut,
        ToggleFit,
        ToggleDragging,
        ClearLense,
        Bookmark
    }
}
