public interface ISilverChapter
{
    /// <summary>
    /// Starts a chapter; callers hold an implementation and start it without knowing which chapter
    /// it is.
    /// </summary>
    void Launch();
}
