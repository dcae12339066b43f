namespace PELNETEC.EvdaZa.UI.M340.Status
{
    /// <summary>
    /// To represent the analog enumeration
    /// </summary>
    public enum AnalogEnum
    {
        /// <summary>
        /// M340 Analog Input
        /// </summary>
        M340AnalogInput = 0,

        /// <summary>
        /// M340 Analog Output
        /// </summary>
        M340AnalogOutput = 1,

        /// <summary>
        /// M340 Analog Mixed
        /// </summary>
        M340AnalogMixed = 2
    }

    /// <summary>
    /// To represent digital enumeration
    /// </summary>
    public enum DigitalEnum
    {
        /// <summary>
        /// M340 digital Input enum
        /// </summary>
        M340DigitalInput = 0,

        /// <summary>
        /// M340 digital Output enum
        /// </summary>
        M340DigitalOutput = 1,

        /// <summary>
        /// M340 digital Mixed enum
        /// </summary>
        M340DigitalMixed = 2
    }
}
