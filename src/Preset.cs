namespace HandBrake_Encoder
{
    using System;

    /// <summary>
    /// A HandBrake Preset: its name and the HandBrakeCLI query it stands for
    /// </summary>
    [Serializable]
    public class Preset
    {
        /// <summary>
        /// Gets or sets the preset name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the HandBrakeCLI query.
        /// </summary>
        public string Query { get; set; }
    }
}
