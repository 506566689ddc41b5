namespace Weldavex.Domain.ExportRf
{
    /// <summary>
    /// Запись реестра обученных по охране труда (элемент RegistryRecord в RegistrySet)
    /// </summary>
    public class RegistryRecord
    {
        /// <summary>
        /// All three parts are expected to be set before serialization.
        /// </summary>
        public Worker Worker { get; set; } = null!;

        public Organization Organization { get; set; } = null!;

        public Test Test { get; set; } = null!;
    }
}
