namespace Weldavex.Win.Properties
{
    /// <summary>
    /// Картинки форм. help16 (значок справки у надписи ОКВЭД) - пустая заглушка 16x16: исходного рисунка в проекте нет.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Every read creates a new blank bitmap, so each caller gets its own instance.
        /// </summary>
        internal static Bitmap help16 => new Bitmap(16, 16);
    }
}
