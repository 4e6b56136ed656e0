namespace dordaFen
{
    /// <summary>
    /// How much the renderers animate (AppConfig.AnimationMode); Full fades the labels in and moves
    /// the photo.
    /// </summary>
    public enum AnimationMode
    {
        None = 0,
        Full = 1
    }
}
